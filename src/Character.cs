/*
 * Plain serializable data holder for one character: every property only stores and returns its
 * field with no checks, so any string can be null and any version 0 until set. Besides its text
 * fields it carries four groups of bundle locations: the plain one and those named Ex, Write and
 * Si. Each group has the same seven members, a url and a raw url for PC, Android and iOS plus a
 * single int version.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// A study character with its phrases, sentence and the asset bundle urls of each platform. Versions are whole numbers compared with the download log.
/// </summary>
[System.Serializable]
public class Character
{
    /// <summary>
    /// The id is a string, so comparisons with other ids are string comparisons, not numeric ones.
    /// </summary>
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// Source and Spell are plain strings; no format is enforced here.
    /// </summary>
    private string source;

    public string Source
    {
        get { return source; }
        set { source = value; }
    }
    private string spell;

    public string Spell
    {
        get { return spell; }
        set { spell = value; }
    }
    /// <summary>
    /// Phrases and the single Phrase below are separate fields; nothing here keeps one in step with
    /// the other.
    /// </summary>
    private List<Phrase> phrases;

    public List<Phrase> Phrases
    {
        get { return phrases; }
        set { phrases = value; }
    }
    /// <summary>
    /// A single Phrase and a single Sentence sit beside the Phrases list and are set independently
    /// of it.
    /// </summary>
    private Phrase phrase;

    public Phrase Phrase
    {
        get { return phrase; }
        set { phrase = value; }
    }
    private Sentence sentence;

    public Sentence Sentence
    {
        get { return sentence; }
        set { sentence = value; }
    }
    /// <summary>
    /// Start of the plain group. The property names spell Pc for the urls and PC for the raw urls,
    /// and C# names are case-sensitive, so code that reaches these members by name must copy each
    /// spelling as it stands.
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
    /// One version covers all six urls of the plain group, so the three platforms cannot carry
    /// different versions here; it reads 0 until assigned.
    /// </summary>
    private int assetBundleVersion;

    public int AssetBundleVersion
    {
        get { return assetBundleVersion; }
        set { assetBundleVersion = value; }
    }
    /// <summary>
    /// The Ex group has the same layout as the plain group, with its own version at
    /// AssetBundleExVersion.
    /// </summary>
    private string assetBundleExPcUrl;

    public string AssetBundleExPcUrl
    {
        get { return assetBundleExPcUrl; }
        set { assetBundleExPcUrl = value; }
    }
    private string assetBundleExAndroidUrl;

    public string AssetBundleExAndroidUrl
    {
        get { return assetBundleExAndroidUrl; }
        set { assetBundleExAndroidUrl = value; }
    }
    private string assetBundleExIOSUrl;

    public string AssetBundleExIOSUrl
    {
        get { return assetBundleExIOSUrl; }
        set { assetBundleExIOSUrl = value; }
    }
    private string assetBundleExPCRawUrl;

    public string AssetBundleExPCRawUrl
    {
        get { return assetBundleExPCRawUrl; }
        set { assetBundleExPCRawUrl = value; }
    }
    private string assetBundleExAndroidRawUrl;

    public string AssetBundleExAndroidRawUrl
    {
        get { return assetBundleExAndroidRawUrl; }
        set { assetBundleExAndroidRawUrl = value; }
    }
    private string assetBundleExIOSRawUrl;

    public string AssetBundleExIOSRawUrl
    {
        get { return assetBundleExIOSRawUrl; }
        set { assetBundleExIOSRawUrl = value; }
    }
    /// <summary>
    /// Independent of AssetBundleVersion, so the Ex content can have a different version from the
    /// plain bundles.
    /// </summary>
    private int assetBundleExVersion;

    public int AssetBundleExVersion
    {
        get { return assetBundleExVersion; }
        set { assetBundleExVersion = value; }
    }
    /// <summary>
    /// The Write group has the same seven-member layout and is versioned by
    /// AssetBundleWriteVersion.
    /// </summary>
    private string assetBundleWritePcUrl;

    public string AssetBundleWritePcUrl
    {
        get { return assetBundleWritePcUrl; }
        set { assetBundleWritePcUrl = value; }
    }
    private string assetBundleWriteAndroidUrl;

    public string AssetBundleWriteAndroidUrl
    {
        get { return assetBundleWriteAndroidUrl; }
        set { assetBundleWriteAndroidUrl = value; }
    }
    private string assetBundleWriteIOSUrl;

    public string AssetBundleWriteIOSUrl
    {
        get { return assetBundleWriteIOSUrl; }
        set { assetBundleWriteIOSUrl = value; }
    }
    private string assetBundleWritePCRawUrl;

    public string AssetBundleWritePCRawUrl
    {
        get { return assetBundleWritePCRawUrl; }
        set { assetBundleWritePCRawUrl = value; }
    }
    private string assetBundleWriteAndroidRawUrl;

    public string AssetBundleWriteAndroidRawUrl
    {
        get { return assetBundleWriteAndroidRawUrl; }
        set { assetBundleWriteAndroidRawUrl = value; }
    }
    private string assetBundleWriteIOSRawUrl;

    public string AssetBundleWriteIOSRawUrl
    {
        get { return assetBundleWriteIOSRawUrl; }
        set { assetBundleWriteIOSRawUrl = value; }
    }
    /// <summary>
    /// Like the other versions, an int that reads 0 until assigned.
    /// </summary>
    private int assetBundleWriteVersion;

    public int AssetBundleWriteVersion
    {
        get { return assetBundleWriteVersion; }
        set { assetBundleWriteVersion = value; }
    }
    /// <summary>
    /// The Si group is the last of the four, with the same layout, versioned by
    /// AssetBundleSiVersion.
    /// </summary>
    private string assetBundleSiPcUrl;

    public string AssetBundleSiPcUrl
    {
        get { return assetBundleSiPcUrl; }
        set { assetBundleSiPcUrl = value; }
    }
    private string assetBundleSiAndroidUrl;

    public string AssetBundleSiAndroidUrl
    {
        get { return assetBundleSiAndroidUrl; }
        set { assetBundleSiAndroidUrl = value; }
    }
    private string assetBundleSiIOSUrl;

    public string AssetBundleSiIOSUrl
    {
        get { return assetBundleSiIOSUrl; }
        set { assetBundleSiIOSUrl = value; }
    }
    private string assetBundleSiPCRawUrl;

    public string AssetBundleSiPCRawUrl
    {
        get { return assetBundleSiPCRawUrl; }
        set { assetBundleSiPCRawUrl = value; }
    }
    private string assetBundleSiAndroidRawUrl;

    public string AssetBundleSiAndroidRawUrl
    {
        get { return assetBundleSiAndroidRawUrl; }
        set { assetBundleSiAndroidRawUrl = value; }
    }
    private string assetBundleSiIOSRawUrl;

    public string AssetBundleSiIOSRawUrl
    {
        get { return assetBundleSiIOSRawUrl; }
        set { assetBundleSiIOSRawUrl = value; }
    }
    /// <summary>
    /// The fourth and last version field; each group's urls pair with the version declared at the
    /// end of that group.
    /// </summary>
    private int assetBundleSiVersion;

    public int AssetBundleSiVersion
    {
        get { return assetBundleSiVersion; }
        set { assetBundleSiVersion = value; }
    }
}
