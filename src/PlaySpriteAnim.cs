/*
 * Steps a UISprite through frames named prefix plus an index from from to to, optionally looping.
 * Reset shows the frame named prefix plus stopIndex.
 */
using UnityEngine;
using System.Collections;

public class PlaySpriteAnim : AnimationInterface {
	public string prefix;
	public int from,to;
	public float frames = 3;//每秒播放的帧数
	public int stopIndex;

	public override void PlayAnim ()
	{
		base.PlayAnim ();
		StopCoroutine ("PlayAnimCoroutine");
		StartCoroutine ("PlayAnimCoroutine");
	}

	public override void Reset ()
	{
		StopCoroutine ("PlayAnimCoroutine");
		UISprite sprite = GetComponent<UISprite> ();
		sprite.spriteName = prefix + stopIndex.ToString ();
		sprite.MakePixelPerfect ();
	}

	IEnumerator PlayAnimCoroutine()
	{
		UISprite sprite = GetComponent<UISprite> ();
		for (int i = from; i<=to; i++) {
			string name =prefix+i.ToString();
			// Names missing from the atlas are skipped but still wait their frame slot, so the
			// timing stays fixed.
			if(sprite.atlas.GetSprite(name)!=null)
			{
				sprite.spriteName = name;
				sprite.MakePixelPerfect();
			}

			// With frames 3, each step waits about 0.33 s, so from 1 to 4 takes about 1.33 s.
			yield return new WaitForSeconds(1f/frames);
		}
		if(isLoop){
			StopCoroutine("PlayAnimCoroutine");
			StartCoroutine("PlayAnimCoroutine");
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
