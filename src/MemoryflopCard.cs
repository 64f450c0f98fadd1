/*
 * Models one flip card. It keeps its face sprite, turns to its back and back to its face with a
 * `TweenRotation` about Y, and switches its collider so it can be clicked only at set moments.
 * When it finishes turning face up, it sends itself to `eventTarget`.
 */
using UnityEngine;

public class MemoryflopCard : MonoBehaviour {
	public SpriteRenderer cardSpriteRender;
	public Sprite cardSprite;
	public bool isFront = true;
	public bool isRight;
	public GameObject eventTarget;
	public string eventMethod;
	
	/// <summary>
	/// Setting true turns the collider off and plays the vanish scale tween; setting false turns
	/// the collider back on.
	/// </summary>
	public bool IsRight{
		get{
			return this.isRight;
		}
		set{
			this.isRight = value;
			if(value){
				GetComponent<BoxCollider>().enabled = false;
				Disappear();
			} else {
				GetComponent<BoxCollider>().enabled = true;
			}
		}
	}	
	
	public void ChangeCardSprite(Sprite sprite){
		cardSpriteRender.sprite = sprite;
		cardSprite = sprite;
		// The collider stays off until the first turn to the back finishes in `FlowOverFinish`.
		GetComponent<BoxCollider>().enabled = false;
	}
	
	public void FlowOver(){
		// `isFront` is cleared at the start of the turn, while the collider is only enabled when
		// the turn ends.
		isFront = false;
		GetComponent<TweenRotation>().from = Vector3.zero;
		GetComponent<TweenRotation>().to = new Vector3(0f, -180f, 0f);
		// Resetting before `PlayForward` makes each turn run from its new start angle.
		GetComponent<TweenRotation>().ResetToBeginning();
		GetComponent<TweenRotation>().eventReceiver = this.gameObject;
		GetComponent<TweenRotation>().callWhenFinished = "FlowOverFinish";
		GetComponent<TweenRotation>().PlayForward();
	}
	
	private void FlowOverFinish(){
		GetComponent<BoxCollider>().enabled = true;
	}
	
	public void FlowBack(){
		GetComponent<TweenRotation>().from = new Vector3(0f, -180f, 0f);
		GetComponent<TweenRotation>().to = Vector3.zero;
		GetComponent<TweenRotation>().ResetToBeginning();
		GetComponent<TweenRotation>().eventReceiver = this.gameObject;
		GetComponent<TweenRotation>().callWhenFinished = "FlowBackFinish";
		GetComponent<TweenRotation>().PlayForward();
	}
	
	public void Disappear(){
		// Resetting lets the scale tween play from the start again each time.
		this.GetComponent<TweenScale>().ResetToBeginning();
		this.GetComponent<TweenScale>().PlayForward();
	}
	
	private void FlowBackFinish(){
		// `isFront` is set only once the turn finishes, and the card object is passed to
		// `eventMethod`; `DontRequireReceiver` avoids an error if no such method exists.
		isFront = true;
		if(eventTarget != null){
			eventTarget.SendMessage(eventMethod, this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
