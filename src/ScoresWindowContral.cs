/*
 * Shows the end of game star window. On enable it resets the number label and scales the window in
 * from zero while the background fades in. When that scale tween ends, `ShowScores` counts the
 * label up to `num` and reveals up to three star overlays, one per second, according to `num`
 * against `fullNum`. `Continue` sends `method` to `target`, then scales the window out and
 * destroys it when that tween ends.
 */
using UnityEngine;
using System.Collections;

public class ScoresWindowContral : MonoBehaviour {
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public int num;
	public float fullNum;
	public UILabel starsNum;
	public GameObject target;
	public string method;
	public GameObject window;
	public GameObject background;
	public AudioClip starSound;
	
	private int nowScore = 0;
	private float time;
	private int step = 0;
	private float aniTime;
	void OnEnable(){
		starsNum.text = "0";
		nowScore = 0;
		Show();
	}

	public void Continue(){
		if(target != null){
			target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
		Close ();
	}
	
	void Show(){
		window.transform.localScale = Vector3.zero;
		TweenScale ts = TweenScale.Begin(window, 0.2f, Vector3.one);
		// Background alpha is set to 0 at once, then faded to 1 over 0.2 seconds.
		TweenAlpha.Begin(background, 0f, 0f);
		TweenAlpha.Begin(background, 0.2f, 1f);
		// The score count and stars start only after the window has finished growing.
		ts.callWhenFinished = "ShowScores";
		ts.eventReceiver = this.gameObject;
	}
	
	void ShowScores(){
		// For example, with `fullNum` 10: `num` 1–6 gives one star, 7–9 gives two, 10 or more
		// gives three, and 0 gives none.
		int star2Num = Mathf.CeilToInt(fullNum * 2/3);
		int star3Num = Mathf.CeilToInt(fullNum);
		int count = 0;
		if(num >0 && num < star2Num){
			count = 1;
		} else if(num >= star2Num && num < star3Num){
			count = 2; 
		} else if(num >= star3Num){
			count = 3;
		}
		StartCoroutine(AddScoreTo(num));
		StartCoroutine(AddStarCount(count));
	}
	
	IEnumerator AddScoreTo(int count){
		nowScore = int.Parse(starsNum.text);
		time = starsNum.GetComponent<TweenScale>().duration;
		step = 1;	
		aniTime = time / float.Parse(count.ToString());
		starsNum.GetComponent<TweenScale>().ResetToBeginning();
		starsNum.GetComponent<TweenScale>().PlayForward();
		// `SetTimeAndStep` replaces the tick time and step so a large count does not need ticks
		// shorter than 10 ms.
		SetTimeAndStep(count);
		while(int.Parse(starsNum.text) < nowScore + count){
			starsNum.text = (int.Parse(starsNum.text) + step).ToString();
			yield return new WaitForSeconds(aniTime);
		}
		if(int.Parse(starsNum.text) > nowScore + count){
			starsNum.text = (nowScore + count).ToString();
		} 
		nowScore = int.Parse(starsNum.text);
		yield break;
	}
	
	private void SetTimeAndStep(int count){
		// The step grows until each tick lasts at least 0.01 s. For example, with a 0.5 s duration
		// and a count of 200, the step grows to 4 and the tick becomes 0.01 s.
		if(time * step / count < 0.01f)
		{
			step ++;
			SetTimeAndStep(count);
		} else {
			aniTime = time * step / count;
		}
	}
	
	IEnumerator AddStarCount(int count){
		for(int i = 1; i <= count; i++){
			GameObject go = null;
			if(i == 1){
				go = star1;
			} else if(i == 2){
				go = star2;
			} else if(i == 3){
				go = star3;
			}
			if(go != null){
				yield return new WaitForSeconds(1f);
				// The clone is a child of the placeholder star, drawn one depth above it in white,
				// and faded in over the placeholder.
				GameObject star = (GameObject)Instantiate(go);
				star.transform.parent = go.transform;
				star.transform.localScale = Vector3.one;
				star.transform.localPosition = Vector3.zero;
				star.GetComponent<UISprite>().depth = go.GetComponent<UISprite>().depth + 1;
				star.GetComponent<UISprite>().color = Color.white;
				star.GetComponent<FadeInAnimation>().PlayAnim();
				NGUITools.PlaySound(starSound, 0.5f);
				// The next star waits both the one second pause and this star's fade time.
				yield return new WaitForSeconds(star.GetComponent<FadeInAnimation>().animTime);
			}
		}
		
	}
	
	public void Close(){
		TweenScale ts = TweenScale.Begin(window, 0.2f, Vector3.zero);
		TweenAlpha.Begin(background, 0.2f, 0f);
		// The window is destroyed only after it has shrunk to zero.
		ts.callWhenFinished = "DestroySelf";
		ts.eventReceiver = this.gameObject;
	}
	
	void DestroySelf(){
		Destroy(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
