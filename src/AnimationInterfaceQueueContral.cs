/*
 * Collects AnimationInterface components into a list sorted by their sort value. It can start all
 * of them, only the first, or those whose flag matches. In Start, the inspector list is used as
 * given; when it is empty, it is filled from this object and its children, and then it is sorted.
 * Every public play call goes through the private Play overloads. These clear the animation's
 * finish callback, optionally set a new one, then call PlayAnim, so a callback from an earlier
 * play never carries over.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationInterfaceQueueContral : MonoBehaviour {

    public List<AnimationInterface> animationQueue;

    // Use this for initialization
    void Start()
    {
        // GetComponentsInChildren without arguments includes this object itself but only active
        // objects, so inactive children are left out of an auto-built queue.
        if (animationQueue == null || animationQueue.Count == 0)
        {
            animationQueue = new List<AnimationInterface>();
            AnimationInterface[] anims = GetComponentsInChildren<AnimationInterface>();
            foreach (AnimationInterface anim in anims)
            {
                animationQueue.Add(anim);
            }
        }
        // After sorting, index 0 holds the lowest sort value, which is what PlayAnim relies on.
        animationQueue = sortObjects(animationQueue);
    }

    //冒泡排序
    List<AnimationInterface> sortObjects(List<AnimationInterface> objects)
    {
        // Bubble sort, ascending by sort. Each pass moves the largest remaining value to the end,
        // and the strict > keeps equal values in their original order. For example, sorts 2,0,1
        // become 0,2,1 at j=0 and then 0,1,2 at j=1.
        for (int i = 0 ; i < objects.Count ; i++)
        {
            for (int j = 0 ; j < objects.Count - i - 1 ; j++)
            {
                if (objects[j].sort.CompareTo(objects[j+1].sort) > 0)
                {
                    AnimationInterface temp = objects[j];
                    objects[j] = objects[j + 1];
                    objects[j + 1] = temp;
                }
            }
        }
        return objects;
    }

    /// <summary>
    /// 播放全部动画
    /// </summary>
    public void PlayAllAnim()
    {
        if (animationQueue != null && animationQueue.Count > 0)
        {
            // All animations start in the same frame, in list order. Each one's own callback is
            // read as an argument before Play clears it, so it is restored whenever its target is
            // set and its method is not empty.
            foreach (AnimationInterface anim in animationQueue)
            {
                Play(anim, anim.finishCallTarget, anim.finishCallMethod);
            }
        }
    }

	/// <summary>
	/// 播放动画序列中的第一个动画
	/// </summary>
	public void PlayAnim()
	{
		if(animationQueue != null && animationQueue.Count > 0)
		{
			// Only the first animation plays, and it runs without a callback.
			Play(animationQueue[0]);
		}
	}

    public void PlayAnim(GameObject finishCallTarget, string finishCallMethod)
    {
        if (animationQueue != null && animationQueue.Count > 0)
        {
            Play(animationQueue[0], finishCallTarget, finishCallMethod);
        }
    }

    /// <summary>
    /// 播放单个动画
    /// </summary>
    void Play(AnimationInterface anim)
    {
        anim.finishCallTarget = null;
        anim.finishCallMethod = string.Empty;
        anim.PlayAnim();
    }

    void Play(AnimationInterface anim, GameObject finishCallTarget, string finishCallMethod)
    {
        anim.finishCallTarget = null;
        anim.finishCallMethod = string.Empty;
        // The new callback is installed only when both parts are usable; otherwise the animation
        // is left with no callback.
        if (finishCallTarget != null && finishCallMethod != string.Empty)
        {
            anim.finishCallTarget = finishCallTarget;
            anim.finishCallMethod = finishCallMethod;
        }
        anim.PlayAnim();
    }

    void Play(AnimationInterface anim, float time)
    {
        // The time overloads write animationTime onto the component itself, so later plays keep
        // the new duration.
        anim.animationTime = time;
        Play(anim);
    }

    void Play(AnimationInterface anim, float time, GameObject finishCallTarget, string finishCallMethod)
    {
        anim.animationTime = time;
        Play(anim, finishCallTarget, finishCallMethod);
    }

    public void PlayAnimByFlag(string flag, float time)
    {
        // Every entry with a matching flag plays, not just the first, and entries with a null flag
        // are skipped.
        foreach (AnimationInterface anim in animationQueue)
        {
            if (anim.flag != null && anim.flag.Equals(flag))
            {
                Play(anim, time);
            }
        }
    }

    public void PlayAnimByFlag(string flag, float time, GameObject finishCallTarget, string finishCallMethod)
    {
        foreach (AnimationInterface anim in animationQueue)
        {
            if (anim.flag != null && anim.flag.Equals(flag))
            {
                Play(anim, time, finishCallTarget, finishCallMethod);
            }
        }
    }

    public void PlayAnimByFlag(string flag)
    {
        foreach (AnimationInterface anim in animationQueue)
        {
            if (anim.flag != null && anim.flag.Equals(flag))
            {
                Play(anim);
            }
        }
    }

    public void PlayAnimByFlag(string flag, GameObject finishCallTarget, string finishCallMethod)
    {
        foreach (AnimationInterface anim in animationQueue)
        {
            if (anim.flag != null && anim.flag.Equals(flag))
            {
                Play(anim, finishCallTarget, finishCallMethod);
            }
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
