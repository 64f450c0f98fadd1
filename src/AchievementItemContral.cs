/*
 * Controls one entry in an achievement list. Setting Achievement picks either a numbered gift
 * sprite, shrunk to 40.5% of its pixel-perfect size with black text, or a locked sprite with white
 * text. ShowDetail opens a detail window for a received achievement. For an unreceived one, it
 * toggles a tip that shows how to earn it. Opening a tip first closes the tips on the other
 * entries in the same UIGrid.
 */
using UnityEngine;

public class AchievementItemContral : MonoBehaviour {

    public UISprite giftSprite;
    public UILabel desLabel;
    public GameObject window;
    public GameObject detailWindow;
    private Achievement achievement;
    /// <summary>
    /// Tracks whether this entry's tip is open, so ShowDetail can toggle it.
    /// </summary>
    public bool isShowConditionTips = false;
    public GameObject conditionTipsPrefab;

    public Achievement Achievement
    {
        get { return achievement; }
        set
        {

            achievement = value;
			
            // Uses the same rule as the detail window: HasReceive must be "1" and Id must be 1–32.
            if(achievement.HasReceive.Equals("1")&& achievement.Id != string.Empty && int.Parse(achievement.Id) > 0 && int.Parse(achievement.Id) <= 32)
            {
                giftSprite.spriteName = "礼物-" + achievement.Id;
                giftSprite.MakePixelPerfect();
                Vector3 position = giftSprite.gameObject.transform.localPosition;
                // Moves the gift to local y = 15 and keeps its x and z.
                giftSprite.gameObject.transform.localPosition = new Vector3(position.x, 15, position.z);

                // Scales the pixel-perfect size by 0.405 and rounds up. For example, 100×80 gives
                // 40.5→41 and 32.4→33.
                int newX = Mathf.CeilToInt(giftSprite.localSize.x * 0.405f);
                int newY = Mathf.CeilToInt(giftSprite.localSize.y * 0.405f);
				giftSprite.SetDimensions (newX, newY);
                desLabel.color = Color.black;
            }
            else
            {
				giftSprite.MakePixelPerfect ();
                giftSprite.gameObject.transform.localPosition = Vector3.zero;
                giftSprite.spriteName = "礼物-列表-未开启";
                desLabel.color = Color.white;
            }
            desLabel.text = achievement.Name;

        }
    }

    public void ShowDetail()
    {
        if (achievement.HasReceive.Equals("1"))
        {

            if (window == null)
            {
                // Falls back to the main camera as the parent when window has not been assigned.
                window = GameObject.FindGameObjectWithTag("MainCamera");
            }
            GameObject item = (GameObject)GameObject.Instantiate(detailWindow);
            item.transform.parent = window.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.GetComponent<AchievementDetailWindowContral>().Achievement = achievement;

            // Places the detail window above the deepest widget of this entry.
            Util.AddDepth(item, Util.MaxDepth(gameObject));
        }
        else 
        {
            if (isShowConditionTips)
            {
                // A second click on an unreceived entry closes its tip.
                RemoveConditionClick();
            }
            else
            {
                ShowConditionClick();
            }


           
        }
    }

    public void PlayAnim()
    {
        if(GetComponent<FadeInAnimation>() != null)
        {
            GetComponent<FadeInAnimation>().PlayAnim();
        }
    }

	#region 是否过滤交互的功能
	void ShowConditionClick()
    {
        ShowCondition();
        isShowConditionTips = true;
    }

    void RemoveConditionClick()
    {
        RemoveCondition();
        isShowConditionTips = false;
    }

    public void ShowCondition()
    {
        
        // Only HasReceive "0" gets a tip; any other value leaves this method doing nothing.
        if (achievement.HasReceive.Equals("0"))
        {

            // Closes the tips on sibling entries whose Id differs. Every child of the grid must
            // carry an AchievementItemContral.
            UIGrid grid = GetComponentInParent<UIGrid>();
            BetterList<Transform> children = grid.GetChildList();
            foreach (Transform child in children)
            {
                if (child.gameObject.GetComponent<AchievementItemContral>().achievement.Id != achievement.Id)
                {
                    child.gameObject.GetComponent<AchievementItemContral>().RemoveConditionClick();
                }
            }

            TipsWindowContral[] conditionTips = GetComponentsInChildren<TipsWindowContral>();
            // Creates a tip only when none exists under this entry, so repeated calls don't stack
            // tips.
            if (conditionTips == null || conditionTips.Length == 0)
            {
                GameObject item = (GameObject)GameObject.Instantiate(conditionTipsPrefab);
                item.transform.parent = gameObject.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                // The title is a fixed label and the content is the achievement's condition text.
                item.GetComponent<TipsWindowContral>().title.text = "获得条件";
                item.GetComponent<TipsWindowContral>().content.text = achievement.ConditionDes; 
                Util.AddDepth(item, Util.MaxDepth(gameObject));
            }


        }
    }

    public void RemoveCondition()
    {
        TipsWindowContral[] conditionTips = GetComponentsInChildren<TipsWindowContral>();
        foreach (TipsWindowContral tips in conditionTips)
        {
            // This only closes the tips. isShowConditionTips is reset by RemoveConditionClick, not
            // here.
            tips.Close();
        }
    }

    #endregion

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
