/*
 * Plain data holder for one product with no logic. Every field is a string except
 * AssetBundleVersion and ProductSort, which are ints, so yes/no flags, prices and lists all arrive
 * as text.
 */
using UnityEngine;
/// <summary>
/// A product on sale: text, price (Unit and VipPrice are stored encrypted), platforms and its show bundle.
/// </summary>
public class ProductShow
{
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// ServiceId is kept apart from Id; this class does not link it to any other record.
    /// </summary>
    private string serviceId;

    public string ServiceId
    {
        get { return serviceId; }
        set { serviceId = value; }
    }
    private string title;

    public string Title
    {
        get { return title; }
        set { title = value; }
    }
    private string des;

    public string Des
    {
        get { return des; }
        set { des = value; }
    }
    private string content;

    public string Content
    {
        get { return content; }
        set { content = value; }
    }
    /// <summary>
    /// Unlike Phrase, there are only three platform bundle urls and no raw urls, all covered by the
    /// one AssetBundleVersion.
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
    private int assetBundleVersion;

    public int AssetBundleVersion
    {
        get { return assetBundleVersion; }
        set { assetBundleVersion = value; }
    }
    /// <summary>
    /// Price, VipPrice and Unit are separate strings; PriceShow is yet another, and nothing here
    /// derives one from another.
    /// </summary>
    private string price;

    public string Price
    {
        get { return price; }
        set { price = value; }
    }
    private string vipPrice;

    public string VipPrice
    {
        get { return vipPrice; }
        set { vipPrice = value; }
    }
    private string unit;

    public string Unit
    {
        get { return unit; }
        set { unit = value; }
    }
    private string priceShow;

    public string PriceShow
    {
        get { return priceShow; }
        set { priceShow = value; }
    }
    private string payType;

    public string PayType
    {
        get { return payType; }
        set { payType = value; }
    }
    /// <summary>
    /// IsIOS, IsHot, HasRealGoods and IsEffect are flags kept as strings, so code reading them must
    /// compare text rather than test a bool.
    /// </summary>
    private string isIOS;

    public string IsIOS
    {
        get { return isIOS; }
        set { isIOS = value; }
    }
    private string isHot;

    public string IsHot
    {
        get { return isHot; }
        set { isHot = value; }
    }
    private string coverUrl;

    public string CoverUrl
    {
        get { return coverUrl; }
        set { coverUrl = value; }
    }
    /// <summary>
    /// CoverUrl and PayUrl are plain strings with no format check.
    /// </summary>
    private string payUrl;

    public string PayUrl
    {
        get { return payUrl; }
        set { payUrl = value; }
    }
    private string hasRealGoods;

    public string HasRealGoods
    {
        get { return hasRealGoods; }
        set { hasRealGoods = value; }
    }
    /// <summary>
    /// Platforms and ForProducts each hold their values as a single string; any splitting into
    /// items happens outside this class.
    /// </summary>
    private string platforms;

    public string Platforms
    {
        get { return platforms; }
        set { platforms = value; }
    }
    private string product;

    public string Product
    {
        get { return product; }
        set { product = value; }
    }
    private string forProducts;

    public string ForProducts
    {
        get { return forProducts; }
        set { forProducts = value; }
    }
    /// <summary>
    /// ProductSort is an int, so products can be ordered by it numerically.
    /// </summary>
    private int productSort;

    public int ProductSort
    {
        get { return productSort; }
        set { productSort = value; }
    }
    private string isEffect;

    public string IsEffect
    {
        get { return isEffect; }
        set { isEffect = value; }
    }
}
