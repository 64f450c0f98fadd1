/*
 * Draws a syllable label with a tone-mark sprite that fills in over time. Setting Pinyin sets the
 * text and the tone index. Update notices text changes and re-lays out the guide lines and places
 * the mark over the character at shengDiaoIndex. PlayShengdiao animates the mark's fill from 0 to
 * 1.
 */
using UnityEngine;
using System.Collections;

public class ShengDiaoLabel : MonoBehaviour {

    public UISprite[] lines;

    public UILabel label;

    public UI2DSprite shengDiaoSprite;

    public string mString;

    public Pinyin pinyin;

    public int shengDiaoIndex = 1;

    public float speed = 2;

    public Pinyin Pinyin{
		get {return pinyin;}
		set{
			pinyin = value;
			label.text = pinyin.Text;
			// ToneIndex must be an integer string, or int.Parse throws.
			shengDiaoIndex = int.Parse(pinyin.ToneIndex);
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		Reset ();
	}

	public void Reset(){
		shengDiaoSprite.fillAmount = 0;
	}
	
	public void PlayShengdiao(){
		shengDiaoSprite.fillAmount = 0;
		StopCoroutine ("PlayShengdiaoCoroutine");
		StartCoroutine ("PlayShengdiaoCoroutine");
	}

	public IEnumerator PlayShengdiaoCoroutine(){
		shengDiaoSprite.fillAmount = 0;
		// At speed 2 the mark fills in about 0.5 s.
		while (shengDiaoSprite.fillAmount < 1) {
			shengDiaoSprite.fillAmount += Time.deltaTime * speed;
			yield return null;
				}
	}

    private void Resize()
    {
        // Uses lines[2], [0], [1] and [3], so a non-empty array needs at least four entries, and
        // lines[2] is never moved. Example with height 100: lines[0] at 98 to 102, lines[1] at 48
        // to 52, lines[3] at -52 to -48.
        int length = Mathf.CeilToInt(label.printedSize.y);
        if (lines != null && lines.Length > 0)
        {
            UISprite line1 = lines[2];
            UISprite line2 = lines[0];
            UISprite line3 = lines[1];
            UISprite line4 = lines[3];
            line2.bottomAnchor.absolute = ((length / 2) * 2 - 2);
            line2.topAnchor.absolute = ((length / 2) * 2 + 2);
            line3.bottomAnchor.absolute = (length / 2 - 2);
            line3.topAnchor.absolute = (length / 2 + 2);
            line4.bottomAnchor.absolute = (-length / 2 - 2);
            line4.topAnchor.absolute = (-length / 2 + 2);
        }
        // Scales the mark by printed height over 150 and assumes characters of equal width.
        // Example: width 300 and 3 characters give charWidth 100 and lineX -100, so index 1 places
        // the mark at x 0. The mark sits around three quarters of the height.
        float scale = label.printedSize.y / 150;
        int n = mString.Length;
        float charWidth = label.printedSize.x / n;
        float lineX = -label.printedSize.x / 2 + charWidth / 2;
        float markX = lineX + charWidth * shengDiaoIndex;
        int calHeight = Mathf.CeilToInt(shengDiaoSprite.sprite2D.rect.size.y * scale / 2);
        int realHeight = Mathf.CeilToInt(shengDiaoSprite.sprite2D.rect.size.y / 2);
        shengDiaoSprite.transform.localScale = new Vector3(scale, scale);
        if (n != 0)
        {
            shengDiaoSprite.transform.localPosition = new Vector3(markX, shengDiaoSprite.transform.localPosition.y, 0);
        }
        shengDiaoSprite.bottomAnchor.absolute = (length * 3 / 4 - calHeight + realHeight);
        shengDiaoSprite.topAnchor.absolute = (length * 3 / 4 + calHeight + realHeight);

    }



	// Update is called once per frame
	void Update () {
        // Compares the text every frame and lays out only when it changes.
        if (!label.text.Equals(mString))
        {
            mString = label.text;
            Resize();
        }
	}
}
