/*
 * Shows one syllable in one tone as four read rows: the tone's pinyin, the character's pinyin with
 * its split parts, the character, and a phrase. Setting Pinyin fills each row's label, part texts
 * and clips from the syllable and from nowContent. Show reveals the rows one after another and
 * then calls the parent SpellPinyinMainContral.ShowNext. PlayVoice plays one row, and each row
 * calls PlayNext here when done. The chain runs through every row and then hands over to the
 * parent's PlayNext.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PinyinSpellObject : MonoBehaviour {
    private Pinyin pinyin;
	public enum Type{yisheng, ersheng, sansheng, sisheng}
    /// <summary>
    /// Selects which tone's fields the Pinyin setter reads, so it must be set before Pinyin.
    /// </summary>
    public Type type = Type.yisheng;
    public List<PinyinReadContral> pinyinReadList;
    /// <summary>
    /// The Pinyin setter reads its voice clips, so it must be assigned before Pinyin is set.
    /// </summary>
    public pinyinPrefab nowContent;

    /// <summary>
    /// Row currently playing, -1 before the first PlayVoice.
    /// </summary>
    public int nowIndex = -1;

    public Pinyin Pinyin
    {
        get { return pinyin; }
        set
        {
            pinyin = value;
            string pText = string.Empty;
            List<string> textList = new List<string>();
            List<AudioClip> clipList = new List<AudioClip>();

            string ptText = string.Empty;
            List<string> ptList = new List<string>();
            List<AudioClip> ptClipList = new List<AudioClip>();

            string cText = string.Empty;
            List<string> cList = new List<string>();
            List<AudioClip> cClipList = new List<AudioClip>();

            string pesText = string.Empty;
            List<string> pesList = new List<string>();
            List<AudioClip> pesClipList = new List<AudioClip>();
            // All four cases read the matching fields for tones 1 to 4. A split text is added only
            // when non-empty, so ptList holds 0 to 3 entries, while every clip from the tone's
            // split voice list is taken.
            switch (type)
            {
                case Type.yisheng:
					pText = pinyin.Pinyin1;
					textList.Add (pinyin.Pinyin1);
                    clipList.Add(nowContent.pinyin1Voice);
                    ptText = pinyin.CharacterPinyin1;
                    if (pinyin.CharacterSplit11 != null && !pinyin.CharacterSplit11.Equals(string.Empty))
                    {
                        ptList.Add(pinyin.CharacterSplit11);
                    }
                    if (pinyin.CharacterSplit12 != null && !pinyin.CharacterSplit12.Equals(string.Empty))
                    {
                        ptList.Add(pinyin.CharacterSplit12);
                    }
                    if (pinyin.CharacterSplit13 != null && !pinyin.CharacterSplit13.Equals(string.Empty))
                    {
                        ptList.Add(pinyin.CharacterSplit13);
                    }
                    foreach (AudioClip ac in nowContent.characterSplit1VoiceList)
                    {
                        ptClipList.Add(ac);
                    }
					cText = pinyin.Character1;
					cList.Add (pinyin.Character1);
                    cClipList.Add(nowContent.character1Voice);

                    pesText = pinyin.Phrase1;
					pesList.Add(pinyin.Phrase1);
                    pesClipList.Add(nowContent.phrase1Voice);
                    break;
                case Type.ersheng:
					pText = pinyin.Pinyin2;
					textList.Add (pinyin.Pinyin2);
					clipList.Add (nowContent.pinyin2Voice);
					ptText = pinyin.CharacterPinyin2;
					if (pinyin.CharacterSplit21 != null && !pinyin.CharacterSplit21.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit21);
					}
					if (pinyin.CharacterSplit22 != null && !pinyin.CharacterSplit22.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit22);
					}
					if (pinyin.CharacterSplit23 != null && !pinyin.CharacterSplit23.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit23);
					}
					foreach (AudioClip ac in nowContent.characterSplit2VoiceList)
					{
						ptClipList.Add(ac);
					}
					cText = pinyin.Character2;
					cList.Add(pinyin.Character2);
					cClipList.Add(nowContent.character2Voice);
					
					pesText = pinyin.Phrase2;
					pesList.Add(pinyin.Phrase2);
					pesClipList.Add(nowContent.phrase2Voice);
                    break;
                case Type.sansheng:
					pText = pinyin.Pinyin3;
					textList.Add (pinyin.Pinyin3);
					clipList.Add (nowContent.pinyin3Voice);
					ptText = pinyin.CharacterPinyin3;
					if (pinyin.CharacterSplit31 != null && !pinyin.CharacterSplit31.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit31);
					}
					if (pinyin.CharacterSplit32 != null && !pinyin.CharacterSplit32.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit32);
					}
					if (pinyin.CharacterSplit33 != null && !pinyin.CharacterSplit33.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit33);
					}
					foreach (AudioClip ac in nowContent.characterSplit3VoiceList)
					{
						ptClipList.Add(ac);
					}
					cText = pinyin.Character3;
					cList.Add(pinyin.Character3);
					cClipList.Add(nowContent.character3Voice);
					
					pesText = pinyin.Phrase3;
					pesList.Add(pinyin.Phrase3);
					pesClipList.Add(nowContent.phrase3Voice);
                    break;
                case Type.sisheng:
					pText = pinyin.Pinyin4;
					textList.Add (pinyin.Pinyin4);
					clipList.Add (nowContent.pinyin4Voice);
					ptText = pinyin.CharacterPinyin4;
					if (pinyin.CharacterSplit41 != null && !pinyin.CharacterSplit41.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit41);
					}
					if (pinyin.CharacterSplit42 != null && !pinyin.CharacterSplit42.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit42);
					}
					if (pinyin.CharacterSplit43 != null && !pinyin.CharacterSplit43.Equals(string.Empty))
					{
						ptList.Add(pinyin.CharacterSplit43);
					}
					foreach (AudioClip ac in nowContent.characterSplit4VoiceList)
					{
						ptClipList.Add(ac);
					}
					cText = pinyin.Character4;
					cList.Add(pinyin.Character4);
					cClipList.Add(nowContent.character4Voice);
					
					pesText = pinyin.Phrase4;
					pesList.Add(pinyin.Phrase4);
					pesClipList.Add(nowContent.phrase4Voice);
                    break;
            }



			// If any of the four texts is empty, every row is hidden, not only the empty one. The
			// rows are still filled.
			for(int i = 0; i < pinyinReadList.Count; i++){
				if(string.IsNullOrEmpty(pText) || ptText.Equals(string.Empty) || cText.Equals(string.Empty) || pesText.Equals(string.Empty)){
					pinyinReadList[i].gameObject.SetActive(false);
				}else{
					pinyinReadList[i].gameObject.SetActive(true);
				}
				switch(i){
				case 0:
					pinyinReadList[i].label.text = pText;
					pinyinReadList[i].TextList = textList;
					pinyinReadList[i].clipList = clipList;
					break;
				case 1:
					// Drops the last split clip. Example: 4 clips give the row the first 3.
					// PinyinReadContral then highlights part labels 0 and 1 and the whole label
					// for the third clip. An empty list gives no clips.
					List<AudioClip> tmpPtClipList = new List<AudioClip>();
					for(int j = 0;j < ptClipList.Count - 1 ;j ++)
					{
						tmpPtClipList.Add(ptClipList[j]);
					}
					pinyinReadList[i].label.text = ptText;
					pinyinReadList[i].TextList = ptList;
					pinyinReadList[i].clipList = tmpPtClipList;
					break;
				case 2:
						pinyinReadList[i].label.text = cText;
						pinyinReadList[i].TextList = cList;
						pinyinReadList[i].clipList = cClipList;
					break;
				case 3:
					pinyinReadList[i].label.text = pesText;
					pinyinReadList[i].TextList = pesList;
					pinyinReadList[i].clipList = pesClipList;
					break;
				}
			}
        }
    }

    public void Show()
    {
        // Collapses every row and stops running coroutines before revealing again.
        Hide();
        StopCoroutine("ShowCoroutine");
        StartCoroutine("ShowCoroutine");
    }

    IEnumerator ShowCoroutine()
    {
        foreach (PinyinReadContral pinyinRead in pinyinReadList)
        {
            // Each row's Show returns only after it has widened and finished its no-advance
            // playback, so rows appear strictly in order.
            yield return StartCoroutine(pinyinRead.Show());
        }
        GetComponentInParent<SpellPinyinMainContral>().ShowNext();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        StopCoroutine("ShowCoroutine");
        foreach (PinyinReadContral pinyinRead in pinyinReadList)
        {
            pinyinRead.Hide();
        }
    }

    public void PlayFirstVoice()
    {
        if (pinyinReadList == null || pinyinReadList.Count == 0)
        {
            return;
        }
        PlayVoice(0);
    }

    /// <summary>
    /// Resets the colours of all rows first. An index past the last row hands over to the parent.
    /// Example with 4 rows: PlayVoice(0) chains through 1, 2 and 3, then index 4 calls
    /// SpellPinyinMainContral.PlayNext.
    /// </summary>
    public void PlayVoice(int index)
    {
        if (pinyinReadList == null || pinyinReadList.Count == 0)
        {
            return;
        }
        foreach (PinyinReadContral pinyinRead in pinyinReadList)
        {
            pinyinRead.Reset();
        }
        if (index >= pinyinReadList.Count)
        {
            GetComponentInParent<SpellPinyinMainContral>().PlayNext();
            return;
        }
        nowIndex = index;
        pinyinReadList[index].PlayVoice();
    }

    public void PlayNext()
    {
        PlayVoice(nowIndex + 1);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
