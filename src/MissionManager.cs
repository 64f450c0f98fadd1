/*
 * Collects written ids, reports missions through the data request API and appends any rewards from
 * a successful reply to newAchievementList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Reports finished missions (a studied day, a read book, written characters) to the server and
/// keeps the achievements they earned until the achievement window shows them.
/// </summary>
public class MissionManager : MonoBehaviour
{
    public enum Type
    {
        day,
        read,
        write
    }
    public List<string> writeIds = new List<string>();
    public List<MissionRewards> newAchievementList = new List<MissionRewards>();

    public void AddWriteId(string id)
    {
        // Duplicates are dropped, so one id is reported once per batch.
        if (!writeIds.Contains(id))
        {
            writeIds.Add(id);
        }
    }

    public void UpdateMission(Type type, string[] ids)
    {
        DataRequestAPIImp dataRequestAPIImp = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DATAREQUESTAPI).GetComponent<DataRequestAPIImp>();
        // The enum name becomes the type text and ids are comma-joined, e.g. write with [a, b]
        // sends "write" and "a,b"; an empty array sends an empty string.
        StartCoroutine(dataRequestAPIImp.updateMission(type.ToString(), string.Join(",", ids), gameObject, "UpdateMissionCallBack"));
    }

    public void UpdateWriteMission()
    {
        UpdateMission(Type.write, writeIds.ToArray());
        // A new list replaces the sent one, so ids added afterwards go into the next report.
        writeIds = new List<string>();
    }

    private void UpdateMissionCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        List<MissionRewards> rewards = ret["info"] as List<MissionRewards>;
        if (message.Code.Equals("1") && rewards != null)
        {
            if (newAchievementList == null)
            {
                newAchievementList = new List<MissionRewards>();
            }
            // Rewards accumulate across replies; this class never clears the list.
            newAchievementList.AddRange(rewards);
        }
    }
}
