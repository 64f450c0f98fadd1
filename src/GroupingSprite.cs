/*
 * Serializable pairing of a sprite with the type it belongs to.
 */
using UnityEngine;

[System.Serializable]
public class GroupingSprite {

    public string type;
    public Sprite sprite;

}
