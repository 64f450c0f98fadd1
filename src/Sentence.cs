/*
 * Plain record of one sentence: an id and text, four section strings, and six bundle addresses,
 * one normal and one Raw for each of PC, Android and iOS. A single version number is shared by all
 * six addresses. Each property only reads or writes its private field, without validation, so
 * empty or null strings are kept as they are.
 */
using UnityEngine;
/// <summary>
/// A sentence of a character in four sections, with the voice bundle urls of each platform.
/// </summary>
[System.Serializable]
public class Sentence
{
    /// <summary>
    /// A string here, unlike Read's int Id, so ids from the two records cannot be compared
    /// directly.
    /// </summary>
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string text;

    public string Text
    {
        get { return text; }
        set { text = value; }
    }
    private string section1;

    public string Section1
    {
        get { return section1; }
        set { section1 = value; }
    }
    private string section2;

    public string Section2
    {
        get { return section2; }
        set { section2 = value; }
    }
    private string section3;

    public string Section3
    {
        get { return section3; }
        set { section3 = value; }
    }
    private string section4;

    public string Section4
    {
        get { return section4; }
        set { section4 = value; }
    }
    /// <summary>
    /// The three non-Raw addresses pair with the three Raw ones below, one of each per platform.
    /// </summary>
    private string assetBundlePcUrl;

    public string AssetBundlePcUrl
    {
        get { return assetBundlePcUrl; }
        set { assetBundlePcUrl = value; }
    }
    private string assetBundleAndroidUrl;

    public string AssetBundleAndroidUrl
    {
        get { return assetBundleAndroidUrl; }
        set { assetBundleAndroidUrl = value; }
    }
    private string assetBundleIOSUrl;

    public string AssetBundleIOSUrl
    {
        get { return assetBundleIOSUrl; }
        set { assetBundleIOSUrl = value; }
    }
    private string assetBundlePCRawUrl;

    public string AssetBundlePCRawUrl
    {
        get { return assetBundlePCRawUrl; }
        set { assetBundlePCRawUrl = value; }
    }
    private string assetBundleAndroidRawUrl;

    public string AssetBundleAndroidRawUrl
    {
        get { return assetBundleAndroidRawUrl; }
        set { assetBundleAndroidRawUrl = value; }
    }
    private string assetBundleIOSRawUrl;

    public string AssetBundleIOSRawUrl
    {
        get { return assetBundleIOSRawUrl; }
        set { assetBundleIOSRawUrl = value; }
    }
    /// <summary>
    /// The only non-string field, so it is 0 rather than null when never set. It covers all six
    /// addresses at once.
    /// </summary>
    private int assetBundleVersion;

    public int AssetBundleVersion
    {
        get { return assetBundleVersion; }
        set { assetBundleVersion = value; }
    }
}
