/*
 * Plays a frame animation on the UISprite by stepping through the sorted names of atlas sprites
 * that start with prefix. startNum and stopNum are 1-based indexes into that list. Play shows the
 * names from startNum to the last, each for 1/frame seconds (frame 5 gives 0.2 s), then rests on
 * stopNum and sends callWhenFinishPlay to target. ShowNum shares isPlaying and waits for it to
 * clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour {

	private	UISprite	spriteAni;
	private int aniLength;
	public int startNum = 1;
    public int stopNum = 1;
	private	bool		isPlaying;
    public float frame = 5;
	public string prefix = "";

    public List<string> mSpriteNames;

	public GameObject	target;
	public string		callWhenFinishPlay;

	// Use this for initialization
	void Start () {
        RebuildSpriteList();
	}

    void OnEnable()
    {

    }

    public void RebuildSpriteList()
    {
        if (spriteAni == null) spriteAni = GetComponent<UISprite>();

        mSpriteNames.Clear();

        if (spriteAni != null && spriteAni.atlas != null)
        {
            List<UISpriteData> sprites = spriteAni.atlas.spriteList;

            for (int i = 0, imax = sprites.Count; i < imax; ++i)
            {
                UISpriteData sprite = sprites[i];

                if (string.IsNullOrEmpty(prefix) || sprite.name.StartsWith(prefix))
                    mSpriteNames.Add(sprite.name);
            }
            // Default string order, so "run10" sorts before "run2"; names need fixed-width numbers
            // to play in order.
            mSpriteNames.Sort();
        }

        // At least stopNum matching names must exist, or this index throws.
        spriteAni.spriteName = mSpriteNames[stopNum - 1];
    }

    /// <summary>
    /// Play starts first and sets isPlaying before ShowNum checks it. ShowNum therefore waits out
    /// the animation and then leaves the sprite on the first name instead of stopNum.
    /// </summary>
    public void PlayEvent()
    {
        StartCoroutine("Play");
        StartCoroutine("ShowNum", 1);          
    }

    public void PlayEvent4End()
    {
        StartCoroutine("Play");
    }

    public IEnumerator ShowNum(int num)
    {
        if (spriteAni == null || spriteAni.atlas == null) yield break;
        
        if(spriteAni.atlas.GetSprite(mSpriteNames[num - 1]) == null)
        {
            isPlaying = false;
            yield break;   
        }
        if(num < 1 || num > spriteAni.atlas.spriteList.Count){
			yield break;
		}
        
        while(isPlaying){
            yield return null;
		}
        spriteAni.spriteName = mSpriteNames[num - 1];
    }
    private IEnumerator Play()
    {  
        isPlaying = true;
        if (spriteAni == null || spriteAni.atlas == null) yield break;
		aniLength = mSpriteNames.Count;

		if(spriteAni.atlas.GetSprite(mSpriteNames[startNum - 1]) == null){
			isPlaying = false;
			yield break;	
		} 

		int i = startNum;
        while (i <= aniLength) {
            string spriteName = mSpriteNames[i-1];
            spriteAni.spriteName = spriteName;
            yield return new WaitForSeconds(1 / frame);
            i++;
        }
        spriteAni.spriteName = mSpriteNames[stopNum - 1];
        
        isPlaying = false;
       
        target.SendMessage(callWhenFinishPlay, SendMessageOptions.DontRequireReceiver);
	}

	// Update is called once per frame
	void Update () {
	
	}



}
