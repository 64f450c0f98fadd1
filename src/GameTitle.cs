/*
 * Sets this object's UISprite to a title image chosen by mini-game type. Start applies type once,
 * and Update re-runs ChangeTitle whenever type differs from nowType, the last type applied, so
 * changing type at runtime swaps the title on the next frame.
 */
using UnityEngine;

public class GameTitle : MonoBehaviour {

	public UISprite titleSprite;
	public MiniGameMainContral.Type type;

	public MiniGameMainContral.Type nowType;

	// Use this for initialization
	void Start () {
		ChangeTitle ();
	}

	public void ChangeTitle() {
		// The sprite is fetched again on every change, so titleSprite ends up as the UISprite on
		// this object whatever the inspector held.
		titleSprite = this.GetComponent<UISprite>();
		nowType = type;

		// Types without a case, such as Advertisement, keep the previous spriteName.
		// DescriptionCorrespondence, FindDifferent, FindSame and Grouping all share one sprite
		// name.
		switch (type) {
		case MiniGameMainContral.Type.CharacterJigsaw:
			titleSprite.spriteName = "趣味游戏-标题-识字拼图";
			break;
		case MiniGameMainContral.Type.ColorGraphics:
			titleSprite.spriteName = "趣味游戏-标题-按色绘图";
			break;
		case MiniGameMainContral.Type.Connection:
			titleSprite.spriteName = "趣味游戏-标题-连一连";
			break;
		case MiniGameMainContral.Type.DailySort:
			titleSprite.spriteName = "趣味游戏-标题-排序";
			break;
		case MiniGameMainContral.Type.DescriptionCorrespondence:
			titleSprite.spriteName = "趣味游戏-标题-找一找";
			break;
		case MiniGameMainContral.Type.FindDifferent:
			titleSprite.spriteName = "趣味游戏-标题-找一找";
			break;
		case MiniGameMainContral.Type.FindSame:
			titleSprite.spriteName = "趣味游戏-标题-找一找";
			break;
		case MiniGameMainContral.Type.Grouping:
			titleSprite.spriteName = "趣味游戏-标题-找一找";
			break;
		case MiniGameMainContral.Type.InterestingLiteracy:
			titleSprite.spriteName = "趣味游戏-标题-趣味识字";
			break;
		case MiniGameMainContral.Type.LookingShadow:
			titleSprite.spriteName = "趣味游戏-标题-找影子";
			break;
		case MiniGameMainContral.Type.Memoryflop:
			titleSprite.spriteName = "趣味游戏-标题-记忆力翻牌";
			break;
		case MiniGameMainContral.Type.MemorySort:
			titleSprite.spriteName = "趣味游戏-标题-记忆力排序";
			break;
		}
		titleSprite.MakePixelPerfect();
	}

	// Update is called once per frame
	void Update () {
		if (nowType != type) {
			ChangeTitle();
		}
	}
}
