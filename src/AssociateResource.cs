/*
 * Inspector-filled container of sprite lists, single sprites, a voice clip and timing values; it
 * has no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssociateResource : MonoBehaviour {

    /// <summary>
    /// Serializable, so each nested sprite list appears and is saved in the inspector as one
    /// element of structureSpriteList.
    /// </summary>
    [System.Serializable]
    public class Structure
    {
        public List<Sprite> spriteList;
    }

    public List<Structure> structureSpriteList;

    public List<Sprite> backSpriteList;

    public Sprite blackSprite;

    public Sprite whiteSprite;

    public Sprite colorSprite;

    public AudioClip voice;

    public List<float> timeConfig;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
