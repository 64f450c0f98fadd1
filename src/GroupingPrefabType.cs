/*
 * Serializable data pairs tying a type string to an audio clip or a list of names.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GroupingPrefabItem{
    public string type;
    public AudioClip audioClip;

}

[System.Serializable]
public class GroupingPrefabType {
    public string type;
    public List<string> typeNames;
}
