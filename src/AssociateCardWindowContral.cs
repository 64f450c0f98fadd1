/*
 * Drives a character card. Assigning Character resets the phrase area and labels. ShowContent
 * loads the character's animation resource and voice from asset bundles and speaks the character;
 * when the voice ends it moves the character card aside and plays the association animation.
 * ShowPhraseOrCharacter switches between a phrase sequence and the plain association view. In the
 * phrase sequence, each phrase button is added and voiced in turn, then the example sentence is
 * shown and read. All sound goes through the one AudioSource on this object, and the coroutines
 * pace themselves by polling whether it is still playing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssociateCardWindowContral : MonoBehaviour
{

    public UILabel characterText;
    public UILabel characterSpell;
    public AssociateAnimPlay gifs;

    public GameObject ziCard;
    public GameObject associateCard;

    public UIGrid phraseGrid;

    public List<GameObject> phrasesList;

    public GameObject phrasePrefab;

    public GameObject sentence;

    public phraseShowButtonContral phraseShowButton;

    public AssetBundleManager assetBundleManager;

    Character character;

    public Character Character
    {
        get
        {
            return character;
        }
        set
        {
            character = value;
            // Every new character starts in phrase mode with an empty phrase grid.
            phraseShowButton.IsPhrase = true;
            RemovePhraseGrid();
            characterText.text = character.Source;
            characterSpell.text = character.Spell;
        }
    }

    void OnEnable()
    {
        sentence.SetActive(false);
    }

    public void ShowContent()
    {
        
        if (assetBundleManager == null)
        {
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        }
        sentence.SetActive(false);
        Debug.Log(SZUtil.getCharacterGifsUrl(character));
        Debug.Log(assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(character)));
        Debug.Log(assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(character)).mainAsset);
        Debug.Log(assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(character)).name);
        Debug.Log(assetBundleManager.getAssetBundle(SZUtil.getCharacterGifsUrl(character)));
        Debug.Log(assetBundleManager.getAssetBundle(SZUtil.getCharacterGifsUrl(character)).mainAsset);
        Debug.Log(assetBundleManager.getAssetBundle(SZUtil.getCharacterGifsUrl(character)).name);
        AssociateResource associateResource = null;

        UnityEngine.Object assetObj = assetBundleManager.getAssetBundle(SZUtil.getCharacterGifsUrl(character)).mainAsset;
        // The bundle's main asset may be the resource itself or a GameObject that carries it as a
        // component.
        if (assetObj.GetType() == typeof(AssociateResource))
        {
            associateResource = (AssociateResource)assetObj;
        }
        else
        {
            associateResource = ((GameObject)assetObj).GetComponent<AssociateResource>();
        }

        gifs.resource = associateResource;

        ziCard.SendMessage("Show");
        associateCard.SendMessage("Hide");

        PlayCharacterVoice();

        // Started by name so that PlayGif and ShowPhraseOrCharacter can stop it before it fires.
        StartCoroutine("GifAnimation");

    }

    public void PlayCharacterVoice()
    {
        audio.Stop();
        GameObject go = (GameObject)assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(character)).mainAsset;
        audio.clip = go.GetComponent<CharacterExtend>().voice;
        // The zoom on the character label lasts exactly as long as the voice clip.
        characterText.gameObject.GetComponent<ZoomInAndOutAnimation>().animTime = audio.clip.length;
        characterText.gameObject.SendMessage("PlayAnim");
        audio.Play();
    }

    public void PlayGif()
    {
        // Cancels the pending automatic start, so the animation plays now and not a second time
        // later.
        StopCoroutine("GifAnimation");
        PlayGifCoroutine();
    }

    void PlayGifCoroutine()
    {
        associateCard.SendMessage("PlayAnim");
    }

    IEnumerator GifAnimation()
    {
        // Polls each frame until the character voice ends, then pauses half a second before
        // switching cards.
        while(audio.isPlaying)
        {
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);
        ziCard.SendMessage("MoveLeft");
        associateCard.SendMessage("ShowAndPlay");
        audio.Stop();
    }

    void RemovePhraseGrid()
    {
        if (phrasesList != null)
        {
            foreach (GameObject ob in phrasesList)
            {
                // Destroyed at once rather than at frame end, so the old buttons are gone before
                // the grid repositions new ones.
                DestroyImmediate(ob);
            }
            phrasesList.Clear();
        }
        else
        {
            // A null list is replaced so that AddPhrase can always append.
            phrasesList = new List<GameObject>();
        }
    }

    public void PlayPhrase(Phrase phrase)
    {
        audio.Stop();
        GameObject go = (GameObject)assetBundleManager.getAssetBundle(SZUtil.getPhraseVoiceUrl(phrase)).mainAsset;
        audio.clip = go.GetComponent<PhraseParam>().voice;
        audio.Play();
    }

    public void PlaySentence()
    {
        audio.Stop();

        GameObject go = (GameObject)assetBundleManager.getAssetBundle(SZUtil.getSentenceVoiceUrl(character.Sentence)).mainAsset;
        audio.clip = go.GetComponent<SentenceParam>().voice;
        audio.Play();
    }

    void AddPhrase(Phrase phrase)
    {
        GameObject go = (GameObject)Instantiate(phrasePrefab);
        go.transform.parent = phraseGrid.gameObject.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<PhraseButtonContral>().character = character;
        go.GetComponent<PhraseButtonContral>().Phrase = phrase;
        go.GetComponent<PhraseButtonContral>().clickTarget = this.gameObject;
        go.GetComponent<PhraseButtonContral>().clickMethod = "PlayPhrase";
        go.GetComponent<PhraseButtonContral>().Show();
        phrasesList.Add(go);
        phraseGrid.Reposition();
        // Each added phrase is voiced immediately, and AddPhraseToGrid waits for this clip to end
        // before adding the next phrase.
        PlayPhrase(go.GetComponent<PhraseButtonContral>().Phrase);
    }

    IEnumerator AddPhraseToGrid()
    {
        RemovePhraseGrid();
        yield return new WaitForSeconds(0.5f);
        while (audio.isPlaying)
        {
            yield return null;
        }
        // For three phrases this adds, voices and waits three times, then moves on to the
        // sentence.
        foreach (Phrase p in character.Phrases)
        {
            AddPhrase(p);
            while (audio.isPlaying)
            {
                yield return null;
            }
        }
        sentence.SetActive(true);
        sentence.GetComponent<UILabel>().text = "[000000]" + character.Sentence.Text + "[-]";
        // Wraps every occurrence of the character in red markup inside the black sentence text.
        sentence.GetComponent<UILabel>().text = sentence.GetComponent<UILabel>().text.Replace(character.Source, "[ff0000]" + character.Source + "[-]");
        sentence.GetComponent<GrowUpAnimation>().PlayAnim();
        PlaySentence();
    }

    /// <summary>
    /// 显示词语或单字的朗读
    /// </summary>
    /// <param name="isPhrase"></param>
    void ShowPhraseOrCharacter(bool isPhrase)
    {
        // Stops GifAnimation and any running phrase sequence, so a switch never leaves an older
        // sequence adding buttons or moving cards.
        StopAllCoroutines();
        if (isPhrase)
        {
            ziCard.SendMessage("MoveLeft");
            associateCard.SendMessage("MoveLeft");
            StopCoroutine("AddPhraseToGrid");
            StartCoroutine("AddPhraseToGrid");
        }
        else
        {
            // The character view removes the sentence and phrase buttons and recentres the
            // association card.
            sentence.SetActive(false);
            RemovePhraseGrid();
            associateCard.SendMessage("MoveCenter");
            associateCard.SendMessage("ShowAndPlay");
        }
    }
    // Use this for initialization
    void Start()
    {
        // Falls back to the globally registered manager when none was assigned in the inspector.
        if (assetBundleManager == null)
        {
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
