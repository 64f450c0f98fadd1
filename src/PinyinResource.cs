using UnityEngine;
/// <summary>
/// A pinyin of a day bundle: its text, its voice and a text too alike to be offered beside it.
/// </summary>
[System.Serializable]
public class PinyinResource
{
    public string text;
    public string excludeText;
    public AudioClip voice;
}
