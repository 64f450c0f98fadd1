/*
 * Drives the voice prompt for a phrase. Setting Character shows the phrase with every occurrence
 * of the character's Source replaced by "_", so the player sees a blank where the answer goes.
 * Show collapses the background to zero scale and grows the voice sprite, and ShowContent later
 * unfolds that background. PlayVoice takes the phrase's bundle from the shared AssetBundleManager
 * and plays the PhraseParam voice from its main asset on this object's AudioSource.
 */
using UnityEngine;

public class PhraseVoiceButtonContral : MonoBehaviour 
{
    public GameObject voiceSprite;
    public GameObject background;

    public UILabel phraselLabel;

    Character character;

    public Character Character
    {
        get { return character; }
        set {character = value; phraselLabel.text=character.Phrase.Text.Replace(character.Source,"_");}
    }

    public AssetBundleManager assetBundleManager;

    public void Show()
    {
        background.transform.localScale=Vector3.zero;
        voiceSprite.GetComponent<GrowUpAnimation>().PlayAnim();
    }

    public void PlayVoice()
    {
        // This repeats the lookup done in Start, in case PlayVoice runs before Start has.
        if(assetBundleManager==null)
            assetBundleManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();

        audio.Stop();
        voiceSprite.GetComponent<CheckAnimation>().PlayAnim();
        GameObject go=(GameObject)assetBundleManager.getAssetBundle(SZUtil.getPhraseVoiceUrl(character.Phrase)).mainAsset;
        // The clip comes from the bundle's main asset cast to GameObject, so the bundle's main
        // asset must carry a PhraseParam component.
        audio.clip=go.GetComponent<PhraseParam>().voice;
        audio.Play();
    }

    public void ShowContent()
    {
        background.GetComponent<UnfoldAnimation>().PlayAnim();
    }

	void Start () 
	{
		if(assetBundleManager==null)
        	assetBundleManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
    }
	
	void Update () 
	{
	}
}
