/*
 * A clickable character cell. Assigning Character shows the character's source text, and assigning
 * StudyState switches the two marks. A click finds the nearest studyContralBase on this object or
 * its parents and starts the DownloadService coroutine that matches that step's sceneType, passing
 * the method name LoadFinish. LoadFinish then messages the same step object with the character.
 */
using UnityEngine;
/// <summary>
/// A character of the study grid: shows its study state and, when clicked, loads the character's
/// bundles for the step's scene type, then sends ShowContent with the character to the step.
/// </summary>
public class StudyCharacterButtonContral : MonoBehaviour
{
    public enum State
    {
        unStudy,
        studying,
        learned
    }
    public UILabel zi;
    public GameObject studyingMark;
    public GameObject learnedMark;
    public DownloadService downloadService;
    private Character character;
    /// <summary>
    /// Starts as unStudy, the first enum value, but the marks change only through the StudyState
    /// setter.
    /// </summary>
    private State state;

    public Character Character
    {
        get { return character; }
        set
        {
            character = value;
            zi.text = character.Source;
        }
    }

    public State StudyState
    {
        get { return state; }
        set
        {
            state = value;
            // The states are exclusive, so at most one mark is on, and both are off for unStudy.
            studyingMark.SetActive(state == State.studying);
            learnedMark.SetActive(state == State.learned);
        }
    }

    void OnClick()
    {
        LoadAssetBundle();
    }

    void LoadAssetBundle()
    {
        // Looked up on every click, so the button serves whichever step contains it. It requires a
        // studyContralBase on this object or an ancestor.
        studyContralBase step = GetComponentInParent<studyContralBase>();
        switch (step.sceneType)
        {
            case studyContralBase.SceneType.associateCard:
                StartCoroutine(downloadService.loadCharacterInAssociateCardMain(character, "LoadFinish"));
                break;
            case studyContralBase.SceneType.structureCard:
                StartCoroutine(downloadService.loadCharacterInStructureCardMain(character, "LoadFinish"));
                break;
            case studyContralBase.SceneType.situation:
                StartCoroutine(downloadService.loadCharacterInSituationCardMain(character, "LoadFinish"));
                break;
            // Any other scene type loads the study card bundles.
            default:
                StartCoroutine(downloadService.loadCharacterInStudyCardMain(character, "LoadFinish"));
                break;
        }
    }

    void LoadFinish()
    {
        // SendMessage calls ShowContent on every component of the step's object that has it,
        // passing the character assigned before the click.
        GetComponentInParent<studyContralBase>().gameObject.SendMessage("ShowContent", character);
    }
}
