/*
 * Fills a UI grid with one item per ability type, each showing the combined score of all
 * statistics of that type. On enable, ShowContent uses the cached list or asks the remote data
 * manager for the current student's statistics. CreateAbilityValues then groups them, clears the
 * grid and instantiates one prefab per group, whose AbilityShowContral animates the score.
 */
using UnityEngine;
using System.Collections.Generic;

public class AbilityGridContral : MonoBehaviour {
	public UIGrid grid;
	/// <summary>
	/// Cached between enables; once it holds any entries, no further remote query is made.
	/// </summary>
	public List<AbilityStatistics> abilityStatisticsList;
	public GameObject abilityShowItemPrefab;
	public RemoteDataManager remoteDataManager;

	void OnEnable () {
		ShowContent ();
	}

	public void ShowContent()
	{
		Debug.Log (abilityStatisticsList);
		if (abilityStatisticsList != null && abilityStatisticsList.Count > 0) {
			CreateAbilityValues();
		}
		else
		{
			StudentInfoManager studentInfoManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
			// This object and the method name are passed along with the student id; a non-null
			// result is used at once.
			List<AbilityStatistics> list=remoteDataManager.QueryAbilityStatisticsList(studentInfoManager.Student.Sid,this.gameObject,"ShowContent");
			if(list!=null)
			{
				abilityStatisticsList=list;
				Debug.Log(abilityStatisticsList.Count);
				CreateAbilityValues();
			}
		}
	}

	//显示能力成绩
	public void CreateAbilityValues()
	{
		List<AbilityValueObject> objects =new List<AbilityValueObject>();
		// Groups keep the order in which each type first appears: types A, B, A give two groups,
		// with A holding two entries.
		foreach (AbilityStatistics abilityStatistics in abilityStatisticsList) {
			bool isTypeExist=false;
			AbilityValueObject objTemp=null;
			AbilityValueObject.AbilityValueType type=SZUtil.getAbilityValueTypeByType(abilityStatistics.AbilityType);
			
			int i=0;
			foreach(AbilityValueObject temp in objects)
			{
				if(temp.type==type)
				{
					isTypeExist=true;
					break;
				}
				else
				{
					i++;
				}
			}
			if(!isTypeExist)
			{
				objTemp=new AbilityValueObject();
				objTemp.type=type;
				objTemp.abilityStatisticsList=new List<AbilityStatistics>();
				objTemp.abilityStatisticsList.Add(abilityStatistics);
				objects.Add(objTemp);
			}
			else
			{
				// i stopped at the matching group because the loop broke before incrementing it.
				objTemp =objects[i];
				objTemp.abilityStatisticsList.Add(abilityStatistics);
			}
		}



		RemoveGrid ();
		Debug.Log (objects.Count);
		foreach (AbilityValueObject obj in objects) 
		{
			AddChild(obj);
		}

		grid.Reposition();
	}


	private void RemoveGrid()
	{
		//删除原有卡槽内容
		foreach(Transform t in grid.GetChildList())
		{
			// DestroyImmediate removes the children now, so the Reposition calls that follow lay
			// out only the new items; Destroy would leave the old ones until the frame ends.
			DestroyImmediate(t.gameObject);
		}
	}

	private void AddChild(AbilityValueObject obj)
	{
		GameObject target =(GameObject) Instantiate (abilityShowItemPrefab);
		target.transform.parent=this.grid.gameObject.transform;
		target.transform.localPosition=Vector3.zero;
		target.transform.localScale=Vector3.one;
		target.GetComponent<AbilityShowContral>().AbilityValueObject=obj;
		grid.Reposition();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
