/*
 * Runs the writing step of pinyin study with the same grid stepping as the other pinyin steps. On
 * enable, ShowFirst waits for two grid items and clicks the first. ShowContent loads the current
 * pinyin's writing frames into both sprite animations, resets the right-hand Write area and plays
 * the left animation.
 */
using UnityEngine;
using System.Collections;

public class WritePinyinContral : PinyinMainBaseContrral
{
	public SpriteAnimationSelf spriteAnimationLeft;
	public SpriteAnimationSelf spriteAnimationRight;


	public override void Start(){
		pinyinType=PinyinType.Acknowledge;
		base.Start();
	}

	public override void OnEnable(){
		
		base.OnEnable();
		StopCoroutine("ShowFirst");
		StartCoroutine("ShowFirst");
	}
	
	IEnumerator ShowFirst(){
		// With fewer than two children this keeps waiting each frame.
		while(grid.GetChildList().size<2)
			yield return null;
		ShowIndex(0);
		
	}
	
	
	void ShowIndex(int index){
		
		// Moving past the last child advances the study step instead of clicking.
		if(index >= grid.GetChildList().size){
			transform.parent.GetComponentInChildren<PinyinStudyStepContral>().NextStudyStep();
			return;
		}
		grid.GetChildList()[index].SendMessage("OnClick",SendMessageOptions.RequireReceiver);
		return;
	}

	public override void ShowContent (GameObject go)
	{
		base.ShowContent (go);
		spriteAnimationLeft.SpriteList = nowContent.pinyinWriteSpriteList;
		spriteAnimationRight.SpriteList = nowContent.pinyinWriteSpriteList;
		// Reinitialises the writing area before clearing strokes from the previous pinyin.
		spriteAnimationRight.GetComponentInChildren<Write>().gameObject.SendMessage("InitRectWithOutCharacter");
		spriteAnimationRight.GetComponentInChildren<Write>().ClearWrite();
		spriteAnimationLeft.PlayFrames();
	}
	

	public void ShowIndexNext(){
		ShowIndex(nowIndex+1);
	}
	
	public override void Next ()
	{
		base.Next ();
		ShowIndexNext();
	}
	
	public override void InitGrid ()
	{
		base.InitGrid ();
	}
	
	void Update(){
		
	}
	

}
