using UnityEngine;

public class ColliderResponse : MonoBehaviour
{
    public float rotationSpeed = 50;

    void OnCollisionEnter2D(Collision2D collision2D)
    {
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
