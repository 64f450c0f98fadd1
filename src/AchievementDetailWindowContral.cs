/*
 * Shows the details of one achievement in a popup. Setting Achievement fills the labels and shows
 * a numbered gift sprite only for received achievements, and enabling scales the window in while
 * fading in the background. Close reverses both tweens and destroys the object when the scale
 * tween ends.
 */
using UnityEngine;

public class AchievementDetailWindowContral : MonoBehaviour {

    public GameObject background;
    public GameObject window;
    public UISprite giftSprite;
    public UILabel nameLabel;
    public UILabel conditionLabel;
    public UILabel gifLabel;
    private Achievement achievement;
    public Achievement Achievement
    {
        get { return achievement; }
        set
        {
            achievement = value;
            // The gift is shown only when HasReceive is "1" and Id parses to 1–32. For example, Id
            // "5" picks the sprite ending in 5, while Id "40" hides the sprite.
            if (achievement.HasReceive.Equals("1") && achievement.Id != string.Empty && int.Parse(achievement.Id) > 0 && int.Parse(achievement.Id) <= 32)
            {
                giftSprite.gameObject.SetActive(true);
                giftSprite.spriteName = "礼物-" + achievement.Id;
                giftSprite.MakePixelPerfect();
            }
            else
            {
                giftSprite.gameObject.SetActive(false);
            }
            nameLabel.text = achievement.Name;
            conditionLabel.text = achievement.ConditionDes;
            gifLabel.text = achievement.GifDes;
        }
    }

    void OnEnable()
    {
        Show();
    }

    void Show()
    {
        window.transform.localScale = Vector3.zero;
        TweenScale.Begin(window, 0.2f, Vector3.one);

        // A zero-length tween first sets the background alpha to 0, so the 0.2 s fade always
        // starts from transparent.
        TweenAlpha.Begin(background, 0.0f, 0f);
        TweenAlpha.Begin(background, 0.2f, 1);
    }

    public void Close()
    {
        TweenScale tweenScale = TweenScale.Begin(window, 0.2f, Vector3.zero);
        TweenAlpha.Begin(background, 0.2f, 0);

        // DestroySelf is called by name on this object after the shrink finishes.
        tweenScale.callWhenFinished = "DestroySelf";
        tweenScale.eventReceiver = gameObject;
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
