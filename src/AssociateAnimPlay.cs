/*
 * Plays a timed sprite animation alongside a voice clip, with a main sprite renderer layered over
 * a second "white" renderer. PlayAnim resets both layers and then starts a chain of coroutines:
 * Voice, Structure, ToColor, ToBlack, White and Back. Each is started by name and starts the next
 * one when it finishes. Update keeps time as the seconds since the voice started, and the Voice
 * and Structure steps wait on it against the thresholds in resource.timeConfig. StopAllCor can
 * halt the chain at any step because every link is started by string name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AssociateAnimPlay : MonoBehaviour {
	/// <summary>
	/// Supplies the voice clip, the sprites and the timeConfig thresholds; the animation steps read
	/// it without a null check.
	/// </summary>
	public AssociateResource resource;
	public SpriteRenderer spriteRenderer;
	public SpriteRenderer whiteRenderer;
	/// <summary>
	/// Seconds since PlayAnim_Voice set startTime, refreshed every frame by Update.
	/// </summary>
	public float time;
	public float startTime;
	/// <summary>
	/// Frame rate for the sprite flipbooks; the default of 5 gives 1f/5 = 0.2 s per frame.
	/// </summary>
	public float framePerSec = 5f;

	/// <summary>
	/// StopCoroutine with a string only halts coroutines that were started with that same string,
	/// which holds for every step here. The two zero-length tweens then snap the main layer to
	/// opaque white and the white layer to fully transparent.
	/// </summary>
	public void StopAllCor()
	{
		StopCoroutine("PlayAnim_Voice");
		StopCoroutine("PlayAnim_Structure");
		StopCoroutine("PlayAnim_ToColor");
		StopCoroutine("PlayAnim_ToBlack");
		StopCoroutine("PlayAnim_White");
		StopCoroutine("PlayAnim_Back");
		TweenColor.Begin(spriteRenderer.gameObject, 0f, Color.white);
		TweenColor.Begin(whiteRenderer.gameObject, 0f, new UnityEngine.Color(1f,1f,1f,0f));
	}

	public void PlayAnim()
	{
		StopAllCor();
		StartCoroutine("PlayAnim_Voice");
	}

	public void OnEnable()
	{
		Init();
	}

	public void Init()
	{
		// Without a resource, the renderers keep whatever they last showed.
		if(resource != null)
		{
			spriteRenderer.sprite = resource.blackSprite;
			whiteRenderer.sprite = null;
		}
	}

	IEnumerator PlayAnim_Voice()
	{
		time = 0f;
		startTime = Time.time;
		audio.clip = resource.voice;
		audio.Stop();
		audio.Play();
		spriteRenderer.sprite = resource.blackSprite;
		whiteRenderer.sprite = null;
		// Holds the black sprite until timeConfig[0] seconds of the voice have passed.
		while(time<resource.timeConfig[0])
		{
			yield return null;
		}
		StartCoroutine("PlayAnim_Structure");
	}

	IEnumerator PlayAnim_Structure()
	{
		// With no structure groups, the back sprites play forward as a plain flipbook instead.
		if(resource.structureSpriteList == null || resource.structureSpriteList.Count==0)
		{
			for(int j=0;j<resource.backSpriteList.Count;j++)
			{
				spriteRenderer.sprite = resource.backSpriteList[j];
				yield return new WaitForSeconds(1f/framePerSec);
			}
		}else{
			for(int i=0;i<resource.structureSpriteList.Count;i++)
			{
				AssociateResource.Structure structure = resource.structureSpriteList[i];
				foreach(Sprite spr in structure.spriteList)
				{
					spriteRenderer.sprite = spr;
					yield return new WaitForSeconds(1f/framePerSec);
				}
				// After the first group this waits until timeConfig[0]+timeConfig[1] seconds. For
				// example, timeConfig {2,3,4} holds until 5 s after the first group and until 9 s
				// after the second, but only when a third entry exists. Groups from the third on
				// play without waiting.
				if(i == 0)
				{
					while(time<resource.timeConfig[0]+resource.timeConfig[1])
					{
						yield return null;
					}
				}else if(i == 1 && resource.timeConfig.Count>2)
				{
					while(time<resource.timeConfig[0]+resource.timeConfig[1]+resource.timeConfig[2])
					{
						yield return null;
					}
				}
			}
		}
		yield return new WaitForSeconds(2f);
		StartCoroutine("PlayAnim_ToColor");
	}

	IEnumerator PlayAnim_ToColor()
	{
		// The last back sprite sits on the white layer beneath the color sprite while the two
		// layers cross-fade over one second.
		whiteRenderer.sprite = resource.backSpriteList[resource.backSpriteList.Count-1];
		spriteRenderer.sprite = resource.colorSprite;
		TweenColor.Begin(spriteRenderer.gameObject, 1f, new UnityEngine.Color(1f,1f,1f,0f));
		TweenColor.Begin(whiteRenderer.gameObject, 1f, new UnityEngine.Color(1f,1f,1f,0f));
		TweenColor.Begin(spriteRenderer.gameObject, 1f, Color.white);
		yield return new WaitForSeconds(4f);
		StartCoroutine("PlayAnim_ToBlack");
	}

	IEnumerator PlayAnim_ToBlack()
	{
		// Reverses the cross-fade over one second: the white layer goes to opaque and the main
		// layer goes to transparent.
		TweenColor.Begin(whiteRenderer.gameObject, 1f, Color.white);
		TweenColor.Begin(spriteRenderer.gameObject, 1f, new UnityEngine.Color(1f,1f,1f,0f));
		yield return new WaitForSeconds(2f);
		StartCoroutine("PlayAnim_White");
	}

	IEnumerator PlayAnim_White()
	{
		whiteRenderer.sprite = resource.whiteSprite;
		spriteRenderer.sprite = resource.backSpriteList[resource.backSpriteList.Count-1];
		TweenColor.Begin(whiteRenderer.gameObject, 0f, Color.white);
		TweenColor.Begin(spriteRenderer.gameObject, 0f, Color.white);
		// Flashes red, yellow and red for half a second each, then hides the white layer. After a
		// 1.5 s pause the flash repeats, so this step takes 4.5 s in total.
		whiteRenderer.color = Color.red;
		yield return new WaitForSeconds(.5f);
		whiteRenderer.color = Color.yellow;
		yield return new WaitForSeconds(.5f);
		whiteRenderer.color = Color.red;
		yield return new WaitForSeconds(.5f);
		whiteRenderer.GetComponent<TweenColor>().enabled = false;
		TweenColor.Begin(whiteRenderer.gameObject, 0f, new UnityEngine.Color(1f,1f,1f,0f));
		yield return new WaitForSeconds(1.5f);

		TweenColor.Begin(whiteRenderer.gameObject, 0f, Color.white);
		TweenColor.Begin(spriteRenderer.gameObject, 0f, Color.white);
		whiteRenderer.color = Color.red;
		yield return new WaitForSeconds(.5f);
		whiteRenderer.color = Color.yellow;
		yield return new WaitForSeconds(.5f);
		whiteRenderer.color = Color.red;
		yield return new WaitForSeconds(.5f);
		whiteRenderer.GetComponent<TweenColor>().enabled = false;
		TweenColor.Begin(whiteRenderer.gameObject, 0f, new UnityEngine.Color(1f,1f,1f,0f));
		StartCoroutine("PlayAnim_Back");
	}

	IEnumerator PlayAnim_Back()
	{
		// Plays the back sprites in reverse order, from last to first.
		for(int i = resource.backSpriteList.Count-1;i>=0;i--)
		{
			spriteRenderer.sprite = resource.backSpriteList[i];
			yield return new WaitForSeconds(1f/framePerSec);
		}
		// After the reverse flipbook, waits for the voice clip to finish and then one more second
		// before showing the color sprite.
		while(audio.isPlaying)
		{
			yield return null;
		}
		yield return new WaitForSeconds(1f);
		spriteRenderer.sprite = resource.colorSprite;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// startTime starts at 0, so before the first PlayAnim this is simply the time since
		// startup.
		time = Time.time-startTime;
	}
}
