using UnityEngine;
/// <summary>
/// A pinyin of a study page's grid: shows its study state and, when clicked, loads its bundle and
/// sends loadFinishFunction with itself to loadFinishTarget.
/// </summary>
public class PinyinClickItem : MonoBehaviour
{
    public enum State
    {
        unStudy,
        studying,
        learned
    }
    public UILabel label;
    public GameObject studyingMark;
    public GameObject learnedMark;
    public DownloadService downloadService;
    public GameObject loadFinishTarget;
    public string loadFinishFunction;
    private Pinyin data;
    private State studyState;

    public Pinyin Data
    {
        get { return data; }
        set
        {
            data = value;
            label.text = data.Text;
        }
    }

    public State StudyState
    {
        get { return studyState; }
        set
        {
            studyState = value;
            studyingMark.SetActive(studyState == State.studying);
            learnedMark.SetActive(studyState == State.learned);
        }
    }

    void OnClick()
    {
        StartCoroutine(downloadService.loadPinyinMain(data, "LoadFinish"));
    }

    void LoadFinish()
    {
        loadFinishTarget.SendMessage(loadFinishFunction, gameObject);
    }
}
