/*
 * Plays a staged reveal of up to three stars. Show starts a coroutine that takes each assigned
 * star object in order, lays a white copy over it, fades the copy in with a sound, and waits for
 * that fade before going on to the next star. A second after the last star, a finishing sound
 * plays.
 */
using UnityEngine;
using System.Collections;

public class AddStars : MonoBehaviour {

    public AudioClip starSound;
    public AudioClip finishSound;

    public GameObject star1;
    public GameObject star2;
    public GameObject star3;

    public void Show()
    {
        StartCoroutine(AddStarCount(3));
    }

    IEnumerator AddStarCount(int count)
    {
        for (int i = 1; i <= count; i++)
        {
            GameObject go = null;
            if (i == 1)
            {
                go = star1;
            }
            else if(i == 2)
            {
                go = star2;
            }
            else if(i == 3)
            {
                go = star3;
            }
            // A star left unassigned is skipped with no sound and no wait.
            if (go != null)
            {
                GameObject star = (GameObject)Instantiate(go);
                star.transform.parent = go.transform;
                star.transform.localScale = Vector3.one;
                star.transform.localPosition = Vector3.zero;
                // The copy's depth is one above the original's so it draws over it.
                star.GetComponent<UISprite>().depth = go.GetComponent<UISprite>().depth + 1;
                star.GetComponent<UISprite>().color = Color.white;
                star.GetComponent<FadeInAnimation>().PlayAnim();
                NGUITools.PlaySound(starSound);
                yield return new WaitForSeconds(star.GetComponent<FadeInAnimation>().animTime);
            }
        }
        yield return new WaitForSeconds(1f);
        NGUITools.PlaySound(finishSound);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
