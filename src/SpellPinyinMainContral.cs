/*
 * Runs the spelling step of pinyin study. InitGrid drops entries whose four characters are all
 * empty and skips ahead if none remain. On enable, ShowFirst waits for two grid items and clicks
 * the first. ShowContent gives each PinyinSpellObject the current content and pinyin, hides them
 * all and reveals the first. Two counters step separately: nowAnimPlay for revealing objects with
 * ShowNext, and nowPlay for their voices with PlayNext.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpellPinyinMainContral : PinyinMainBaseContrral
{
	public List<PinyinSpellObject> spellObjectList;
	public int nowPlay=-1;
	public int nowAnimPlay=-1;


	public override void Start(){
		pinyinType=PinyinType.SpellPinyin;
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

	public override void ShowContent (GameObject go)
	{
		base.ShowContent (go);
		foreach(PinyinSpellObject spellObject in spellObjectList){
			spellObject.nowContent = nowContent;
			spellObject.Pinyin = nowPinyin;
		}
		ShowFirstAnim();
	}


	void ShowIndex(int index){
		
		if(index >= grid.GetChildList().size){
			transform.parent.GetComponentInChildren<PinyinStudyStepContral>().NextStudyStep();
			return;
		}
		// RequireReceiver logs an error if the child has no OnClick.
		grid.GetChildList()[index].SendMessage("OnClick",SendMessageOptions.RequireReceiver);
		return;
	}
	

	public void ShowIndexNext(){
		ShowIndex(nowIndex+1);
	}



	public void ShowFirstAnim(){
		foreach(PinyinSpellObject spellObject in spellObjectList){
			spellObject.Hide();
		}
		ShowAnim(0);
	}
	
	/// <summary>
	/// Indexes past the list end are ignored, so ShowNext after the last object does nothing.
	/// </summary>
	public void ShowAnim(int index){
		if(index >= spellObjectList.Count)
			return;
		nowAnimPlay=index;
		spellObjectList[index].Show();
		return;
	}

	public void ShowNext(){
		ShowAnim(nowAnimPlay+1);
	}

	public void PlayFirstSpellObject(){
		if(spellObjectList == null || spellObjectList.Count == 0)
			return;
		PlaySpell(0);
	}
	public void PlaySpell(int index){
		if(index >= spellObjectList.Count)
			return;
		nowPlay = index;
		spellObjectList[index].PlayFirstVoice();
		
		return;
	}

	public void PlayNext(){
		PlaySpell(nowPlay+1);
	}
	
	public override void Next ()
	{
		base.Next ();
		ShowIndexNext();
	}


	public override void InitGrid ()
	{

		// Walks backwards so RemoveAt does not shift entries not yet visited. For example,
		// removing index 3 of 5 leaves 0 to 2 unchanged.
		for(int i=pinyinList.Count-1;i>=0;i--){
			Pinyin pinyin = pinyinList[i];
			// Equals throws if any Character field is null.
			if(pinyin.Character1.Equals(string.Empty) &&
			   pinyin.Character2.Equals(string.Empty) &&
			   pinyin.Character3.Equals(string.Empty) &&
			   pinyin.Character4.Equals(string.Empty)){
				pinyinList.RemoveAt(i);
			}
		}
		
		if(pinyinList.Count==0)
			Next();
		base.InitGrid ();
	}
	
	void Update(){
		
	}

}
