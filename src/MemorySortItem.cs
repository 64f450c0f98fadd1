/*
 * Picture card for the memory sort game. It can be emptied, can show or hide its picture, and can
 * carry a check or cross mark loaded from Resources. Setting IsShow removes any current mark
 * before updating visibility.
 */
using UnityEngine;

public class MemorySortItem : MonoBehaviour {

    private bool hasPic;
    private bool isShow;
    public GameObject background;
    public GameObject frame;
    public GameObject picFrame;
    public GameObject textureObj;
    public string textureName;
    public GameObject mark; 

    public bool HasPic {
        get {
            return hasPic;
        }
        set {
            hasPic = value;
            // Without a picture the outer frame hides as well, whereas IsShow leaves the frame
            // alone.
            if (!hasPic) {
                frame.SetActive(false);
                picFrame.SetActive(false);
                textureObj.SetActive(false);
            } else {
                frame.SetActive(true);
                picFrame.SetActive(true);
                textureObj.SetActive(true);
            }
        }
    }

    public bool IsShow {
        get {
            return isShow;
        }
        set {
            isShow = value;
            // Any check or cross mark is destroyed whenever visibility is set, even to the same
            // value.
            if (mark != null) {
                Destroy(mark);
                mark = null;
            }
            if (!isShow) {
                picFrame.SetActive(false);
                textureObj.SetActive(false);
            } else {
                picFrame.SetActive(true);
                textureObj.SetActive(true);
            }
        }
    }

    public void SetTexture(Texture texture) {
        textureObj.GetComponent<UITexture>().mainTexture = texture;
        textureObj.GetComponent<UITexture>().MakePixelPerfect();
        // The texture's name is kept as the card's identity.
        this.textureName = texture.name;
    }

    public void ShowRight() {
        mark = (GameObject)Instantiate(Resources.Load("Prefabs/Games/items/checkMark"));
        // The mark is parented to this card and centered; Vector2.zero widens to a zero Vector3.
        mark.transform.parent = gameObject.transform;
        mark.transform.localScale = Vector3.one;
        mark.transform.localPosition = Vector2.zero;
    }

    public void ShowWrong() {
        mark = (GameObject)Instantiate(Resources.Load("Prefabs/Games/items/crossMark"));
        mark.transform.parent = gameObject.transform;
        mark.transform.localScale = Vector3.one;
        mark.transform.localPosition = Vector2.zero;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
