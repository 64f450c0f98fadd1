/*
 * Serializable day-level bundle for pinyin content: a string id, a charge flag, a sort value and a
 * version, three per-platform URL strings, a PyIds string and a list of Pinyin records.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class PinyinDay {
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string isCharge;

    public string IsCharge
    {
        get { return isCharge; }
        set { isCharge = value; }
    }
    /// <summary>
    /// PyIds is one string while PinyinList holds the records themselves; nothing here keeps the
    /// two consistent or splits PyIds.
    /// </summary>
    private string pyIds;

    public string PyIds
    {
        get { return pyIds; }
        set { pyIds = value; }
    }
    private string pcUrl;

    public string PcUrl
    {
        get { return pcUrl; }
        set { pcUrl = value; }
    }
    private string androidUrl;

    public string AndroidUrl
    {
        get { return androidUrl; }
        set { androidUrl = value; }
    }
    private string iosUrl;

    public string IosUrl
    {
        get { return iosUrl; }
        set { iosUrl = value; }
    }
    private string sort;

    public string Sort
    {
        get { return sort; }
        set { sort = value; }
    }
    private string version;

    public string Version
    {
        get { return version; }
        set { version = value; }
    }
    /// <summary>
    /// Null until assigned, so read Count only after a list has been set.
    /// </summary>
    private List<Pinyin> pinyinList;

    public List<Pinyin> PinyinList
    {
        get { return pinyinList; }
        set { pinyinList = value; }
    }
}
