/*
 * When CheckVip is called, runs one of two inspector-set delegates, chosen by the VIP flag of the
 * globally registered student info manager.
 */
using UnityEngine;

public class CheckIsVip : MonoBehaviour
{

    public EventDelegate isVipDelegate;
    public EventDelegate isntVipDelegate;

    public void CheckVip()
    {
        // The manager is looked up fresh on each call.
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        if (studentInfoManager.IsVIP)
        {
            isVipDelegate.Execute();
        }
        else
        {
            isntVipDelegate.Execute();
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
