/*
 * Base for the study pages: holds the day content, the per-character button states, the bundle
 * manager and the scene type. Setting SceneTypeSet also updates the title sprite.
 * GetCharacterIndex gives a character's 1-based position in the list that the scene type selects.
 */
using UnityEngine;
using System.Collections.Generic;

public class studyContralBase : MonoBehaviour {
    public enum SceneType
    {
        studyCard,
        associateCard,
        structureCard,
        situation
    }
	public AssetBundleManager assetBundleManager;
	/// <summary>
	/// One state per task character, indexed by the 0-based position in the day's list.
	/// </summary>
	public List<StudyCharacterButtonContral.State> buttonStates;

	public DayContent dayContent;

	public UISprite title;

	public SceneType sceneType = SceneType.studyCard;

    /// <summary>
    /// Setting through this property, rather than the field, keeps the title in step with the type.
    /// </summary>
    public SceneType SceneTypeSet
    {
        get { return sceneType; }
        set
        {
            sceneType = value;
            ChangeTitle();
        }
    }

    /// <summary>
    /// Matches by Id, counting from 1: the third character gives "3", and a character not in the
    /// list gives "0". The situation type searches SituationTask; every other type searches
    /// TodayTask.
    /// </summary>
    public string GetCharacterIndex(Character character)
    {
        int findIndex = 0;
        List<Character> characters = null;
        if (sceneType == SceneType.situation)
        {
            characters = dayContent.SituationTask;
        }
        else
        {
            characters = dayContent.TodayTask;
        }
        foreach (Character taskCharacter in characters)
        {
            findIndex++;
            if (taskCharacter.Id == character.Id)
            {
                return findIndex.ToString();
            }
        }
        return "0";
    }

    void ChangeTitle()
    {
        // Without a title sprite the type still changes but no sprite is set.
        if (title == null)
        {
            return;
        }
        switch (sceneType)
        {
            case SceneType.studyCard: title.spriteName = "识字-卡片识字-标题"; break;
            case SceneType.associateCard: title.spriteName = "识字-联想识字-标题"; break;
            case SceneType.structureCard: title.spriteName = "识字-结构识字-标题"; break;
            case SceneType.situation: title.spriteName = "识字-语境识字-标题"; break;
            default: break;
        }
    }
	// Use this for initialization
	public void Start () {
		// The manager is looked up globally only if none was assigned; the title for the current
		// type is then applied.
		if(assetBundleManager==null)
		{
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		}
        ChangeTitle();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
