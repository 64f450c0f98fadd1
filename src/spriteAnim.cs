/*
 * Each time the object is enabled, starts the animation on animTarget, or on this object if none
 * is set. It sends PlayAnim when the target has an AnimationBase. It then rewinds every NGUI
 * tweener under the target, including inactive ones, and plays only the first active one, or all
 * of them when playAll is set. AnimFinish relays to target by method name.
 */
using UnityEngine;

public class spriteAnim : situationAnimBase {

    public bool playAll;

    public GameObject animTarget;

    public GameObject target;

    public string method;

    // Use this for initialization
    void OnEnable()
    {
        if (animTarget == null)
        {
            animTarget = this.gameObject;
        }
        if (animTarget.GetComponent<AnimationBase>() != null)
        {
            // SendMessage reaches every script on that GameObject that has a PlayAnim method, not
            // only the AnimationBase.
            animTarget.GetComponent<AnimationBase>().SendMessage("PlayAnim", SendMessageOptions.DontRequireReceiver);
        }
        UITweener[] tweenList = animTarget.GetComponentsInChildren<UITweener>(true);
        if (tweenList != null && tweenList.Length > 0)
        {
            if (animTarget.GetComponentInChildren<UITweener>() != null)
            {
                foreach (UITweener tween in tweenList)
                {
                    // Every tweener is rewound and disabled first, so tweeners that are not chosen
                    // stay at their start.
                    tween.ResetToBeginning();
                    tween.enabled = false;
                }
                if (animTarget.GetComponentInChildren<UITweener>() != null)
                {
                    if (!playAll)
                    {
                        // Without includeInactive, GetComponentInChildren returns the first active
                        // tweener, checking animTarget itself first.
                        animTarget.GetComponentInChildren<UITweener>().PlayForward();
                    }
                    else
                    {
                        foreach (UITweener tween in tweenList)
                        {
                            tween.ResetToBeginning();
                            tween.PlayForward();
                        }
                    }
                }
            }
        }
    }

    public void AnimFinish()
    {
        target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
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
