/*
 * Shows one pinyin study day in the day list. Setting Day picks the number sprite and locks the
 * day when its id is above the student's pinyin DayId. Otherwise it shows the charge flag for
 * charged days when the student is not VIP. IsCanStudy toggles the CanStudy and CantStudy objects.
 * ShowDayContentWindow opens a dialog for locked days or an upgrade window for charged days when
 * the student is not VIP. Otherwise it places a day content window under the parent list window.
 */
using UnityEngine;

public class pinyinDayItem : MonoBehaviour
{
	public GameObject CanStudy;
	public GameObject CantStudy;
	public GameObject isChargeFlag;
	public GameObject dayContentWindowPrefab;
	public UISprite dayNumSprite;
	private PinyinDay day;
	private bool isCanStudy=true;

	public string daySpritePrefix = "拼音-天列表-";

	public PinyinDay Day{
		get{
			return day;
		}
		set{
			day = value;
			dayNumSprite.spriteName = daySpritePrefix + day.Id;
			// Resizes the sprite to its native pixel size, since day sprites can differ.
			dayNumSprite.MakePixelPerfect();


			StudentInfoManager info = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();

			// For example, DayId "3" locks day "4" and leaves the charge flag untouched. int.Parse
			// throws on non-numeric ids.
			if(int.Parse(info.PinyinStudyTask.DayId)<int.Parse(day.Id)){
				IsCanStudy=false;
			}
			else{
				IsCanStudy=true;
				if(day.IsCharge.Equals("1")){
				
					if(info.IsVIP){
						isChargeFlag.SetActive(false);
					}else{
					
						isChargeFlag.SetActive(true);
					}

				}else{
					isChargeFlag.SetActive(false);
				}
			}
		}
	}

	public bool IsCanStudy{
		get{
			return isCanStudy;
		}
		set{
			isCanStudy = value;
			if(isCanStudy){
				CanStudy.SetActive(true);
				CantStudy.SetActive(false);
			}else{
				CanStudy.SetActive(false);
				CantStudy.SetActive(true);
			}
		}
	}

	public void ShowDayContentWindow(){

		if(!isCanStudy){
			gameObject.GetComponentInParent<PinyinDayListWindowContral>().OpenDialogWindow();
			return;
		}

		// VIP status is read again at click time, so it is not taken from the setter.
		if(day.IsCharge.Equals("1")){


			StudentInfoManager info = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
			if(!info.IsVIP){
				
				gameObject.GetComponentInParent<PinyinDayListWindowContral>().OpenUpdateWindow();
				return;
			}
		}



		GameObject obj = (GameObject)Instantiate(dayContentWindowPrefab);
		// The window is parented to the list window, not to this item, so it stays independent of
		// the item's layout.
		obj.transform.parent = gameObject.GetComponentInParent<PinyinDayListWindowContral>().gameObject.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<PinyinDayContentWindowContral>().PinyinDay = day;

	
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
