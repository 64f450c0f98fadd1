/*
 * Plays a firework as one chain: a vertical fill reveals the rising trail, the burst sprites grow,
 * then a spark fades in, drifts down and fades out. PlayAnim resets every sprite and starts the
 * Rise coroutine. After that, each stage starts the next through NGUI tween finish callbacks, from
 * Rise to Spark to Fall. explodeSprite2 is optional and is checked for null at each use, while the
 * other three sprites must be assigned.
 */
using UnityEngine;
using System.Collections;

public class FireworkAnimation : AnimationBase {
	public UISprite riseSprite;
	public UISprite explodeSprite;
	public UISprite explodeSprite2;
	public UISprite sparkSprite;
	//烟花上升的速度
	public float riseSpeed = 1f;
	//上升完毕后等待多久烟花弥漫
	public float riseWaitTime = 0.2f;
	//弥漫时间
	public float explodeTime1 = 1f,explodeTime2 =1f;
	//绽放时间
	public float sparkTime = 2f;
	public Vector3 sparkSpritePosition;

	void Start () {
		// Read before Reset, because Reset moves the spark back to this spot; any value set for
		// this field in the inspector is overwritten here.
		sparkSpritePosition = sparkSprite.transform.localPosition;
		Reset();
	}

	void OnEnable(){
	}

	/// <summary>
	/// Turns off tweens left from an earlier play, so a stale tween cannot keep writing alpha,
	/// scale or position over the values set below.
	/// </summary>
	void Reset(){
		if(riseSprite.gameObject.GetComponent<TweenAlpha>()!=null){
			riseSprite.gameObject.GetComponent<TweenAlpha>().enabled = false;
		}
		if(explodeSprite.gameObject.GetComponent<TweenAlpha>()!=null){
			explodeSprite.gameObject.GetComponent<TweenAlpha>().enabled = false;
		}
		if(explodeSprite2!=null && explodeSprite2.gameObject.GetComponent<TweenAlpha>()!=null){
			explodeSprite2.gameObject.GetComponent<TweenAlpha>().enabled = false;
		}
		if(sparkSprite.gameObject.GetComponent<TweenAlpha>()!=null){
			sparkSprite.gameObject.GetComponent<TweenAlpha>().enabled = false;
		}
		
		if(riseSprite.gameObject.GetComponent<TweenScale>()!=null){
			riseSprite.gameObject.GetComponent<TweenScale>().enabled = false;
		}
		if(explodeSprite.gameObject.GetComponent<TweenScale>()!=null){
			explodeSprite.gameObject.GetComponent<TweenScale>().enabled = false;
		}
		if(explodeSprite2!=null && explodeSprite2.gameObject.GetComponent<TweenScale>()!=null){
			explodeSprite2.gameObject.GetComponent<TweenScale>().enabled = false;
		}
		if(sparkSprite.gameObject.GetComponent<TweenScale>()!=null){
			sparkSprite.gameObject.GetComponent<TweenScale>().enabled = false;
		}
			
		if(riseSprite.gameObject.GetComponent<TweenPosition>()!=null){
			riseSprite.gameObject.GetComponent<TweenPosition>().enabled = false;
		}
		if(explodeSprite.gameObject.GetComponent<TweenPosition>()!=null){
			explodeSprite.gameObject.GetComponent<TweenPosition>().enabled = false;
		}
		if(explodeSprite2!=null && explodeSprite2.gameObject.GetComponent<TweenPosition>()!=null){
			explodeSprite2.gameObject.GetComponent<TweenPosition>().enabled = false;
		}
		if(sparkSprite.gameObject.GetComponent<TweenPosition>()!=null){
			sparkSprite.gameObject.GetComponent<TweenPosition>().enabled = false;
		}
		riseSprite.type = UIBasicSprite.Type.Filled;
		riseSprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
		riseSprite.fillAmount = 0;
		
		explodeSprite.transform.localScale = Vector3.zero;
		sparkSprite.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		
		if(explodeSprite2!=null){
			explodeSprite2.transform.localScale= Vector3.zero;
		}
		
		sparkSprite.transform.localPosition = sparkSpritePosition;
		
		riseSprite.alpha = 1;
		explodeSprite.alpha = 1;
		if(explodeSprite2!=null){
			explodeSprite2.alpha = 1;	
		}
		sparkSprite.alpha = 0;
	}

	public void PlayAnim(){
		Reset();
		// Stops an unfinished Rise, so a replay starts from an empty trail instead of two loops
		// filling it together.
		StopAllCoroutines();
		StartCoroutine("Rise");
	}

	private IEnumerator Rise(){
		// The fill grows by deltaTime*riseSpeed each frame, so riseSpeed 1 takes about one second
		// and 2 about half a second; riseSpeed must be positive or the loop never ends.
		while(riseSprite.fillAmount<1){
			riseSprite.fillAmount+=Time.deltaTime*riseSpeed;
			yield return null;
		}
		yield return new WaitForSeconds(riseWaitTime);
		TweenScale ts = TweenScale.Begin(explodeSprite.gameObject,explodeTime1,Vector3.one);
		if(explodeSprite2!=null){
			TweenScale.Begin(explodeSprite2.gameObject,explodeTime2,Vector3.one);
		}
		TweenAlpha.Begin(riseSprite.gameObject,explodeTime1,0);
		// Spark is chained only to explodeSprite's tween, so if explodeTime2 is longer than
		// explodeTime1 the second burst is still growing when the spark starts.
		ts.callWhenFinished = "Spark";
		ts.eventReceiver = gameObject;
	}

	private void Spark(){
		TweenScale.Begin(sparkSprite.gameObject,sparkTime/2,Vector3.one);
		TweenAlpha ta = TweenAlpha.Begin(sparkSprite.gameObject,sparkTime/2,1);
		// With sparkTime 2, the spark grows and fades in over 1 s while drifting 30 units down
		// over 2 s; Fall then fades it out over the second 1 s, so the fade and the drift end
		// together.
		TweenPosition.Begin(sparkSprite.gameObject,sparkTime,new Vector3(sparkSpritePosition.x,sparkSpritePosition.y-30,sparkSpritePosition.z));
		TweenAlpha.Begin(explodeSprite.gameObject,sparkTime/2,0);
		if(explodeSprite2!=null){
			TweenAlpha.Begin(explodeSprite2.gameObject,sparkTime/2,0);
		}
		TweenScale.Begin(explodeSprite.gameObject,sparkTime,new Vector3(1.5f,1.5f,1.5f));
		if(explodeSprite2!=null){
			TweenScale.Begin(explodeSprite2.gameObject,sparkTime,new Vector3(1.5f,1.5f,1.5f));
		}
		ta.callWhenFinished = "Fall";
		ta.eventReceiver = gameObject;
	}

	private void Fall(){
		TweenAlpha.Begin(sparkSprite.gameObject,sparkTime/2,0);

	}
	// Update is called once per frame
	void Update () {
		
	}
}
