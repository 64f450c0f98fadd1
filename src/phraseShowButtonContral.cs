/*
 * Makes a toggle between phrase and character modes. ChangeContent sends the current isPhrase
 * value to the target's method before flipping it, so the receiver gets the state from before the
 * click. The label stays paired with the state: true shows "词" and false shows "字". The IsPhrase
 * setter changes the state and label without sending anything.
 */
using UnityEngine;

public class phraseShowButtonContral : MonoBehaviour
{
    public UILabel text;
    public GameObject target;
    public string method;

    public bool isPhrase=true;

    public bool IsPhrase
    {
        get{return isPhrase;}
        set
        {
            isPhrase=value;
            if(isPhrase)
            {
                text.text="词";
            }
            else
            {
                text.text="字";
            }
        }
    }

    public void ChangeContent()
    {
        target.SendMessage(method,isPhrase,SendMessageOptions.DontRequireReceiver);
        if(isPhrase)
        {
            text.text="字";
            isPhrase=false;    
        }
        else
        {
            text.text="词";
            isPhrase=true;
        }
    }

    void Start ()
    {
	
	}
	
	void Update ()
    {	
	}
}
