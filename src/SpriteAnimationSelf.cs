/*
 * Plays spriteList once on sprite2d at framePerSecond and then rests on the frame at stopAt.
 * PlayFrames stops an earlier run and starts a coroutine that shows each sprite, then yields
 * frames until one interval passes on scaled or unscaled time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteAnimationSelf : MonoBehaviour
{

    public List<Sprite> spriteList;
    public SpriteRenderer sprite2d;
    public bool isLoop;
    public float framePerSecond = 5;
    public int stopAt;
    public bool ignoreTimeScale;

    public List<Sprite> SpriteList
    {
        get {
            return spriteList;
        }
        set
        {
            spriteList = value;
            // An empty list clears the renderer, since ShowAt(0) would index past the end.
            if (spriteList.Count > 0)
            {
                ShowAt(0);
            }
            else
            {
                sprite2d.sprite = null;
            }

        }
    }

    void StopAll()
    {
        StopCoroutine("PlayFramesCoroutine");
    }

    public void PlayFrames()
    {
        StopAll();
        


        StartCoroutine("PlayFramesCoroutine");

    }
    public void ShowAt(int index)
    {
        sprite2d.sprite = spriteList[index];
    }

    IEnumerator PlayFramesCoroutine()
    {
        float time = ignoreTimeScale ? RealTime.time : Time.time;
        float nextTime = 0;
        foreach (Sprite sprite in spriteList)
        {

            if (nextTime <= time)
            {
                // nextTime starts at 0, so the first sprite shows at once; at 5 frames per second
                // each sprite then stays 0.2 seconds, and a rate of 0 gives an infinite wait.
                nextTime = time + Mathf.Abs(1 / framePerSecond);

                sprite2d.sprite = sprite;
            }

            while (nextTime > time)
            {
                time = ignoreTimeScale ? RealTime.time : Time.time;
                yield return null;
            }
        }

        sprite2d.sprite = spriteList[stopAt];
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
