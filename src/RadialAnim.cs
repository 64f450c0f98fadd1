using UnityEngine;

/// <summary>
/// Fills a radial sprite from empty to full.
/// </summary>
public class RadialAnim : MonoBehaviour {
	public UISprite sprite;
	public float speed = 0.01f;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// The fill restarts at zero each time the object is enabled.
	/// </summary>
	void OnEnable(){
		sprite = GetComponent<UISprite>();
		sprite.fillAmount = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Fill grows by speed per second. At 0.01 it takes about 100 seconds to fill.
		if(sprite != null && sprite.fillAmount < 1f){
			sprite.fillAmount += Time.deltaTime * speed;
		}
	}
}
