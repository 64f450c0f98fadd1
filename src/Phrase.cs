/*
 * Data for one phrase: its text, which PhraseButtonContral shows on its label, plus three platform
 * bundle urls, three raw urls and one version. The class has no logic; every value goes through a
 * plain property.
 */
using UnityEngine;
/// <summary>
/// A phrase of a character with the voice bundle urls of each platform.
/// </summary>
[System.Serializable]
public class Phrase
{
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
    /// <summary>
    /// Each platform has a bundle url and a separate raw url; which one a loader picks is not
    /// decided here.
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
    /// A single version number covers all six urls.
    /// </summary>
    private int assetBundleVersion;

    public int AssetBundleVersion
    {
        get { return assetBundleVersion; }
        set { assetBundleVersion = value; }
    }
}
