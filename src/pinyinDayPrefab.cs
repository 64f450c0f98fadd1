using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// The main asset of a pinyin day bundle: the resource (text, voice and the text never offered
/// beside it) of each pinyin that the day's games use.
/// </summary>
public class pinyinDayPrefab : MonoBehaviour
{
    public List<PinyinResource> resources;

    public PinyinResource GetPinyinResource(string text)
    {
        foreach (PinyinResource resource in resources)
        {
            if (resource.text.Equals(text))
            {
                return resource;
            }
        }
        return null;
    }
}
