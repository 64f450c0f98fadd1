/*
 * Acts as a button for one character, showing its source text and pinyin. SendSelf passes the
 * character by name to loadFinishTarget and records a study count. OnCheck starts or stops the
 * colour tween and scales the button to 1.3 or back to 1. GrowUpAni squashes the background and
 * labels, CheckAni1 tweens them to (0.8, 1.1), and its finish callback CheckAni2 settles them to
 * full size in 0.1 s.
 */
using UnityEngine;

public class ReadCharacterButtonContral : MonoBehaviour
{
	public UILabel zi;
	public UILabel pinyin;

	public GameObject background;
	public GameObject loadFinishTarget;
	public string loadFinishFunction;

	public	TweenColor tweenColor;

	private Character character;

	public Character Character{
		get{
			return character;
		}
		set{
			character = value;
			zi.text=character.Source;
			pinyin.text=character.Spell;
		}
	}

	public void SendSelf(){
		// DontRequireReceiver means a target without that method is silently skipped.
		loadFinishTarget.SendMessage(loadFinishFunction,character,SendMessageOptions.DontRequireReceiver);

		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();


		statisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount,character,0);
	}
	public void OnCheck(bool isOnCheck){
		if(isOnCheck){
			tweenColor.enabled = true;
			CheckAni();
		}else{
			tweenColor.enabled=false;
			Reset();
		}
	}

	void Reset(){
		// Disables any scale tweens left over from GrowUpAni so they do not override the reset
		// scales below.
		if(background.GetComponent<TweenScale>()!=null){
			background.GetComponent<TweenScale>().enabled = false;
		}
		if(zi.gameObject.GetComponent<TweenScale>()!=null){
			zi.gameObject.GetComponent<TweenScale>().enabled = false;
		}
		
		if(pinyin.gameObject.GetComponent<TweenScale>()!=null){
			pinyin.gameObject.GetComponent<TweenScale>().enabled = false;
		}
		background.GetComponent<UISprite>().color = new Color(255,255,255,255);
		background.transform.localScale=Vector3.one;
		zi.gameObject.transform.localScale = Vector3.one;
		pinyin.gameObject.transform.localScale=Vector3.one;
		
		// Tweens the whole button back from the 1.3 scale that CheckAni applies.
		TweenScale.Begin(gameObject,0.3f,Vector3.one);
	}

	void CheckAni(){
		TweenScale.Begin(gameObject,0.3f,new Vector3(1.3f,1.3f,1f));
	}

	void CheckAni1(){
		TweenScale ts = TweenScale.Begin(background,0.3f,new Vector3(0.8f,1.1f,1f));
		TweenScale.Begin(zi.gameObject,0.3f,new Vector3(0.8f,1.1f,1f));
		TweenScale.Begin(pinyin.gameObject,0.3f,new Vector3(0.8f,1.1f,1f));
		// Only the background tween chains to CheckAni2; all three tweens share the 0.3 s
		// duration, so they end together.
		ts.callWhenFinished = "CheckAni2";
		ts.eventReceiver=this.gameObject;
	}
	
	void CheckAni2(){
		TweenScale.Begin(background,0.1f,Vector3.one);
		TweenScale.Begin(zi.gameObject,0.1f,Vector3.one);
		TweenScale.Begin(pinyin.gameObject,0.1f,Vector3.one);
	}
	public void GrowUpAni(){
		background.transform.localScale = new Vector3(0.5f,0,1);
		zi.gameObject.transform.localScale = new Vector3(0.5f,0,1);
		pinyin.gameObject.transform.localScale = new Vector3(0.5f,0,1);
		CheckAni1();
	}




	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
