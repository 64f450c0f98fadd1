/*
 * Every login path (typed fields, the last stored Loginlog, or a newly registered student) ends in
 * the private Login, which keeps the password and starts the server request with LoginCallBack as
 * the reply method. RegisterCallBack passes the new student back into Login. A reply with code "1"
 * and data refills StudentInfoManager, stores the login, closes the window and then notifies
 * target. Any other reply goes to ShowRefusal.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// The login window: logs in with the typed sid and password (or the last Loginlog, or a newly
/// registered student), fills StudentInfoManager, keeps the Loginlog, then closes and sends
/// callbackMethod to target. A refusal shows the server's message.
/// </summary>
public class LoginWindowContral : MonoBehaviour
{
    public UIInput sidInput;
    public UIInput passwordInput;
    public GameObject target;
    public string callbackMethod;
    /// <summary>
    /// Password of the most recent Login call, which LoginCallBack copies onto the returned student
    /// before saving it; a second Login before the first reply overwrites it.
    /// </summary>
    private string password;

    /// <summary>
    /// Looked up through GlobalParameterDict on every access, not cached; DBManager below works the
    /// same way.
    /// </summary>
    private DataRequestAPIImp DataRequestAPIImp
    {
        get { return GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DATAREQUESTAPI).GetComponent<DataRequestAPIImp>(); }
    }

    private DBManager DBManager
    {
        get { return GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>(); }
    }

    public void Show()
    {
        TweenScale.Begin(gameObject, 0.3f, Vector3.one);
    }

    public void ShowNowSidAndDeleteSid(string sid)
    {
        sidInput.value = sid;
        // The stored login for this sid is removed, so LoginAuto won't reuse it; the password
        // field is left as it was.
        DBManager.DeleteLoginLog(sid);
        Show();
    }

    //用最后一次登录记录自动登录，没有记录时显示登录窗口
    public void LoginAuto()
    {
        Loginlog log = DBManager.GetLastLoginLog();
        if (log == null)
        {
            Show();
            return;
        }
        sidInput.value = log.Sid;
        Login(log.Sid, log.Password);
    }

    //登录按钮
    public void Login()
    {
        Login(sidInput.value, passwordInput.value);
    }

    private void Login(string sid, string password)
    {
        this.password = password;
        StartCoroutine(DataRequestAPIImp.login(gameObject, sid, password, "LoginCallBack"));
    }

    //试用按钮：注册一个新学生并登录
    public void Register()
    {
        StartCoroutine(DataRequestAPIImp.autoRegister(gameObject, "RegisterCallBack"));
    }

    private void RegisterCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        Student student = ret["info"] as Student;
        // A code other than "1" or a missing student counts as a refusal, and nothing is logged
        // in.
        if (!message.Code.Equals("1") || student == null)
        {
            ShowRefusal(message);
            return;
        }
        sidInput.value = student.Sid;
        Login(student.Sid, student.Password);
    }

    private void LoginCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        LoginReturnObj info = ret["info"] as LoginReturnObj;
        if (!message.Code.Equals("1") || info == null)
        {
            ShowRefusal(message);
            return;
        }
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // Logout runs before any field is set; CharacterAmount below is only replaced when the
        // reply has one, so otherwise it keeps whatever Logout left.
        studentInfoManager.Logout();
        info.Student.Password = password;
        studentInfoManager.Student = info.Student;
        studentInfoManager.IsLogin = true;
        studentInfoManager.StudentConfig = info.StudentConfig;
        studentInfoManager.StudyTask = info.StudyTask;
        studentInfoManager.PinyinStudyTask = info.PinyinStudyTask;
        if (info.CharacterAmount != null)
        {
            studentInfoManager.CharacterAmount = info.CharacterAmount;
        }
        studentInfoManager.StudentServiceList = info.StudentServiceList;
        studentInfoManager.TableTimestampList = info.TableTimestampList;
        studentInfoManager.GetDayStars();
        DBManager.InsertLoginLog(info.Student);
        // Close only starts a 0.3-second tween and a delayed Destroy, so the SendMessage below
        // still runs on a live object.
        Close();
        if (target != null && !string.IsNullOrEmpty(callbackMethod))
        {
            target.SendMessage(callbackMethod, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void ShowRefusal(ServerMessage message)
    {
        MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
        messageCenter.ShowMessageError(2f, message.Message);
        Show();
    }

    public void Close()
    {
        TweenScale.Begin(gameObject, 0.3f, Vector3.zero);
        Destroy(gameObject, 0.3f);
    }
}
