/*
 * Shows one step object from stepList at a time and moves between steps with Pre and Next. On
 * Start, every step carrying a studyContralBase is given this object's sceneType, which also sets
 * that step's title. The step at nowStep is then activated. Update keeps the left and right
 * buttons in line with the current step and the global fromStartStudy value on every frame.
 */
using UnityEngine;
using System.Collections.Generic;


public class studyCardStepContral : MonoBehaviour
{

	private int nowStep = 0;

	public List<GameObject> stepList;

	public GameObject leftButton;
	public GameObject rightButton;

	public studyContralBase.SceneType sceneType = studyContralBase.SceneType.studyCard;

	public bool isGame = false;

	void Start()
	{
		foreach (GameObject itemObj in stepList)
		{
			studyContralBase stepComponent = itemObj.GetComponent<studyContralBase>();
			if (stepComponent != null)
			{
				stepComponent.SceneTypeSet = sceneType;
			}
		}
		ShowStep(nowStep);
	}

	public void ShowStep(int step)
	{
		nowStep = step;

		for (int i = 0; i < stepList.Count; i++)
		{
			if (step == i)
			{
				stepList[i].SetActive(true);
			}
			else
			{
				stepList[i].SetActive(false);
			}
		}
	}

	public void Pre()
	{
		nowStep--;
		if (nowStep < 0)
		{
			nowStep = 0;
		}
		ShowStep(nowStep);
	}


	/// <summary>
	/// Past the last step, nowStep stays at the last index, the parent LoadSceneByESC returns to
	/// the main scene, and the last step is shown again.
	/// </summary>
	public void Next()
	{
		nowStep++;
		if (nowStep > stepList.Count - 1)
		{
			nowStep = stepList.Count - 1;
			GetComponentInParent<LoadSceneByESC>().ReturnToMain();
		}
		ShowStep(nowStep);
	}

	/// <summary>
	/// On step 0 the right button is hidden only in game mode; on the last step it is hidden. In
	/// between, left is shown and right is shown only outside game mode.
	/// </summary>
	void Update()
	{
		if (nowStep == 0)
		{
			if (isGame)
			{
				rightButton.SetActive(false);
			}
		}
		else
		{
			if (nowStep >= stepList.Count - 1)
			{
				rightButton.SetActive(false);
			}
			else
			{
				leftButton.SetActive(true);
				if (isGame)
				{
					rightButton.SetActive(false);
				}
				else
				{
					rightButton.SetActive(true);
				}
			}
		}
		// When the global fromStartStudy value is 1, the left button is hidden on every step,
		// since this check runs after the others. The value is cast with (int), so it must be
		// stored as a boxed int.
		object fromStartStudyObj = GlobalParameterDict.getValue("fromStartStudy");
		if (fromStartStudyObj != null)
		{
			int fromStartStudyInt = (int)fromStartStudyObj;
			if (fromStartStudyInt == 1)
			{
				leftButton.SetActive(false);
			}
		}
	}
}
