/*
 * Shows one character's text and spelling, and fills a grid with phrase buttons, playing each
 * phrase's voice in turn. Setting Character restarts the AddPhraseToGrid coroutine. That coroutine
 * clears the grid, waits half a second and for any current audio, then adds the phrases one at a
 * time, waiting for each clip to finish before the next. Voice clips come from asset bundles
 * through the AssetBundleManager, which is fetched from the global dictionary when it is not
 * assigned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterWindowContral : MonoBehaviour {
	public UILabel characterText;
	public UILabel characterSpell;
	public AssetBundleManager assetBundleManager;
	public UIGrid phraseGrid;
	public GameObject phrasePrefab;
	public List<GameObject> phrasesList;
	
	private Character character;
	public Character Character{
		get{
			return character;
		}
		set{
			character = value;
			characterText.text = character.Source;

				
			characterSpell.text = character.Spell;
			
				
			// Stopping by name before starting keeps only one fill running when Character is set
			// again while an earlier fill is still waiting on audio.
			StopCoroutine("AddPhraseToGrid");
			StartCoroutine("AddPhraseToGrid");
		}
	}
	
	void OnEnable(){
		TweenScale.Begin(gameObject,0.2f,Vector3.one);
	}
	
	//获取资源配置文件 然后播放语音
	//汉字 语音播放
	public void PlayCharacterVoice(){
		if(assetBundleManager == null){
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		}
		audio.Stop();
		GameObject go = (GameObject) assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(character)).mainAsset;
		audio.clip = go.GetComponent<CharacterExtend>().voice;
		

		audio.Play();
	}
	
	//词组 语音播放
	public void PlayPhraseVoice(){
		if(assetBundleManager == null){
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		}
		audio.Stop();
		GameObject go = (GameObject) assetBundleManager.getAssetBundle(SZUtil.getPhraseVoiceUrl(character.Phrase)).mainAsset;
		Debug.Log(go);
		audio.clip = go.GetComponent<PhraseParam>().voice;
		
		
		audio.Play();
	}
	

	void RemovePhraseGrid(){
		// Resets the cell width to its 200 starting value, because AddPhrase only ever widens it.
		phraseGrid.cellWidth = 200f;
		foreach(Transform t in phraseGrid.GetChildList()){
			Destroy(t.gameObject);
		}
	}
	
	public void PlayPhrase(Phrase phrase){
		audio.Stop();
		if(phrase==null){return;}
		GameObject go = (GameObject) assetBundleManager.getAssetBundle(SZUtil.getPhraseVoiceUrl(phrase)).mainAsset;
		audio.clip = go.GetComponent<PhraseParam>().voice;
		audio.Play();
	}
	
	 
	void AddPhrase(Phrase phrase){
		// Stops adding once the grid would exceed 918 units. For example, with cellWidth 200 and
		// four children, 200*5=1000 > 918, so a fifth phrase is skipped; with three children, 800
		// fits.
		if(phraseGrid.cellWidth*(phraseGrid.GetChildList().size+1)>918){
			return;
		}
		
		
		GameObject obj = (GameObject) Instantiate(phrasePrefab);
		obj.transform.parent = phraseGrid.gameObject.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<PhraseButtonContral>().character = character;
		obj.GetComponent<PhraseButtonContral>().Phrase = phrase;
		obj.GetComponent<PhraseButtonContral>().clickTarget = gameObject;
		// The button gets this object and the method name PlayPhrase as its click target.
		obj.GetComponent<PhraseButtonContral>().clickMethod = "PlayPhrase";
		obj.GetComponent<PhraseButtonContral>().Show();
		// Widens every cell to the label's printed width plus 10 when the label is wider than the
		// current cell.
		if(obj.GetComponent<UILabel>().printedSize.x>phraseGrid.cellWidth){
			phraseGrid.cellWidth = obj.GetComponent<UILabel>().printedSize.x + 10;
		}
		NGUITools.AddWidgetCollider(obj);
		phraseGrid.Reposition();
		// Plays the new phrase at once; AddPhraseToGrid then waits on audio.isPlaying before
		// adding the next phrase.
		PlayPhrase(obj.GetComponent<PhraseButtonContral>().Phrase);
	}
	
	
	
	IEnumerator AddPhraseToGrid(){
		
		RemovePhraseGrid();
		
		yield return new WaitForSeconds(0.5f);
		
		while(audio.isPlaying){
			yield return null;
		}
		
		
		foreach(Phrase phrase in character.Phrases){
			AddPhrase(phrase);
			while(audio.isPlaying){
				yield return null;
			}
			
		}
	}
	
	
	// Use this for initialization
	void Start () {
		if(assetBundleManager == null){
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		}
	}

	void Update () {
	
	}
}
