/*
 * Shows a student's characters ranked by a proficiency score. ShowContent reuses a non-empty
 * cached list; otherwise it queries remoteDataManager with ShowContent as the callback name, sorts
 * the result with the highest score first and keeps it. ShowByProficiency fills the grid with the
 * top ten items plus a button that opens ShowAll. ShowAll replaces any open window with one
 * listing the full list under the enclosing ParentContral.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProficiencyGrid : MonoBehaviour {
	public UIGrid grid;

	public List<CharacterStatistics> characterStatisticsList;
	public GameObject characterProficiencyItemPrefab;

	public GameObject showAllButtonPrefab;

	public GameObject showAllWindowPrefab;
	public GameObject showAllWindow;
	public RemoteDataManager remoteDataManager;
	
	void OnEnable () {
		ShowContent();
	}

	public void ShowContent(){
		if(this.characterStatisticsList!=null && this.characterStatisticsList.Count>0){
			ShowByProficiency();
			return;
		}
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        List<CharacterStatistics> characterStatisticsList = remoteDataManager.QueryCharacterStatisticsList(studentInfoManager.Student.Sid, this.gameObject, "ShowContent");
		if(characterStatisticsList!=null){
			this.characterStatisticsList = characterStatisticsList;
			// Only freshly fetched lists are sorted here; a cached list is shown in its stored
			// order.
			characterStatisticsList.Sort(SortCharacterStatisticsCompare);
			ShowByProficiency();
		}
	}

	void ShowByProficiency(){
		if(characterStatisticsList == null || characterStatisticsList.Count ==0){
			return;
		}

		RemoveGrid();
		// At most ten items are shown: a list of 25 shows indexes 0 to 9, followed by the show-all
		// button.
		for(int i=0;i<characterStatisticsList.Count && i<10;i++){
			AddChild(characterStatisticsList[i]);
		}

		GameObject child = (GameObject)Instantiate(showAllButtonPrefab);
		child.transform.parent = grid.gameObject.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = Vector3.one;
		// ShowAll is bound by its name, so the button depends on that method name.
		child.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "ShowAll"));

		grid.Reposition();
	}

	public void ShowAll(){
		if(showAllWindow !=null){
			Destroy(showAllWindow);
			showAllWindow = null;
		}
		showAllWindow = (GameObject)Instantiate(showAllWindowPrefab);
		// The window is parented to the nearest ParentContral above this grid, so destroying that
		// popup also destroys the window.
		showAllWindow.transform.parent = GetComponentInParent<ParentContral>().transform;
		showAllWindow.transform.localPosition = Vector3.zero;
		showAllWindow.transform.localScale = Vector3.one;
		showAllWindow.GetComponent<ShowAllProficiencyWindow>().CharacterStatisticsList = characterStatisticsList;
	}

	void RemoveGrid(){
		foreach(Transform child in grid.GetChildList()){	
			DestroyImmediate(child.gameObject);
		}
	}

	void AddChild(CharacterStatistics obj){
		GameObject child = (GameObject)Instantiate(characterProficiencyItemPrefab);
		child.transform.parent = grid.gameObject.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = Vector3.one;
		child.GetComponent<CharacterProficiencyItemContral>().CharacterStatistics = obj;
		grid.Reposition();
	}

	float getCharacterStatisticsNum(CharacterStatistics obj){
		float rightNum =0;
		if(obj.RightCount == 0 || obj.AnswerCount == 0){
			rightNum = 0;
		}else{
			rightNum = float.Parse(obj.RightCount.ToString()) / float.Parse(obj.AnswerCount.ToString());
		}
		// The score mixes accuracy, Score and study count: 3 right of 4, Score 5 and 2 studies
		// give 7.5 + 5 + 40 = 52.5, rounded up to 53.
		float num = Mathf.Ceil(rightNum*10 +obj.Score + obj.StudyCount * 20);
		return num;
	}

	/// <summary>
	/// Returns -1 when the first item scores higher, so List.Sort puts larger scores first.
	/// </summary>
	int SortCharacterStatisticsCompare(CharacterStatistics obj1, CharacterStatistics obj2){
		float num1 = getCharacterStatisticsNum(obj1);
		float num2 = getCharacterStatisticsNum(obj2);
		int reNum=0;
		if(num1 == num2){
			reNum=0;
		}else if(num1 > num2){
			reNum = -1;
		}else if(num1 < num2){
			reNum = 1;
		}
		return reNum;
	}
	
	void Start () {
	}

	void Update () {
	}
}
