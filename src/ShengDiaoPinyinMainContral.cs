/*
 * Runs the tone step of pinyin study. On enable, ShowFirst waits for a grid item and clicks the
 * first one. ShowContent gives nowPinyin to each ShengDiaoLabel and plays them in turn.
 * ShowAnimCoroutine picks a voice clip by nowPlay, runs the label's animation, waits for the
 * audio, and then moves to the next label. Next advances to the next grid item, and clicking past
 * the last one moves to the next study step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShengDiaoPinyinMainContral : PinyinMainBaseContrral
{
	public List<ShengDiaoLabel> shengDiaoList;
	public int nowPlay=-1;

	public override void Start(){
		pinyinType=PinyinType.Acknowledge;
		base.Start();
	}
	public override void Awake(){
		pinyinType=PinyinType.Acknowledge;
		base.Awake();
	}
	
	public override void OnEnable(){

		base.OnEnable();
		StopCoroutine("ShowFirst");
		StartCoroutine("ShowFirst");
	}

	/// <summary>
	/// Restarted on every enable. It waits until the grid has a child before auto-clicking the
	/// first item.
	/// </summary>
	IEnumerator ShowFirst(){
		while(grid.GetChildList().size<1)
			yield return null;
		ShowIndex(0);
		
	}

	void ShowIndex(int index){
		
		// An index past the last child ends this step instead of clicking.
		if(index >= grid.GetChildList().size){
			transform.parent.GetComponentInChildren<PinyinStudyStepContral>().NextStudyStep();
			return;
		}
		// RequireReceiver logs an error if the child has no OnClick.
		grid.GetChildList()[index].SendMessage("OnClick",SendMessageOptions.RequireReceiver);
		return;
	}

	
	public override void ShowContent (GameObject go)
	{
		base.ShowContent (go);
		foreach(ShengDiaoLabel label in shengDiaoList){
			label.Pinyin = nowPinyin;
			label.Reset();
		}
		ShowFirstAnim();
	}

	public void ShowFirstAnim(){
		for(int i=0;i<shengDiaoList.Count;i++){
			shengDiaoList[i].Reset();
		}
		ShowAnim(0);
	}

	public void ShowAnim(int index){

		if(index >= shengDiaoList.Count)
			return;

		nowPlay = index;

		// Restarting cancels any chain still running, so only one label animates at a time.
		StopCoroutine("ShowAnimCoroutine");
		StartCoroutine("ShowAnimCoroutine");
	}



	IEnumerator ShowAnimCoroutine(){

		// nowPlay 0 to 3 maps to the four tone voices; any other value keeps the previous clip.
		if(nowPlay == 0)
			audio.clip = nowContent.pinyin1Voice;
		else if(nowPlay == 1)
			audio.clip = nowContent.pinyin2Voice;
		else if(nowPlay == 2)
			audio.clip = nowContent.pinyin3Voice;
		else if(nowPlay == 3)
			audio.clip = nowContent.pinyin4Voice;
		
		audio.Stop();
		audio.Play();
		yield return StartCoroutine(shengDiaoList[nowPlay].PlayShengdiaoCoroutine());
		while(audio.isPlaying)
			yield return null;
		// Chains to the next label; ShowAnim stops at the end of shengDiaoList.
		ShowAnim(nowPlay+1);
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
		// With no pinyin, Next runs before the grid is built, skipping toward the next item or
		// step.
		if(pinyinList.Count==0)
			Next();
		base.InitGrid ();
	}

	void Update(){
	
	}

}
