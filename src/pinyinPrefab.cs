/*
 * Holds data only, set in the editor: a text string, a list of sprites and one more sprite, a set
 * of numbered audio clips, and four lists of clips. It has no behavior, as `Start` and `Update`
 * are empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class pinyinPrefab : MonoBehaviour {
	public string text;
	public List<Sprite> pinyinWriteSpriteList;
	public Sprite jieshuoSprite;
	public AudioClip pinyinVoice;
	public AudioClip jieshuoVoice;
	public AudioClip pinyin1Voice;
	public AudioClip pinyin2Voice;
	public AudioClip pinyin3Voice;
	public AudioClip pinyin4Voice;
	public AudioClip character1Voice;
	public AudioClip character2Voice;
	public AudioClip character3Voice;
	public AudioClip character4Voice;
	public AudioClip phrase1Voice;
	public AudioClip phrase2Voice;
	public AudioClip phrase3Voice;
	public AudioClip phrase4Voice;
	public List<AudioClip> characterSplit1VoiceList;
	public List<AudioClip> characterSplit2VoiceList;
	public List<AudioClip> characterSplit3VoiceList;
	public List<AudioClip> characterSplit4VoiceList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
