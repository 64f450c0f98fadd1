/*
 * Drives a sentence voice prompt whose four section slots show the sentence with the answer
 * section left blank. Start empties all four labels and resolves the shared AssetBundleManager.
 * setCharacter fills the slots and returns which one was blanked. PlayVoice plays the
 * SentenceParam voice from the sentence's bundle, stopping any clip already playing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SentenceVoiceButtonContral : MonoBehaviour
{
    public GameObject voiceSprite;
    public List<GameObject> sects;
    
    public Character character;
    /// <summary>
    /// sects must hold at least four entries, each with a UILabel child. Slot i gets Section(i+1),
    /// and any slot whose text contains the character's Source is emptied. If the Source appears
    /// only in Section3, slot 2 is emptied and 2 is returned. When several slots match, the last
    /// index wins. When none match, 0 is returned, the same value as a match in the first slot.
    /// </summary>
    public int setCharacter(Character value) 
    {
        character = value;

        int answerIndex=0;
        for(int i=0;i<4;i++)
        {
            if(i==0)
            {
                sects[i].GetComponentInChildren<UILabel>().text=character.Sentence.Section1;
            }
            else if(i==1)
            {
                sects[i].GetComponentInChildren<UILabel>().text=character.Sentence.Section2;
            }
            else if(i==2)
            {
                sects[i].GetComponentInChildren<UILabel>().text=character.Sentence.Section3;
            }
            else if(i==3)
            {
                sects[i].GetComponentInChildren<UILabel>().text=character.Sentence.Section4;
            }

            if(sects[i].GetComponentInChildren<UILabel>().text.Contains(character.Source))
            {
                sects[i].GetComponentInChildren<UILabel>().text= string.Empty;
                answerIndex=i;
            }
        }
         
        return answerIndex;
    }

    public AssetBundleManager assetBundleManager;

    public void Show()
    {
        voiceSprite.GetComponent<GrowUpAnimation>().PlayAnim();
    }

    public void PlayVoice()
    {
        if(assetBundleManager==null)
            assetBundleManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();

        audio.Stop();
        voiceSprite.GetComponent<CheckAnimation>().PlayAnim();
        GameObject go=(GameObject)assetBundleManager.getAssetBundle(SZUtil.getSentenceVoiceUrl(character.Sentence)).mainAsset;
        audio.clip=go.GetComponent<SentenceParam>().voice;
        audio.Play();
    }

	void Start () 
	{
        // This blanks the labels before any character is set, so stale text from the scene never
        // shows.
        for(int i=0;i<4;i++)
        {
            sects[i].GetComponentInChildren<UILabel>().text=string.Empty;
        }
        
        if(assetBundleManager==null)
            assetBundleManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
    }

	void Update () 
	{	
	}
}
