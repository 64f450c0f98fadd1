/*
 * Plain data holder for one book. Each property only reads or writes its private field, with no
 * checks, so null or empty values pass through unchanged.
 */
using UnityEngine;
/// <summary>
/// A book of the read list.
/// </summary>
[System.Serializable]
public class Read
{
    private int id;

    public int Id
    {
        get { return id; }
        set { id = value; }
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
    /// Kept as a string rather than a bool, so whatever text the source supplies is stored as it
    /// is.
    /// </summary>
    private string isCharge;

    public string IsCharge
    {
        get { return isCharge; }
        set { isCharge = value; }
    }
}
