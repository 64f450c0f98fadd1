using UnityEngine;
/// <summary>
/// The structure card: shows the character, plays its voice and puts its stroke order (the write
/// bundle's sequence) under the stroke player, whose writing pad then takes the character.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class StructureCardWindowContral : MonoBehaviour
{
    public UILabel characterText;
    public UILabel characterSpell;
    public PlayWriteSequence playWriteSequence;
    public GameObject sequenceContainer;
    public AssetBundleManager assetBundleManager;
    private GameObject sequence;
    private Character character;

    public Character Character
    {
        get { return character; }
        set
        {
            character = value;
            characterText.text = character.Source;
            characterSpell.text = character.Spell;
        }
    }

    void OnEnable()
    {
        TweenScale.Begin(gameObject, 0.2f, Vector3.one);
    }

    public void ShowContent()
    {
        if (assetBundleManager == null)
        {
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        }
        if (sequence != null)
        {
            DestroyImmediate(sequence);
        }
        sequence = (GameObject)Instantiate(assetBundleManager.getAssetBundle(SZUtil.getCharacterWriteUrl(character)).mainAsset);
        sequence.transform.parent = sequenceContainer.transform;
        sequence.transform.localPosition = Vector3.zero;
        sequence.transform.localScale = Vector3.one;
        // Re-enabling the stroke player hands the new character to its writing pad.
        playWriteSequence.gameObject.SetActive(false);
        playWriteSequence.gameObject.SetActive(true);
        PlayCharacterVoice();
    }

    public void PlayCharacterVoice()
    {
        GameObject voice = (GameObject)assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(character)).mainAsset;
        audio.Stop();
        audio.clip = voice.GetComponent<CharacterExtend>().voice;
        audio.Play();
    }
}
