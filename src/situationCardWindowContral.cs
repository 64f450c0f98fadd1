/*
 * Shows a situation card: setting Character fills the text and spelling labels.
 * PlayVoiceAndShowSituation resets the card, plays the character's voice, loads the situation
 * prefab from asset bundles, and moves the card once the voice ends plus two seconds. When the
 * tween calls MoveFinish, a fresh situation instance is placed under this window.
 */
using UnityEngine;
using System.Collections;

public class situationCardWindowContral : MonoBehaviour {
	public UILabel characterText;
	public UILabel characterSpell;
	public AssetBundleManager assetBundleManager;
	public cardMoveContral card;
	public GameObject prefab;
	public GameObject situation;
	public GameObject playButton;

	private Character character;
	public Character Character {
		get {
			return character;
		}
		// The setter dereferences the value, so assigning null throws.
		set {
			character = value;
			characterText.text=character.Source;
			characterSpell.text=character.Spell;
		}
	}

	void OnEnable(){
		playButton.SetActive(false);
		TweenScale.Begin(gameObject,0.2f,Vector3.one);
	}

	public void PlaySentence(){
		if(situation!=null){
			situation.GetComponent<SituationContral>().PlaySentence();
		}
	}

	public void ShowButton(){
		playButton.SetActive(true);
	}

	public void PlayVoiceAndShowSituation(){
		if(situation!=null){
			Destroy(situation);
		}

		playButton.SetActive(false);
		card.ResetPosition();
		// Makes this window the tween's event receiver so MoveFinish runs here.
		card.target=gameObject;
		PlayCharacterVoice();
		StopAllCoroutines();
		StartCoroutine("MoveToLeft");
		
	}

	/// <summary>
	/// This hides MonoBehaviour.StopAllCoroutines and stops only MoveToLeft, so a pending
	/// MoveFinish keeps running.
	/// </summary>
	void StopAllCoroutines(){
		StopCoroutine("MoveToLeft");
	}

	IEnumerator MoveToLeft(){
		while(audio.isPlaying){
			yield return null;
		}
		yield return new WaitForSeconds(2);
		card.MovePosition();
	}

	IEnumerator MoveFinish(){
		yield return null;
		if(situation!=null){
			Destroy(situation);
		}

		situation=Instantiate(prefab) as GameObject;
		situation.transform.parent=transform;
		situation.transform.localScale=Vector3.one;
		situation.transform.localPosition=Vector3.zero;
		Util.AddDepth(situation,Util.MaxDepth(gameObject));
		situation.SetActive(true);
	}

	public void PlayCharacterVoice(){
		if(assetBundleManager==null)
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();

		audio.Stop ();

		GameObject voice=(GameObject)assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(character)).mainAsset;
		// This also replaces prefab, which MoveFinish instantiates after the move.
		prefab=(GameObject)assetBundleManager.getAssetBundle(SZUtil.getCharacterSituationUrl(character)).mainAsset;
		audio.clip=voice.GetComponent<CharacterExtend>().voice;
		audio.Play();
	}

	// Use this for initialization
	void Start () {
		if(assetBundleManager==null)
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
	}

	// Update is called once per frame
	void Update () {

	}
}
