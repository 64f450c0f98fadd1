/*
 * Shows or hides every listed ClickItem together through the IsShow property.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClickObjects : MonoBehaviour {

	public List<ClickItem> clickItems;

	public bool isShow = true;

	public bool IsShow
	{
		// Only the setter changes alpha; writing isShow directly leaves the items as they are.
		set{
			isShow = value;

			if(isShow)
			{
				foreach(ClickItem item in clickItems)
				{
					item.Show();
				}
			}
			else 
			{
				foreach(ClickItem item in clickItems)
				{
					item.Hide();
				}
			}
		}
		get{
			return isShow;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
