using UnityEngine;
/// <summary>
/// A stroke point that BinaryFormatter can store, as Vector2 cannot be serialized.
/// </summary>
[System.Serializable]
public class Vector2Serializable
{
    private float x;
    private float y;

    public Vector2Serializable(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public float X
    {
        get { return x; }
        set { x = value; }
    }

    public float Y
    {
        get { return y; }
        set { y = value; }
    }
}
