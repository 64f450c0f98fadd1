/*
 * Shows the current day's ability statistics as one grid item per ability value type. On enable it
 * reads the current day from a global dictionary and reuses its cached list only if that list is
 * for the same day and not empty. Otherwise it starts a request coroutine whose callback stores
 * the list. Either path ends in CreateAbilityValues, which groups the statistics and rebuilds the
 * grid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AbilityGridByDay : MonoBehaviour {
	
	public UIGrid grid;
	public List<AbilityStatistics> abilityStatisticsList;
	public GameObject abilityShowItemPrefab;

	public DataRequestAPIImp dataRequestAPIImp;

	public string dayId;
	
	void OnEnable(){
		ShowContent();
	}

	public void ShowContent(){
		DayContent dayContent=GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
		// A list cached for another day is dropped, so the new day's list is requested.
		if(dayId!=dayContent.DayId){
			abilityStatisticsList=null;
		}
		dayId=dayContent.DayId;
		// An empty cached list counts as missing, so the request runs again.
		if(abilityStatisticsList!=null && abilityStatisticsList.Count>0){
			CreateAbilityValues();
		}else{
			// The callback is named by string, so renaming GetAbilityCallBack breaks delivery.
			StartCoroutine(dataRequestAPIImp.getAbilityStatisticByDayId(gameObject, dayContent.DayId,"GetAbilityCallBack"));
		}
	}

	private void GetAbilityCallBack(Hashtable ret) {
		ServerMessage message = ret["message"] as ServerMessage;
		// Any code other than "1" leaves the list and the grid unchanged.
		if (message.Code.Equals("1")) {
			abilityStatisticsList = ret["info"] as List<AbilityStatistics>;
			CreateAbilityValues();
		} else {
		}
	}

	public void CreateAbilityValues(){
		
		List<AbilityValueObject> list=new List<AbilityValueObject>();
		// A null or empty list leaves the existing grid items in place.
		if(abilityStatisticsList!=null && abilityStatisticsList.Count>0){
			foreach(AbilityStatistics statistics in abilityStatisticsList){
				bool isHas=false;
				AbilityValueObject obj=null;
				AbilityValueObject.AbilityValueType type=SZUtil.getAbilityValueTypeByType(statistics.AbilityType);
				Debug.Log(type);
				int i=0;
				foreach(AbilityValueObject newObj in list){
					if(newObj.type==type){
						isHas=true;
						break;

					}else{
						i++;
					}
				}
				if(!isHas){
					obj=new AbilityValueObject();
					obj.type=type;
					obj.abilityStatisticsList=new List<AbilityStatistics>();
					obj.abilityStatisticsList.Add(statistics);
					list.Add(obj);
				}else{
					obj=list[i];
					obj.abilityStatisticsList.Add(statistics);
				}
			}
			RemoveGrid();
			foreach(AbilityValueObject o in list){
				AddChild(o);
			}
			grid.Reposition();
		}
	}

	private void RemoveGrid(){
		foreach (Transform child in grid.GetChildList())  
		{  
			// Children are destroyed at once, so Reposition no longer counts them.
			DestroyImmediate(child.gameObject);  
		}  
	}

	private void AddChild(AbilityValueObject obj){
		GameObject item= Instantiate(abilityShowItemPrefab) as GameObject;
		item.transform.parent=grid.gameObject.transform;
		item.transform.localPosition=Vector3.zero;
		item.transform.localScale=Vector3.one;
		item.GetComponent<AbilityShowContral>().AbilityValueObject=obj;
		grid.Reposition();

		
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
