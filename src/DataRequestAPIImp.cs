/*
 * Sends encrypted form posts to a remote learning server and passes the decoded replies to other
 * GameObjects through SendMessage. Each public coroutine builds a URL from a host, the version
 * path and an action name. It fills a WWWForm whose field names and values go through
 * Util.encryptDES with key and iv, then waits on postData, which keeps the live request in the
 * shared httpRequest field. When that wait ends, the coroutine reads the field: an error goes to
 * ShowError, otherwise the body is decrypted and wrapped by checkRequestResult into a Hashtable
 * with result, info and message keys for the receiver. postData and Update raise the loading
 * indicator; checkRequestResult, ShowError and Stop lower it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SimpleSQL;
/// <summary>
/// A MonoBehaviour that hosts the request coroutines, so callers must start them with
/// StartCoroutine on this component. ShowError and Stop briefly deactivate this component's
/// GameObject, and in Unity that stops every coroutine running here, including unrelated requests
/// still waiting.
/// </summary>
public class DataRequestAPIImp : MonoBehaviour
{

    /// <summary>
    /// Shared by all requests: postData assigns it, and each caller reads error, isDone and text
    /// from it once its yield on postData ends. Update also polls it. A request started on this
    /// component during that wait would replace it, so a caller would then read the newer request.
    /// </summary>
    public WWW httpRequest;
    /// <summary>
    /// Passed with iv to every Util.encryptDES call that builds a form field and to every
    /// Util.decryptDES call that reads a reply; the server has to use the same pair or the replies
    /// can't be read.
    /// </summary>
    private string key = "YOUR_DES_KEY";
    /// <summary>
    /// Second input to the encryptDES and decryptDES calls, always used together with key.
    /// </summary>
    private string iv = "YOUR_DES_IV";

    //回调函数
    public GameObject nowTarget;
    //加载动画
    public LoadingObjContral loadingObjContral;
    /// <summary>
    /// Assigns key and iv the same text their initializers already hold, so a request started
    /// before or after Start encrypts with the same pair.
    /// </summary>
    void Start()
    {
        key = "YOUR_DES_KEY";
        iv = "YOUR_DES_IV";
    }
    /// <summary>
    /// Runs every frame while the component is active. As long as a request exists and hasn't
    /// finished, it sets IsLoading back to true, so anything that clears the flag mid-request is
    /// overridden on the next frame. Once the request is done, Update stops touching the flag, and
    /// checkRequestResult or ShowError lowers it.
    /// </summary>
    void Update()
    {
        if (httpRequest != null && !httpRequest.isDone)
        {
            if (loadingObjContral != null)
            {
                loadingObjContral.IsLoading = true;
            }
        }
    }
    /// <summary>
    /// Maps a raw error to a user-facing message, shows it, and cancels the coroutines running on
    /// this component. Request coroutines pass httpRequest.error here; checkRequestResult passes
    /// its own text when the body is empty.
    /// </summary>
    void ShowError(string msg)
    {
        // Only the exact text "couldn't connect to host" gets the connection message. Any other
        // string falls to the default, including the text checkRequestResult passes in. For
        // example, a timeout error string also gets the default message.
        switch (msg)
        {
            case "couldn't connect to host":
                msg = "网络连接异常";
                break;
            default:
                msg = "请求服务器，请稍后重试";
                break;
        }
        // The MessageCenter lookup and the indicator reset run only when loadingObjContral is
        // assigned, so with no loading object set, no message is shown. The lookup assumes the
        // message GameObject is registered in GlobalParameterDict and has a MessageCenter
        // component; the 1f is passed straight to ShowMessageError.
        if (loadingObjContral != null)
        {
            MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
            messageCenter.ShowMessageError(1f, msg);
            loadingObjContral.IsLoading = false;
        }
        // Turning the GameObject off and back on stops all coroutines started on this component.
        // The request that failed therefore won't resume after its next yield, and neither will
        // any other request in flight here.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Cancels whatever requests are running on this component by the same deactivate and
    /// reactivate toggle ShowError uses, and lowers the loading flag between the two calls. No
    /// callback is sent for the cancelled requests.
    /// </summary>
    public void Stop()
    {
        gameObject.SetActive(false);
        if (loadingObjContral != null)
        {
            loadingObjContral.IsLoading = false;
        }
        gameObject.SetActive(true);
    }
    public void CloseRequest()
    {

    }

    /// <summary>
    /// Starts one POST and waits for it. The caller yields on StartCoroutine(postData(...)) and
    /// then reads the result from httpRequest, not from a return value. The loading indicator is
    /// raised first and its type set to Request, so it shows before the WWW object exists.
    /// </summary>
    IEnumerator postData(string fun, String url, WWWForm requestForm)
    {
        if (loadingObjContral != null)
        {
            loadingObjContral.IsLoading = true;
            loadingObjContral.loadType = LoadingObjContral.LoadingType.Request;
        }
        // Creating a WWW with a WWWForm sends a POST with the form as its body. The object is kept
        // in the shared field so the caller and Update can read it.
        httpRequest = new WWW(url, requestForm);
        // If an error is already reported right after construction, the coroutine ends at once.
        // The caller then finds error non-null and calls ShowError without waiting on isDone.
        if (httpRequest.error != null)
        {
            yield break;
        }
        // Yields one frame at a time until the request reports done, which keeps the caller
        // suspended for the whole transfer.
        while (httpRequest != null && !httpRequest.isDone)
        {
            yield return null;
        }
        // One more frame passes after completion, so the caller resumes a frame after isDone
        // became true.
        yield return null;
    }
    /// <summary>
    /// Turns a decrypted reply into the Hashtable the receivers get. T is the type expected in the
    /// reply's Info part; for example, getDayList passes List&lt;Day&gt;, so hash["info"] holds a
    /// List&lt;Day&gt; the receiver can cast. The fun and data arguments are not read here.
    /// </summary>
    private Hashtable checkRequestResult<T>(string fun, string data, string ret)
    {
        // An empty decrypted body counts as a failed request: ShowError shows the default message,
        // lowers the indicator and toggles the GameObject, and null is returned. Callers that test
        // for null end there; the others pass null to their target.
        if (ret.Equals(string.Empty))
        {
            ShowError("网络异常，请稍后再试");
            return null;
        }
        // The indicator is lowered before parsing, so it goes down even when reading Result below
        // throws.
        if (loadingObjContral != null)
        {
            loadingObjContral.IsLoading = false;
        }
        // Util.JsonToObject parses the decrypted text into ReturnObject<T>, which carries the
        // Result, Info and Message that go into the table.
        ReturnObject<T> retuObj = Util.JsonToObject<ReturnObject<T>>(ret);
        string result = null;
        // Only the Result read is guarded. If it throws, the message is logged and "result" is
        // stored as null while info and message are still filled.
        try
        {
            result = retuObj.Result;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }

        // Receivers look up exactly these three keys. getOrderList and setOrderShow build a table
        // of the same shape by hand for their empty-input replies, so any change to the keys has
        // to be mirrored there.
        Hashtable returnHash = new Hashtable();
        returnHash["result"] = result;
        returnHash["info"] = retuObj.Info;
        returnHash["message"] = retuObj.Message;
        return returnHash;
    }

    /// <summary>
    /// Posts PY001 with the product code to a fixed address rather than to either configured host,
    /// and stamps the parsed reply with the time the request was made. The callback uses
    /// DontRequireReceiver and is skipped when function is null, so a missing receiver is silent.
    /// </summary>
    public IEnumerator test(GameObject target, string function)
    {
        // nowTarget keeps the target exactly as passed, null included. The local target then falls
        // back to this component's own GameObject, so the two can differ.
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://learning-test.example/test/?m=Index&a=test";
        WWWForm form = new WWWForm();
        // Both the field name and its value go through encryptDES. The server sees only encrypted
        // names, so a renamed field has to be renamed on both sides.
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "PY001"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));

        // Taken before the request is sent, so RequestTime marks when the request was made, not
        // when the reply arrived. GetTimeStamp's value becomes text by concatenation with an empty
        // string.
        string requestTime = Util.GetTimeStamp() + "";
        // Suspends this coroutine until postData finishes. After this line httpRequest refers to
        // the request just sent, provided no other request on this component has started since.
        yield return StartCoroutine(postData("PY001", url, form));
        // A non-null error means the transfer failed. ShowError reports it and cancels this
        // component's coroutines, and the yield break ends this one, so the target gets no
        // callback.
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        // Reached with isDone true once postData has waited it out. postData's early-exit path
        // only happens with an error, which the check above already handled.
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            // The server's reply is encrypted with the same key and iv as the request fields, so
            // it is decrypted before being parsed as JSON.
            ret = Util.decryptDES(key, iv, ret);
            // The form's raw body bytes are decoded with the platform default encoding and passed
            // as the data argument. The reply is parsed with testModel as the Info type.
            Hashtable retObj = this.checkRequestResult<testModel>("PY001", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            // The as-cast gives null if info isn't a testModel. When it succeeds, RequestTime is
            // set and the same object is stored back under "info".
            testModel test = retObj["info"] as testModel;
            test.RequestTime = requestTime;
            retObj["info"] = test;
            if (function != null)
            {
                target.SendMessage(function, retObj, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    /// <summary>
    /// Sends the same PY001 request as test, but to the configured login host under the test
    /// action, and expects an untyped Info. The receiver gets whatever the JSON parser produced for
    /// System.Object. A null function skips the callback, and a missing receiver is ignored.
    /// </summary>
    public IEnumerator register(GameObject target, string function)
    {
        Debug.Log("start");
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=test";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "PY001"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("PY001", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<System.Object>("PY001", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            if (function != null)
            {
                target.SendMessage(function, retObj, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    /// <summary>
    /// Signs in with an account id and password as request SZ001. It sends the device's IP, the
    /// system type as both source and platform, and the product code, and expects a LoginReturnObj
    /// as Info. An empty reply ends the coroutine without a callback.
    /// </summary>
    public IEnumerator login(GameObject target, string sid, string password, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        // The placeholder is replaced before the form is built, so the ip sent is the one
        // Network.player.ipAddress reports.
        string ip = "0.0.0.0";
        string source = Util.getSystemType();
        ip = UnityEngine.Network.player.ipAddress;
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=login";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ001"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, sid));
        form.AddField(Util.encryptDES(key, iv, "ip"), Util.encryptDES(key, iv, ip));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "source"), Util.encryptDES(key, iv, source));
        // The password travels like every other field, passed through encryptDES with key and iv.
        form.AddField(Util.encryptDES(key, iv, "password"), Util.encryptDES(key, iv, password));
        form.AddField(Util.encryptDES(key, iv, "platform"), Util.encryptDES(key, iv, Util.getSystemType()));
        yield return StartCoroutine(postData("SZ001", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<LoginReturnObj>("SZ001", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            // Without DontRequireReceiver, Unity logs an error when no component on target has a
            // method with this name, and function must not be null.
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the day list (SZ102) for the product and client type, and delivers a List&lt;Day&gt;
    /// as info. It uses GLOBAL_APIURL, so that value has to be in GlobalParameterDict before the
    /// call.
    /// </summary>
    public IEnumerator getDayList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        // This host comes from GlobalParameterDict at call time, whereas the login-server requests
        // use the GLOBAL_LOGINSERVERIP value. Which group a request belongs to decides which
        // server it reaches.
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getDayList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ102"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        yield return StartCoroutine(postData("SZ102", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<Day>>("SZ102", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Requests one day's content (SZ103) for an account and day id from the API host and passes a
    /// DayContent as info. A parse that yields an empty body ends without a callback.
    /// </summary>
    public IEnumerator getDayContent(string sid, string dayId, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getDayContent";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ103"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, sid));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayId));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        yield return StartCoroutine(postData("SZ103", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<DayContent>("SZ103", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Asks the API host for the character list under a given bid (SZ104) and delivers a
    /// List&lt;DictCharacter&gt;. Unlike the neighbouring requests, it sends no client type.
    /// </summary>
    public IEnumerator getDictCharacterList(string bid, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getDictCharacterList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ104"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "bid"), Util.encryptDES(key, iv, bid));
        yield return StartCoroutine(postData("SZ104", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<DictCharacter>>("SZ104", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Fetches one character by cid (SZ105) together with the client type, and delivers a Character
    /// as info. The shared flow of host, encrypted form, wait, error check, decrypt and wrap is the
    /// same as in getDayList.
    /// </summary>
    public IEnumerator getCharacter(string cid, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getCharacter";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ105"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "cid"), Util.encryptDES(key, iv, cid));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        yield return StartCoroutine(postData("SZ105", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<Character>("SZ105", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Lists readings for the product (SZ106) from the API host and delivers a List&lt;Read&gt;.
    /// Only fun and pid are sent.
    /// </summary>
    public IEnumerator getReadList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getReadList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ106"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ106", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<Read>>("SZ106", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Looks up a download location (SZ107) for a resource identified by sourceType and refId,
    /// calling the server action getDownloadResource, and delivers a DownloadUrl as info. This is
    /// the last request here that skips the callback on an empty reply. The requests below pass
    /// checkRequestResult's null on to the target.
    /// </summary>
    public IEnumerator getDownloadUrl(string sourceType, string refId, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getDownloadResource";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ107"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        form.AddField(Util.encryptDES(key, iv, "sourceType"), Util.encryptDES(key, iv, sourceType));
        form.AddField(Util.encryptDES(key, iv, "refId"), Util.encryptDES(key, iv, refId));
        yield return StartCoroutine(postData("SZ107", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<DownloadUrl>("SZ107", System.Text.Encoding.Default.GetString(form.data), ret);
            if (retObj == null)
            {
                yield break;
            }
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Saves a student profile and optional picture (SZ108). The callback is sent even when
    /// checkRequestResult returned null, so the receiver has to handle a null table.
    /// </summary>
    public IEnumerator saveStudent(Student student, byte[] pic, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=saveStudent";
        WWWForm form = new WWWForm();
        // Util.objectToForm adds the student's data to the form using key and iv, before fun and
        // pid are appended.
        Util.objectToForm(form, student, key, iv);
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ108"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));

        // The "image" flag and the upload part are added under plain, unencrypted names, unlike
        // the other fields, so the server reads them directly. An empty flag means no picture. "1"
        // means an image part follows.
        if (pic == null)
        {
            form.AddField("image", string.Empty);
        }
        else
        {
            form.AddField("image", "1");
            // The uploaded file's name is the timestamp followed by a random number from 0 to 99.
            // For example, timestamp 12345 and draw 7 give "123457". The part is labelled
            // image/png whatever the bytes are.
            form.AddBinaryData("imageData", pic, Util.GetTimeStamp() + "" + new System.Random().Next(0, 100), "image/png");
        }

        yield return StartCoroutine(postData("SZ108", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<Student>("SZ108", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Saves a StudentConfig (SZ109): its data is added through objectToForm, then fun and pid, and
    /// the reply is parsed with StudentConfig as Info. A null table from an empty reply still goes
    /// to the target.
    /// </summary>
    public IEnumerator saveStudentConfig(StudentConfig studentConfig, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=saveStudentConfig";
        WWWForm form = new WWWForm();
        Util.objectToForm(form, studentConfig, key, iv);
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ109"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ109", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<StudentConfig>("SZ109", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the product's version list (SZ110) from the login host and delivers a
    /// List&lt;ProductVersion&gt;. Only fun and pid are sent.
    /// </summary>
    public IEnumerator getVersionList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getVersionList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ110"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ110", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<ProductVersion>>("SZ110", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Pages through an account's orders (SZ111). page and limit are sent as text exactly as given,
    /// and the reply is an OrderRecordWithPage.
    /// </summary>
    public IEnumerator getOrderList(string sid, string page, string limit, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        // A null or empty sid never reaches the server. The target instead gets a hand-built table
        // with an empty result, null info and a ServerMessage with Code "0", the same three keys
        // checkRequestResult produces. The loading indicator is not touched on this path.
        if (sid == null || sid.Equals(string.Empty))
        {
            Hashtable retObj = new Hashtable();
            retObj["result"] = string.Empty;
            retObj["info"] = null;
            ServerMessage message = new ServerMessage();
            message.Code = "0";
            message.Message = "学习账号为空";
            retObj["message"] = message;
            target.SendMessage(function, retObj);
            yield break;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getOrderList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ111"));
        form.AddField(Util.encryptDES(key, iv, "page"), Util.encryptDES(key, iv, page));
        form.AddField(Util.encryptDES(key, iv, "limit"), Util.encryptDES(key, iv, limit));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, sid));
        yield return StartCoroutine(postData("SZ111", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<OrderRecordWithPage>("SZ111", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Sets an order's visibility flag (SZ112) from id and isShow, and expects a plain string as
    /// Info. A null or empty id is answered locally in the same way getOrderList handles an empty
    /// sid.
    /// </summary>
    public IEnumerator setOrderShow(string id, string isShow, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        if (id == null || id.Equals(string.Empty))
        {
            Hashtable retObj = new Hashtable();
            retObj["result"] = string.Empty;
            retObj["info"] = null;
            ServerMessage message = new ServerMessage();
            message.Code = "0";
            message.Message = "订单id为空";
            retObj["message"] = message;
            target.SendMessage(function, retObj);
            yield break;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=setOrderShow";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ112"));
        form.AddField(Util.encryptDES(key, iv, "id"), Util.encryptDES(key, iv, id));
        form.AddField(Util.encryptDES(key, iv, "isShow"), Util.encryptDES(key, iv, isShow));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ112", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<string>("SZ112", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches an account's default delivery address (SZ113) from the login host and delivers an
    /// ExpressAddress. sid is encrypted as given, with no empty check.
    /// </summary>
    public IEnumerator getDefaultExpressAddress(string sid, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getDefaultExpressAddress";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ113"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ113", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<ExpressAddress>("SZ113", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Updates a delivery address (SZ114). fun and pid are added first, then the address's data
    /// through objectToForm, and the reply Info is read as a string.
    /// </summary>
    public IEnumerator updateExpressAddress(ExpressAddress expressAddress, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=updateExpressAddress";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ114"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        Util.objectToForm(form, expressAddress, key, iv);
        yield return StartCoroutine(postData("SZ114", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<string>("SZ114", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Requests a batch list of resources to cache (SZ115), with num as the count and the signed-in
    /// student's sid. The decrypted reply is logged before parsing, and info is a DownloadObj.
    /// </summary>
    public IEnumerator getCacheDownloadList(GameObject target, string num, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getCacheDownloadList";
        // Reads the current Student from the StudentInfoManager on the globally registered student
        // GameObject. That object must be registered and its Student set, or reading Sid below
        // fails.
        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ115"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "num"), Util.encryptDES(key, iv, num));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
        yield return StartCoroutine(postData("SZ115", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Debug.Log(ret);
            Hashtable retObj = this.checkRequestResult<DownloadObj>("SZ115", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches product information (SZ116) for this client type and the app's GLOBAL_VERSION from
    /// the API host, and delivers a List&lt;ProductInfo&gt;.
    /// </summary>
    public IEnumerator getProductInfoList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getProductInfoList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ116"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        form.AddField(Util.encryptDES(key, iv, "version"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_VERSION));
        yield return StartCoroutine(postData("SZ116", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<ProductInfo>>("SZ116", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Submits a FeedBack object (SZ117) under the signed-in student's sid to the login host. The
    /// object's data is added last through objectToForm, and Info is read as a string.
    /// </summary>
    public IEnumerator submitFeedback(FeedBack obj, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=submitFeedback";
        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ117"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
        Util.objectToForm(form, obj, key, iv);
        yield return StartCoroutine(postData("SZ117", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<string>("SZ117", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Lists products on show (SZ118) for the platform Util.GetPlatform reports, not getSystemType,
    /// and delivers a List&lt;ProductShow&gt;.
    /// </summary>
    public IEnumerator getProductShowList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getProductShowList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ118"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "platform"), Util.encryptDES(key, iv, Util.GetPlatform()));
        yield return StartCoroutine(postData("SZ118", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<ProductShow>>("SZ118", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Places an order (SZ119) for a shown product and delivery address on behalf of the signed-in
    /// student. Fixed values "s" and "0" are sent as payType and serial, and the reply Info is a
    /// string.
    /// </summary>
    public IEnumerator saveOrder(GameObject target, ProductShow showData, ExpressAddress addressData, string msg, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=saveOrder";
        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;
        // The stand value joins the platform name, ":V" and the app version. For example, platform
        // "P" and version "2" give "P:V2".
        string stand = Util.GetPlatform() + ":V" + GlobalStaticParameter.GLOBAL_VERSION;
        string boughtSource = Util.getSystemType();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ119"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
        form.AddField(Util.encryptDES(key, iv, "boughtSource"), Util.encryptDES(key, iv, boughtSource));
        form.AddField(Util.encryptDES(key, iv, "showId"), Util.encryptDES(key, iv, showData.Id));
        form.AddField(Util.encryptDES(key, iv, "payType"), Util.encryptDES(key, iv, "s"));
        form.AddField(Util.encryptDES(key, iv, "serial"), Util.encryptDES(key, iv, "0"));
        form.AddField(Util.encryptDES(key, iv, "msg"), Util.encryptDES(key, iv, msg));
        form.AddField(Util.encryptDES(key, iv, "stand"), Util.encryptDES(key, iv, stand));
        // Both objects' data is added after the explicit fields, through the same objectToForm
        // used for single-object saves.
        Util.objectToForm(form, showData, key, iv);
        Util.objectToForm(form, addressData, key, iv);
        yield return StartCoroutine(postData("SZ119", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<string>("SZ119", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the poem list from the API host with function code SZ119, the same code saveOrder
    /// sends, and delivers a List&lt;Poem&gt;. Only fun and pid are sent.
    /// </summary>
    public IEnumerator getPoemList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getPoemList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ119"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ119", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<Poem>>("SZ119", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Uploads character statistics for the current day (SZ120). The list is turned into an array,
    /// serialized with Util.ObjectToJson, and the JSON text is encrypted as one field value.
    /// </summary>
    public IEnumerator saveCharacterStatistics(List<CharacterStatistics> characterStatistics, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=saveCharacterStatistics";
        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;
        // The current day comes from GLOBAL_NOWDAY through an as-cast. If that entry isn't a
        // DayContent, the cast yields null and reading DayId fails, so a day must be selected
        // before this call.
        DayContent dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ120"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayContent.DayId));
        form.AddField(Util.encryptDES(key, iv, "characterStatistics"), Util.encryptDES(key, iv, Util.ObjectToJson(characterStatistics.ToArray())));
        yield return StartCoroutine(postData("SZ120", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<System.Object>("SZ120", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Uploads ability statistics for the current day (SZ121) the same way saveCharacterStatistics
    /// does: the list goes to an array, then JSON, then one encrypted field. It needs the same
    /// global student and GLOBAL_NOWDAY DayContent.
    /// </summary>
    public IEnumerator saveAbilityStatistics(List<AbilityStatistics> abilityStatistics, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=saveAbilityStatistics";
        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;
        DayContent dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ121"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayContent.DayId));
        form.AddField(Util.encryptDES(key, iv, "abilityStatistics"), Util.encryptDES(key, iv, Util.ObjectToJson(abilityStatistics.ToArray())));
        yield return StartCoroutine(postData("SZ121", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<System.Object>("SZ121", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }


    /// <summary>
    /// Fetches the server's table timestamps (SZ122) from the login host and delivers a
    /// List&lt;TableTimestamp&gt;. Only fun and pid are sent.
    /// </summary>
    public IEnumerator getTableTimestamp(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getTableTimestamp";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ122"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ122", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<TableTimestamp>>("SZ122", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Fetches system messages (SZ123) for this system type, sent under the field name platform,
    /// and delivers a List&lt;SystemMessage&gt;.
    /// </summary>
    public IEnumerator getSystemMessageList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getSystemMessageList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ123"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "platform"), Util.encryptDES(key, iv, Util.getSystemType()));
        yield return StartCoroutine(postData("SZ123", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<SystemMessage>>("SZ123", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Reports mission progress (SZ124) with a type and id for the current student, and delivers a
    /// List&lt;MissionRewards&gt; as info.
    /// </summary>
    public IEnumerator updateMission(string type, string id, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=updateMission";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // The request is made only when IsLoginWithOutLogin is true on the StudentInfoManager.
        // Otherwise the coroutine ends at once, with no network call, callback or indicator
        // change.
        if (studentInfoManager.IsLoginWithOutLogin)
        {
            Student student = studentInfoManager.Student;
            WWWForm form = new WWWForm();
            form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ124"));
            form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
            form.AddField(Util.encryptDES(key, iv, "type"), Util.encryptDES(key, iv, type));
            form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
            form.AddField(Util.encryptDES(key, iv, "id"), Util.encryptDES(key, iv, id));
            yield return StartCoroutine(postData("SZ124", url, form));
            if (httpRequest.error != null)
            {
                ShowError(httpRequest.error);
                yield break;
            }
            if (httpRequest.isDone)
            {
                string ret = httpRequest.text;
                ret = Util.decryptDES(key, iv, ret);
                Hashtable retObj = this.checkRequestResult<List<MissionRewards>>("SZ124", System.Text.Encoding.Default.GetString(form.data), ret);
                target.SendMessage(function, retObj);
            }
        }
        else
        {
            yield break;
        }

    }

    /// <summary>
    /// Fetches the signed-in student's achievements (SZ125) from the API host and delivers a
    /// List&lt;StudentAchievement&gt;.
    /// </summary>
    public IEnumerator getStudentAchievement(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getStudentAchievement";
        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ125"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
        yield return StartCoroutine(postData("SZ125", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<StudentAchievement>>("SZ125", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }

    }

    /// <summary>
    /// Fetches the product's full achievement list (SZ126) from the login host, without a student
    /// id, and delivers a List&lt;Achievement&gt;.
    /// </summary>
    public IEnumerator getAchievementList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getAchievementList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ126"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ126", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<Achievement>>("SZ126", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }

    }
    /// <summary>
    /// Fetches the mini games for a day (SZ127) with the client type and delivers a
    /// List&lt;MiniGame&gt;. dayId is sent as given.
    /// </summary>
    public IEnumerator getDayGames(string dayId, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getDayGames";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ127"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayId));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        yield return StartCoroutine(postData("SZ127", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<MiniGame>>("SZ127", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }

    }
    /// <summary>
    /// Fetches the pinyin day list (SZ128) from the login host and delivers a
    /// List&lt;PinyinDay&gt;. Only fun and pid are sent.
    /// </summary>
    public IEnumerator getPinyinDayList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getPinyinDayList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ128"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ128", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<PinyinDay>>("SZ128", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the pinyin list (SZ129) from the login host and delivers a List&lt;Pinyin&gt;. Only
    /// fun and pid are sent.
    /// </summary>
    public IEnumerator getPinyinList(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getPinyinList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ129"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ129", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<Pinyin>>("SZ129", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Requests download locations for a set of pinyin entries in a day (SZ130) and delivers a
    /// List&lt;DownloadUrl&gt;. The entries are sent as one comma-separated ids field.
    /// </summary>
    public IEnumerator getPinyinResourceList(string dayId, List<Pinyin> pinyinList, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        // Builds the id list with no leading or trailing comma. For ids 3, 8 and 15 the result is
        // "3,8,15". An empty list leaves the empty string, and pinyinList must not be null. An
        // entry whose Id turns into an empty string leaves ids empty, so the next id is added
        // without a comma.
        string ids = string.Empty;
        foreach (Pinyin p in pinyinList)
        {
            if (ids.Equals(string.Empty))
            {
                ids += p.Id;
            }
            else
            {
                ids += "," + p.Id;
            }
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getPinyinResourceList";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ130"));
        form.AddField(Util.encryptDES(key, iv, "ids"), Util.encryptDES(key, iv, ids));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayId));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        yield return StartCoroutine(postData("SZ130", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<DownloadUrl>>("SZ130", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Updates the signed-in student's pinyin study task (SZ131) on the API host and delivers a
    /// PinyinStudyTask as info.
    /// </summary>
    public IEnumerator updatePinyinStudyTask(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=updatePinyinStudyTask";
        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ131"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ131", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<PinyinStudyTask>("SZ131", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Updates the student's study task for a given day (SZ132). The reply is parsed with
    /// LoginReturnObj as the Info type, the same type login uses.
    /// </summary>
    public IEnumerator updateStudyTask(string dayId, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=updateStudyTask";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ132"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayId));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ132", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<LoginReturnObj>("SZ132", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Sets a character's state for the current student (SZ133) from cid and characterState, and
    /// delivers a CharacterAmount as info.
    /// </summary>
    public IEnumerator setCharacterState(string cid, string characterState, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=setCharacterState";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ133"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "characterState"), Util.encryptDES(key, iv, characterState));
        form.AddField(Util.encryptDES(key, iv, "cid"), Util.encryptDES(key, iv, cid));
        yield return StartCoroutine(postData("SZ133", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<CharacterAmount>("SZ133", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the timestamp of the student's character statistics (SZ134) from the login host and
    /// delivers a CharacterStatisticTimestamp.
    /// </summary>
    public IEnumerator getCharacterStatisticsTimestamp(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getCharacterStatisticsTimestamp";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ134"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ134", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<CharacterStatisticTimestamp>("SZ134", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Fetches the timestamp of the student's ability statistics (SZ135) and delivers an
    /// AbilityStatisticTimestamp. The action name in the URL is spelled exactly as the server route
    /// must match.
    /// </summary>
    public IEnumerator getAbilityStatisticsTimestamp(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getAbilityrStatisticsTimestamp";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ135"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ135", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<AbilityStatisticTimestamp>("SZ135", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the student's character statistics (SZ136). The sid sent comes from the global
    /// StudentInfoManager, not from the sid argument, and info is a CharacterStatisticsRemote.
    /// </summary>
    public IEnumerator getCharacterStatistics(string sid, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getCharacterStatistics";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ136"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ136", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<CharacterStatisticsRemote>("SZ134", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }

    }
    /// <summary>
    /// Fetches the student's ability statistics (SZ137) and delivers an AbilityStatisticsRemote.
    /// Like getCharacterStatistics, it sends the global student's sid and leaves the sid argument
    /// unread.
    /// </summary>
    public IEnumerator getAbilityStatistics(string sid, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getAbilityStatistics";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ137"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ137", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<AbilityStatisticsRemote>("SZ137", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the student's most recent games (SZ138), with limit fixed at "3", and delivers them
    /// as a List&lt;AbilityStatistics&gt;.
    /// </summary>
    public IEnumerator getRecentGames(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getRecentGames";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ138"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "limit"), Util.encryptDES(key, iv, "3"));
        yield return StartCoroutine(postData("SZ138", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<AbilityStatistics>>("SZ138", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Uploads a poem recording (SZ139) for the current student. This form carries no pid field.
    /// The reply Info is untyped.
    /// </summary>
    public IEnumerator savePoemRecord(byte[] sound, string poemId, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=savePoemRecord";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ139"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "poemId"), Util.encryptDES(key, iv, poemId));
        // The audio goes in as a plain-named file part, "file", named after the poem id, for
        // example "12.wav" for poemId "12", with the audio/x-wav type. sound must not be null.
        form.AddBinaryData("file", sound, poemId + ".wav", "audio/x-wav");
        yield return StartCoroutine(postData("SZ139", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<System.Object>("SZ139", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }
    /// <summary>
    /// Fetches the student's stored recording for a poem (SZ140) from the API host. The decrypted
    /// reply is logged, then parsed with DownloadUrl as Info.
    /// </summary>
    public IEnumerator getPoemRecord(string poemId, GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getPoemRecord";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ140"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "poemId"), Util.encryptDES(key, iv, poemId));
        yield return StartCoroutine(postData("SZ140", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Debug.Log(ret);
            Hashtable retObj = this.checkRequestResult<DownloadUrl>("SZ140", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the student's ability statistics for one day (SZ141) and delivers a
    /// List&lt;AbilityStatistics&gt;. The parameter order is target, dayId, function, which differs
    /// from getDayContent.
    /// </summary>
    public IEnumerator getAbilityStatisticByDayId(GameObject target, string dayId, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getAbilityStatisticByDayId";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ141"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayId));
        yield return StartCoroutine(postData("SZ141", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<AbilityStatistics>>("SZ141", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }

    }
    /// <summary>
    /// Adds stars to a day for the current student (SZ142). starCount becomes text by concatenation
    /// before encryption, so 3 is sent as "3", and the reply is a DayStarsRemote.
    /// </summary>
    public IEnumerator addDayStars(GameObject target, string dayId, int starCount, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=addDayStars";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ142"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayId));
        form.AddField(Util.encryptDES(key, iv, "starCount"), Util.encryptDES(key, iv, starCount + ""));
        yield return StartCoroutine(postData("SZ142", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<DayStarsRemote>("SZ142", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }

    }
    /// <summary>
    /// Fetches the student's day stars (SZ143) from the login host and delivers a DayStarsRemote,
    /// the same Info type addDayStars returns.
    /// </summary>
    public IEnumerator getDayStars(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getDayStars";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ143"));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ143", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<DayStarsRemote>("SZ143", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }

    }

    /// <summary>
    /// Same as getCacheDownloadList (count, client type and the student's sid), but for one day
    /// (SZ144) with an added dayId field. info is again a DownloadObj.
    /// </summary>
    public IEnumerator getCacheDownloadListByDayId(GameObject target, string dayId, string num, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getCacheDownloadListByDayId";
        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ144"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "num"), Util.encryptDES(key, iv, num));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, student.Sid));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, dayId));
        yield return StartCoroutine(postData("SZ144", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<DownloadObj>("SZ144", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Asks the login host to create an account automatically (SZ145), sending only fun and pid,
    /// and delivers the new Student as info. No student needs to be signed in.
    /// </summary>
    public IEnumerator autoRegister(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=autoRegister";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ145"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        yield return StartCoroutine(postData("SZ145", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<Student>("SZ145", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches the study task history (SZ146) ending at the day of the StudentInfoManager's current
    /// StudyTask, with num fixed at "7", and delivers a List&lt;StudyTask&gt;.
    /// </summary>
    public IEnumerator getStudyTaskHis(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getStudyTaskHis";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ146"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        // StudyTask must be set on the manager before this call, since its DayId is read directly.
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, studentInfoManager.StudyTask.DayId));
        form.AddField(Util.encryptDES(key, iv, "num"), Util.encryptDES(key, iv, "7"));
        yield return StartCoroutine(postData("SZ146", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = this.checkRequestResult<List<StudyTask>>("SZ146", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    /// <summary>
    /// Fetches combined game and character statistics (SZ147) for the current study-task day, with
    /// num fixed at "90". The decrypted reply is logged before being parsed as an
    /// AbilityAndCharacterStatistics.
    /// </summary>
    public IEnumerator getGameAndCharacterStatistics(GameObject target, string function)
    {
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=getGameAndCharacterStatistics";
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "SZ147"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "sid"), Util.encryptDES(key, iv, studentInfoManager.Student.Sid));
        form.AddField(Util.encryptDES(key, iv, "dayId"), Util.encryptDES(key, iv, studentInfoManager.StudyTask.DayId));
        form.AddField(Util.encryptDES(key, iv, "num"), Util.encryptDES(key, iv, "90"));
        yield return StartCoroutine(postData("SZ147", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            ret = Util.decryptDES(key, iv, ret);
            Debug.Log(ret);
            Hashtable retObj = this.checkRequestResult<AbilityAndCharacterStatistics>("SZ147", System.Text.Encoding.Default.GetString(form.data), ret);
            target.SendMessage(function, retObj);
        }
    }

    //加载
    public IEnumerator loadWrite(GameObject target, string function, string id)
    {
        // Posts PY001 with an id to the loadWrite action on the login host. Unlike the other
        // requests, the reply text is sent to the target as is, with no decryption and no
        // checkRequestResult. The receiver therefore gets a string, not a Hashtable, and the
        // indicator is not lowered here.
        nowTarget = target;
        if (target == null)
        {
            target = gameObject;
        }
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + "/?m=Index&a=loadWrite";
        WWWForm form = new WWWForm();
        form.AddField(Util.encryptDES(key, iv, "fun"), Util.encryptDES(key, iv, "PY001"));
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "id"), Util.encryptDES(key, iv, id));
        yield return StartCoroutine(postData("PY001", url, form));
        if (httpRequest.error != null)
        {
            ShowError(httpRequest.error);
            yield break;
        }
        if (httpRequest.isDone)
        {
            string ret = httpRequest.text;
            // A null function skips the callback, and DontRequireReceiver keeps a missing receiver
            // method from being logged as an error.
            if (function != null)
            {
                target.SendMessage(function, ret, SendMessageOptions.DontRequireReceiver);
            }
        }
    }



}
