/*
 * Shows the VIP offer. On enable the window scales in, the price and description are cleared, and
 * the product summary is queried; once the summary is present, the descriptive text is queried
 * too. ShowGoods opens a confirmation prefab whose ConfirmToShowObject calls InitGood with the
 * created goods detail, which receives the product and closes this window.
 */
using UnityEngine;

public class VIPInfoWindowContral : MonoBehaviour
{

    public GameObject background;
    public GameObject window;
    public RemoteDataManager remoteDataManager;

    private ProductShow productShow;
    private ProductInfo productInfo;

    public UILabel content;
    public UILabel price;

    public GameObject goodDetailPrefab;

    public UIScrollBar scrollBar;
    public UIScrollView scrollView;

    public string productId = GlobalStaticParameter.GLOBAL_PRODUCTCODE;
    public string serviceId = GlobalStaticParameter.GLOBAL_PRODUCT_VIPCODE;

    public ProductShow ProductShow
    {
        get
        {
            return productShow;
        }
        set
        {
            productShow = value;
            // The price is reparsed as a float, so "12.50" prints as 12.5, and the unit is cut
            // after its last 年; a unit lacking it contributes nothing.
            this.price.text = float.Parse(productShow.Price).ToString() + productShow.Unit.Substring(0, productShow.Unit.LastIndexOf("年") + 1);
        }
    }

    public ProductInfo ProductInfo
    {
        get
        {
            return productInfo;
        }
        set
        {
            productInfo = value;
            this.content.text = "[000000]" + productInfo.Content + "[-]";
            // Resetting puts the scroll view back at its start for the new text.
            scrollView.ResetPosition();
        }
    }

    public void ShowGoods()
    {
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");

        GameObject go = (GameObject)Instantiate(goodDetailPrefab);
        go.transform.parent = mainCamera.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<ConfirmToShowObject>().targetObject = this.gameObject;
        go.GetComponent<ConfirmToShowObject>().method = "InitGood";

        // Uses this window's highest depth as the base depth for the confirmation.
        Util.AddDepth(go, Util.MaxDepth(this.gameObject));
    }

    void InitGood(GameObject go)
    {
        go.GetComponent<GoodDetailContral>().Data = this.productShow;
        this.Close();
    }

    void OnEnable()
    {
        Show();
        ShowPayShow();
    }

    void Show()
    {
        window.transform.localScale = Vector3.zero;
        TweenScale.Begin(window, 0.2f, Vector3.one);
        TweenAlpha.Begin(background, 0f, 0f);
        TweenAlpha.Begin(background, 0.2f, 1f);
    }

    public void Close()
    {
        TweenScale anim = TweenScale.Begin(window, 0.2f, Vector3.zero);
        TweenAlpha.Begin(background, 0.2f, 0f);
        anim.callWhenFinished = "DestroySelf";
        anim.eventReceiver = this.gameObject;
    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
    }

    void ShowPayShow()
    {
        content.text = string.Empty;
        price.text = string.Empty;
        // Scroll bar and view are reset before the query, so an old position is not shown with new
        // text.
        scrollBar.value = 1f;
        scrollView.ResetPosition();
        // This object and the name of this method go with the query, so a later call through them
        // reruns the whole load; a null result leaves the window blank.
        ProductShow productShow = remoteDataManager.QueryProductShow(productId, serviceId, this.gameObject, "ShowPayShow");
        if (productShow != null)
        {
            this.ProductShow = productShow;
            ShowContent();
        }
    }

    void ShowContent()
    {
        ProductInfo productInfo = remoteDataManager.QueryProductInfo("payContent", this.gameObject, "ShowContent");
        if (productInfo != null)
        {
            this.ProductInfo = productInfo;
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
