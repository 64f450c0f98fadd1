using UnityEngine;

/// <summary>
/// Carries no behaviour; it only marks a product-show object.
/// </summary>
public class ProductShowPrefab : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
