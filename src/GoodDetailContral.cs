/*
 * Setting Data fills the labels. For goods whose HasRealGoods is "1", it also shows the address
 * block and requests the student's default address, which ShowAddress writes into the inputs. Buy
 * sends the product, the address (null for other goods) and the message text to saveOrder.
 * SaveOrderCallBack closes the window on success and otherwise keeps it open with the server's
 * message. Data must be set before Buy.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// The goods detail shown after the grown-up check: the product with its price and, for real
/// goods, the delivery address (filled from the default one). Buy places the order through
/// saveOrder; paying happens outside the game, so the order stays unpaid here.
/// </summary>
public class GoodDetailContral : MonoBehaviour
{
    public UILabel title;
    public UILabel des;
    public UILabel price;
    public UIInput contact;
    public UIInput phone;
    public UIInput address;
    public UIInput message;
    public GameObject addressObject;
    private ProductShow data;

    private DataRequestAPIImp DataRequestAPIImp
    {
        // The component is looked up afresh on every use rather than held in a field.
        get { return GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DATAREQUESTAPI).GetComponent<DataRequestAPIImp>(); }
    }

    public ProductShow Data
    {
        get { return data; }
        set
        {
            data = value;
            title.text = data.Title;
            des.text = data.Des;
            // Price and unit are joined directly, with no space between them.
            price.text = data.Price + data.Unit;
            bool realGoods = "1".Equals(data.HasRealGoods);
            addressObject.SetActive(realGoods);
            if (realGoods)
            {
                StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
                // The reply arrives later, so text typed before it comes back is overwritten when
                // a default address exists.
                StartCoroutine(DataRequestAPIImp.getDefaultExpressAddress(studentInfoManager.Student.Sid, gameObject, "ShowAddress"));
            }
        }
    }

    private void ShowAddress(Hashtable ret)
    {
        ServerMessage serverMessage = ret["message"] as ServerMessage;
        ExpressAddress expressAddress = ret["info"] as ExpressAddress;
        if (serverMessage.Code.Equals("1") && expressAddress != null)
        {
            contact.value = expressAddress.Contact;
            phone.value = expressAddress.Phone;
            address.value = expressAddress.Address;
        }
    }

    public void Buy()
    {
        ExpressAddress expressAddress = null;
        // This is the same "1" test as in Data, so an address is sent exactly when the address
        // block was shown.
        if ("1".Equals(data.HasRealGoods))
        {
            expressAddress = new ExpressAddress();
            expressAddress.Contact = contact.value;
            expressAddress.Phone = phone.value;
            expressAddress.Address = address.value;
        }
        // The input values are sent as they stand at click time.
        StartCoroutine(DataRequestAPIImp.saveOrder(gameObject, data, expressAddress, message.value, "SaveOrderCallBack"));
    }

    private void SaveOrderCallBack(Hashtable ret)
    {
        ServerMessage serverMessage = ret["message"] as ServerMessage;
        MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
        if (serverMessage.Code.Equals("1"))
        {
            messageCenter.ShowMessage(2f, "订单已提交，请到订单中查看");
            Close();
        }
        else
        {
            // The window stays open on failure, so the same details can be sent again.
            messageCenter.ShowMessageError(2f, serverMessage.Message);
        }
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
