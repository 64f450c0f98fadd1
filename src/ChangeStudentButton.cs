/*
 * Opens the login window to switch students, setting the nearest ParentContral above this button
 * as the object whose Close method the login window calls back.
 */
using UnityEngine;

public class ChangeStudentButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void ChangeStudent()
	{
		StudentInfoManager studentInfoManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		GameObject loginObject= studentInfoManager.ShowLoginWindow();
		loginObject.GetComponent<LoginWindowContral>().target=this.gameObject.GetComponentInParent<ParentContral>().gameObject;
		loginObject.GetComponent<LoginWindowContral>().callbackMethod="Close";
	}

	public void LogoutStudent()
	{
	}

	// Update is called once per frame
	void Update () {
	
	}
}
