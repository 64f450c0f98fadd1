using UnityEngine;

/// <summary>
/// Only holds an audio clip reference set on this object.
/// </summary>
public class ClipContent : MonoBehaviour
{
	public AudioClip clip;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
