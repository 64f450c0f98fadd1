/*
 * Copies the old login log rows, newest first, into DBManager once, recording completion in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class OldDbManager : MonoBehaviour {
	private SimpleSQLManager sqlManager;

	public DBManager dbManager;

	void Start () {
	
	}
	
	public void MoveOldData()
	{
		sqlManager = this.gameObject.GetComponent<SimpleSQLManager>();
		int hashMoveOldData = PlayerPrefs.GetInt("HashMoveOldData");
		// GetInt returns 0 for a missing key, so the copy runs until the flag is 1.
		if(hashMoveOldData != 1)
		{
		try
		{
			string query = "select * from Loginlog order by LoginTime desc";
			List<Loginlog> list = null;
			list = sqlManager.Query<Loginlog> (query);
			
			foreach(Loginlog loginlog in list)
			{
				dbManager.InsertLoginLogByLog(loginlog);
			}
			PlayerPrefs.SetInt("HashMoveOldData",1);
		}
		catch(System.Exception)
		{
				// The flag is set on failure too, so a failed copy is not retried, and rows
				// inserted before the error stay.
				PlayerPrefs.SetInt("HashMoveOldData",1);
		}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
