/*
 * Serializable poem entry made of an id, type, title, cover URL, charge flag and a Stand value;
 * all are plain strings, with no primary key attribute and no checks.
 */
using UnityEngine;
[System.Serializable]
public class Poem {
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string type;

    public string Type
    {
        get { return type; }
        set { type = value; }
    }
    private string title;

    public string Title
    {
        get { return title; }
        set { title = value; }
    }
    private string coverUrl;

    public string CoverUrl
    {
        get { return coverUrl; }
        set { coverUrl = value; }
    }
    /// <summary>
    /// IsCharge is text here, as in Day and PinyinDay, so tests on it compare strings.
    /// </summary>
    private string isCharge;

    public string IsCharge
    {
        get { return isCharge; }
        set { isCharge = value; }
    }
    private string stand;

    public string Stand
    {
        get { return stand; }
        set { stand = value; }
    }
}
