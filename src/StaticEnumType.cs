using UnityEngine;

/*
 * 静态枚举类，常用于不修改变量
 */
public static class StaticEnumType
{
	/// <summary>
	/// 动画类型，和物品的配置表中动画类型对应
	/// </summary>
	public enum AnimationType{
		/// <summary>
		/// Members rely on implicit numbering from 0, so inserting or reordering one shifts every
		/// later value and breaks the match with the item table.
		/// </summary>
		Empty, //没有动画
		GrowUp, //只有花和动物的成长动画 ///
		TurnOver, //牌子的翻转动画 ///
		FadeOut, //几乎没有地方使用
		FadeIn, //淡入淡出效果（暂且淡出没实现） ///
		Zoom, //图片从大到小渐变
		KnockShake, //敲打晃动 ///
		Bubble, //气泡 ///
		TurnAround, //地方的翻转动画 ///
		FlyAroundIn, //图片的飞入动画 ///
		CompressHorizontally, //挤压动画横排///
		CompressVertically,//挤压动画竖排 ///
		MoveBackground,//继续飞 ///
		FlyIn,//左右飞入 ///
		Jump,
	}
}
