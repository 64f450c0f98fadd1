/*
 * Drives the voice prompt for a single character. Setting Character writes its Spell to
 * spellLabel. Show zeroes the spell background's scale and grows the voice sprite, and ShowContent
 * unfolds the background to reveal the spelling. PlayVoice resolves the shared AssetBundleManager
 * if it is missing and fetches the character's voice bundle. It then plays the CharacterExtend
 * voice from the bundle's main asset, stopping any current clip first.
 */
using UnityEngine;

public class VoiceButtonContral : MonoBehaviour
{
    public GameObject voiceSprite;
    public GameObject spellBackground;

    public UILabel spellLabel;

    Character character;

    public Character Character
    {
        get { return character; }
        set {character = value; spellLabel.text=character.Spell;}
    }

    public AssetBundleManager assetBundleManager;

    public void Show()
    {
        spellBackground.transform.localScale=Vector3.zero;
        voiceSprite.GetComponent<GrowUpAnimation>().PlayAnim();
    }

    public void PlayVoice()
    {
        if(assetBundleManager==null)
            assetBundleManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        
        audio.Stop();
        voiceSprite.GetComponent<CheckAnimation>().PlayAnim();
        GameObject go=(GameObject)assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(character)).mainAsset;
        audio.clip=go.GetComponent<CharacterExtend>().voice;
        audio.Play();
    }

    public void ShowContent()
    {
        spellBackground.GetComponent<UnfoldAnimation>().PlayAnim();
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
