/*
 * Serves table data to callers from a local database and refreshes a table from the server when
 * its stored timestamp is older than the server's. Each public Query method first checks login or
 * whether timestamps are available. It then either returns rows from dbManager at once, or starts
 * a dataRequestAPIImp coroutine and returns null (or -1), naming one of its private callbacks. On
 * code "1", that callback empties the table, inserts the received rows in a transaction and
 * records the new timestamp. It then sends a parameterless message to the caller saved in
 * remoteCallbackTarget and remoteCallbackFunction; since the message carries no data, the caller
 * must query again to read the rows. Server table timestamps come either from StudentInfoManager
 * or from a separate timestamp request, and are kept both as a list and as a dictionary keyed by
 * table name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Requests run through StartCoroutine on this component, and each request is handed this
/// gameObject plus the name of a private Hashtable method here. The callbacks must therefore stay
/// on this class under exactly those names.
/// </summary>
public class RemoteDataManager : MonoBehaviour {

    /// <summary>
    /// Used for every local read and write. Start and the three Check...IsLasted methods fill it
    /// from the global registry when the Inspector left it empty; all other methods use it as it
    /// stands.
    /// </summary>
    public DBManager dbManager;

    /// <summary>
    /// Supplies the request coroutines. Each one receives this gameObject and the string name of
    /// the private method that takes its Hashtable result.
    /// </summary>
    public DataRequestAPIImp dataRequestAPIImp;

    /// <summary>
    /// Server timestamps looked up by TableName, built by the RemoteTableTimestamps setter. It is
    /// null until the first assignment, and until then getRemoteTableTimestampValue returns null
    /// for every key.
    /// </summary>
    private Dictionary<string, TableTimestamp> remoteTableTimestampsDic;

    /// <summary>
    /// The list last assigned through RemoteTableTimestamps. CheckTableTimestampIsLoad reads null
    /// here as meaning the server timestamps are not loaded yet.
    /// </summary>
    private List<TableTimestamp> remoteTableTimestamps;

    /// <summary>
    /// The single caller slot shared by every Query method. A request started before an earlier one
    /// returns overwrites it, so whichever callback finishes later notifies the most recently saved
    /// caller.
    /// </summary>
    public GameObject remoteCallbackTarget;

    /// <summary>
    /// Method name invoked through SendMessage on remoteCallbackTarget with no argument.
    /// DontRequireReceiver means a target without such a method is passed over without an error.
    /// </summary>
    public string remoteCallbackFunction;

    private void ShowError(string msg)
    {
    }

    /// <summary>
    /// Assigning the list also loads each of its entries into remoteTableTimestampsDic; the getter
    /// returns the list exactly as assigned.
    /// </summary>
    public List<TableTimestamp> RemoteTableTimestamps
    {
        get
        {
            return remoteTableTimestamps;
        }
        set
        {
            remoteTableTimestamps = value;
            // Created on first use and reused afterwards. Names that appeared in an earlier list
            // but are absent from the new one keep their old entries.
            if(remoteTableTimestampsDic == null)
            {
                remoteTableTimestampsDic = new Dictionary<string, TableTimestamp>();
            }
            // The value is iterated here, so it must not be null. Remove before Add replaces an
            // existing key instead of throwing on a duplicate. When one list holds the same
            // TableName twice, the later entry wins.
            foreach (TableTimestamp table in remoteTableTimestamps)
            {
                remoteTableTimestampsDic.Remove(table.TableName);
                remoteTableTimestampsDic.Add(table.TableName, table);
            }
        }
    }


//同步数据部分
    /// <summary>
    /// 获取远程表数据
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public TableTimestamp getRemoteTableTimestampValue(string key)
    {
        // Null both before any timestamps were assigned and for a table name the server did not
        // list. CheckTableIsLasted treats either case as stale.
        if (remoteTableTimestampsDic == null) return null;
        else
        {
            TableTimestamp value;
            if(remoteTableTimestampsDic.TryGetValue(key, out value))
            {
                return value;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// 判断数据表中的数据是否为最新数据。
    /// 返回true，表示数据表中的数据是最新数据，无需重新请求
    /// 返回false，表示本地数据无法，需要通过网络进行重新请求
    /// </summary>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public bool CheckTableIsLasted(string tableName)
    {
        // Looked up here as well as in Start, because another component may call in before this
        // component's Start has run.
        if(dbManager == null)
        {
            dbManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
        }
        // Copies any list StudentInfoManager already holds before comparing, so timestamps that
        // reached it after the previous check are used.
        InitRemoteTableTimestamp();
        TableTimestamp remote = getRemoteTableTimestampValue(tableName);
        TableTimestamp local = dbManager.FindTableTimestampByKey(tableName);
        // The local table is current when its timestamp is at least the remote one. For example,
        // local 100 with remote 120 means stale and a fetch; local 120 with remote 120 means the
        // local rows are used. A table the server did not list (or no remote timestamps yet) is
        // fetched too.
        if (local == null || remote == null || local.Timestamp < remote.Timestamp)
        {
            return false;
        }
        else if(local != null || local.Timestamp == remote.Timestamp)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Compares the student's local character statistics stamp with the remote one held by
    /// StudentInfoManager. The Query methods confirm that remote stamp is loaded first. A missing
    /// local stamp, or an older one (for example local LastUpdateTime 5 against remote 7), returns
    /// false and leads to a fetch.
    /// </summary>
    public bool CheckCharacterStatisticsTimestampIsLasted(string sid)
    {
        if (dbManager == null)
        {
            dbManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
        }
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // Stored there by InitCharacterStatisticsTimestamp when the stamp request succeeds.
        CharacterStatisticTimestamp remote = studentInfoManager.CharacterStatisticsTimeStamp;
        CharacterStatisticTimestamp local = dbManager.FindCharacterStatisticTimestampBySid(sid);
        if (local == null || local.LastUpdateTime < remote.LastUpdateTime)
        {
            return false;
        }
        else if(local != null || local.LastUpdateTime == remote.LastUpdateTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same comparison as the character statistics check, using AbilityStatisticsTimeStamp and the
    /// ability stamp stored per sid in the database.
    /// </summary>
    public bool CheckAbilityStatisticsTimestampIsLasted(string sid)
    {
        if (dbManager == null)
        {
            dbManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
        }
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // Stored there by InitAbilityStatisticsTimestamp when its request succeeds.
        AbilityStatisticTimestamp remote = studentInfoManager.AbilityStatisticsTimeStamp;
        AbilityStatisticTimestamp local = dbManager.FindAbilityStatisticTimestampBySid(sid);
        if (local == null || local.LastUpdateTime < remote.LastUpdateTime)
        {
            return false;
        }
        else if (local != null || local.LastUpdateTime == remote.LastUpdateTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查数据表数据数据加载状况
    /// 返回true，表示已经加载
    /// 返回false，表示未加载
    /// </summary>
    /// <returns></returns>
    public bool CheckTableTimestampIsLoad()
    {
        // Runs the StudentInfoManager copy first, so this returns true once either that copy or
        // InitRemoteTableTimestampWithOutLogin has set remoteTableTimestamps. A non-null empty
        // list also counts as loaded.
        InitRemoteTableTimestamp();
        if (remoteTableTimestamps == null) return false;
        else return true;
    }

    public bool CheckCharacterStatisticsTimestampIsLoad()
    {
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // True once StudentInfoManager holds a remote character statistics stamp, which
        // InitCharacterStatisticsTimestamp places there.
        if (studentInfoManager.CharacterStatisticsTimeStamp == null) return false;
        else return true;
    }

    public bool CheckAbilityStatisticsTimestampIsLoad()
    {
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // True once StudentInfoManager holds a remote ability statistics stamp, placed there by
        // InitAbilityStatisticsTimestamp.
        if (studentInfoManager.AbilityStatisticsTimeStamp == null) return false;
        else return true;
    }

    /// <summary>
    /// 更新数据表时间戳
    /// </summary>
    /// <param name="value"></param>
    public void UpdateTableTimestamp(TableTimestamp value)
    {
        // The UpdateLocal methods pass in the server's stamp for the table they refreshed. That
        // stamp is null when the server did not list the table.
        dbManager.UpdateTableTimestamp(value);
    }

    /// <summary>
    /// 插入数据表时间戳
    /// </summary>
    /// <param name="value"></param>
    public void InsertTableTimestamp(TableTimestamp value)
    {
        dbManager.InsertTableTimestamp(value);
    }


    /// <summary>
    /// 检查学生账号是否已经登陆,或者是未登陆情况下已经成功初始化系统数据
    /// </summary>
    /// <returns></returns>
    private bool CheckLogin()
    {
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // Reads the IsLogin flag alone. Methods guarded by this return null without starting any
        // request when it is false, and their caller receives no later message.
        return studentInfoManager.IsLogin;
    }


    //数据获取请求部分
    //Day

    /// <summary>
    /// 查询本地数据库中day数据，返回DayWithPage，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public DayWithPage QueryDayList(int page, int limit,GameObject target,string function)
    {
        // Not logged in means no local read and no fetch. The caller gets null and is never
        // notified.
        if (!CheckLogin()) return null;
        // Fresh local rows are returned at once. Otherwise the method falls through to return
        // null, and the rows come later through the callback.
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_DAY))
        {
            return dbManager.QueryDayByPage(page, limit);
        }
        else
        {
            // Saved before the request starts so the callback knows which object and method to
            // notify.
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            // Page and limit are not part of the request. After the refresh the caller calls
            // again, and the page is then read from the local table.
            StartCoroutine(dataRequestAPIImp.getDayList(gameObject, "QueryDayListRemoteCallBack"));
        }
        return null;
    }

    /// <summary>
    /// Writes the fetched rows and the server's stamp in one transaction, then notifies the saved
    /// caller. If an insert throws, the loop stops, the stamp update is skipped and the exception
    /// is dropped. The caller is still notified, and the local stamp stays older than the remote
    /// one, so the next check fetches again.
    /// </summary>
    private void UpdateLocalDataDay(List<Day> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (Day value in list)
            {
                dbManager.InsertDay(value);
            }
            // Storing the server's stamp as the local one is what lets the next CheckTableIsLasted
            // for this table compare equal and read locally.
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_DAY));
        }
        catch (System.Exception e)
        {
        }
        // Runs whether or not the try block finished, so any rows inserted before a failure are
        // kept.
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Receives the request result: a ServerMessage under "message" and, when its code is "1", the
    /// row list under "info".
    /// </summary>
    private void QueryDayListRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            // The table is emptied before the new rows go in, so a refresh replaces the rows
            // rather than merging with them. The clear runs before, and outside, the transaction
            // that UpdateLocalDataDay opens.
            ClearTable(GlobalStaticParameter.TABLE_DAY);
            // The as cast yields null if "info" is not a List<Day>. The insert loop then throws
            // inside its try, leaving the table empty and its stamp unchanged, while the caller is
            // still notified.
            List<Day> list = ret["info"] as List<Day>;
            UpdateLocalDataDay(list);
        }
        else
        {
            // On a failure code nothing is cleared or written, and the saved caller is not
            // notified.
            ShowError(message.Message);
        }
    }

    //DictCharacter
    /// <summary>
    /// 查询本地数据库中DictCharacter数据，返回DictCharacterWithPage，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="bid"></param>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public DictCharacterWithPage QueryDictCharacterList(string bid,int page,int limit,GameObject target,string function)
    {
        if (!CheckLogin()) return null;
        // Freshness is judged for the whole book-character table, not separately per bid.
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_BOOK_CHARACTER))
        {
            return dbManager.QueryDictCharacterByPage(bid, page, limit);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            // Only this fetch carries bid. Its callback still empties the whole
            // TABLE_BOOK_CHARACTER table before inserting the rows from the response.
            StartCoroutine(dataRequestAPIImp.getDictCharacterList(bid,gameObject, "QueryDictCharacterRemoteCallBack"));
        }
        return null;
    }

    private void UpdateLocalDictCharacter(List<DictCharacter> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (DictCharacter value in list)
            {
                dbManager.InsertDictCharacter(value);
            }
            // The stamp stored is the one for TABLE_BOOK_CHARACTER, the same key
            // QueryDictCharacterList checks.
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_BOOK_CHARACTER));
        }
        catch (System.Exception e)
        {
        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }

    private void QueryDictCharacterRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_BOOK_CHARACTER);
            List<DictCharacter> list = ret["info"] as List<DictCharacter>;
            UpdateLocalDictCharacter(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //Read
    /// <summary>
    /// 查询本地数据库中Read数据，返回ReadWithPage，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public ReadWithPage QueryReadList(int page, int limit, GameObject target, string function)
    {
        if (!CheckLogin()) return null;
        // Same login, freshness and deferred-fetch steps as the Day flow, applied to TABLE_READ.
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_READ))
        {
            return dbManager.QueryReadByPage(page, limit);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            // The reply goes to QueryReadRemoteCallBack, which replaces TABLE_READ and then stores
            // its stamp through UpdateLocalRead.
            StartCoroutine(dataRequestAPIImp.getReadList(gameObject, "QueryReadRemoteCallBack"));
        }
        return null;
    }

    private void UpdateLocalRead(List<Read> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (Read value in list)
            {
                dbManager.InsertRead(value);
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_READ));
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }

    private void QueryReadRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_READ);
            List<Read> list = ret["info"] as List<Read>;
            UpdateLocalRead(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //ProductVersion
    /// <summary>
    /// 查询本地数据库中ProductVersion数据，返回ProductVersion，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public ProductVersion QueryLastProductVersion(GameObject target, string function)
    {
        // Works without login. If the server timestamps are not known yet, they are requested
        // first and the caller gets null. When they arrive, InitRemoteTableTimestampWithOutLogin
        // notifies the caller, whose retry passes this check and may start a second request for
        // the version rows themselves.
        if (!CheckTableTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getTableTimestamp(gameObject, "InitRemoteTableTimestampWithOutLogin"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return null;
        }
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_VERSION))
        {
            // dbManager picks the latest version from the stored rows.
            return dbManager.QueryLastProductVersion();
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getVersionList(gameObject, "QueryProductVersionRemoteCallBack"));
        }
        return null;
    }

    private void UpdateLocalProductVersion(List<ProductVersion> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (ProductVersion value in list)
            {
                dbManager.InsertProductVersion(value);
            }
            // The whole fetched version list is stored under the TABLE_VERSION stamp;
            // QueryLastProductVersion selects from it locally.
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_VERSION));
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QueryProductVersionRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_VERSION);
            List<ProductVersion> list = ret["info"] as List<ProductVersion>;
            UpdateLocalProductVersion(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //ProductInfo
    /// <summary>
    /// 查询本地数据库中ProductInfo数据，返回ProductInfo，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="code"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public ProductInfo QueryProductInfo(string code, GameObject target, string function)
    {
        // No login or timestamp-load check here. Until remote timestamps are loaded,
        // CheckTableIsLasted returns false, so each call starts a fetch.
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_PRODUCT_INFO))
        {
            try
            {
                // A UnityException from the local query is rethrown as a new UnityException
                // carrying only its message. Other exception types pass through unchanged.
                return dbManager.QueryProductInfo(code);
            } catch(UnityException e){
                throw new UnityException(e.Message);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            // The product code is not part of the request. The list is fetched, and the code is
            // looked up locally when the caller retries.
            StartCoroutine(dataRequestAPIImp.getProductInfoList(gameObject, "QueryProductInfoRemoteCallBack"));
        }
        return null;
    }

    private void UpdateLocalProductInfo(List<ProductInfo> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (ProductInfo value in list)
            {
                dbManager.InsertProductInfo(value);
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_PRODUCT_INFO));
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }

    private void QueryProductInfoRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_PRODUCT_INFO);
            List<ProductInfo> list = ret["info"] as List<ProductInfo>;
            UpdateLocalProductInfo(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //ProductShow

    /// <summary>
    /// 查询本地数据库中ProductShow数据，返回ProductShowWithPage，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public ProductShowWithPage QueryProductShowWithPage(int page, int limit, GameObject target, string function)
    {
        // Same missing guards and the same rethrow as QueryProductInfo, applied to the paged
        // ProductShow query.
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_PRODUCT_SHOW))
        {
            try
            {
                return dbManager.QueryProductShowWithPage(page, limit);
            }
            catch (UnityException e)
            {
                throw new UnityException(e.Message);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getProductShowList(gameObject, "QueryProductShowRemoteCallBack"));
        }
        return null;
    }

    /// <summary>
    /// 查询本地数据库中ProductShow数据，返回ProductShow，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="serviceId"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public ProductShow QueryProductShow(string productId, string serviceId, GameObject target, string function)
    {
        // Shares the ProductShow table check, fetch and callback with QueryProductShowWithPage, so
        // a refresh started by either call serves both.
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_PRODUCT_SHOW))
        {
            try
            {
                return dbManager.QueryProductShow(productId, serviceId);
            }
            catch (UnityException e)
            {
                throw new UnityException(e.Message);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getProductShowList(gameObject, "QueryProductShowRemoteCallBack"));
        }
        return null;
    }
    private void UpdateLocalProductShow(List<ProductShow> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (ProductShow value in list)
            {
                dbManager.InsertProductShow(value);
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_PRODUCT_SHOW));
        }
        catch (System.Exception e)
        {
            // Here the exception message is handed to ShowError, whereas most other UpdateLocal
            // methods drop it. Commit and the notification still follow.
            ShowError(e.Message);
        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QueryProductShowRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_PRODUCT_SHOW);
            List<ProductShow> list = ret["info"] as List<ProductShow>;
            UpdateLocalProductShow(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //Poem
    /// <summary>
    /// 查询本地数据库中Poem数据，返回PoemWithPage，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="type"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public PoemWithPage QueryPoemWithPage(int page, int limit, string type, GameObject target, string function)
    {
        // The table key is TABLE_POEM_SREAD. The type filter applies only to the local query; the
        // fetch takes no type.
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_POEM_SREAD))
        {
            try
            {
                return dbManager.QueryPoemWithPage(page, limit,type);
            }
            catch (UnityException e)
            {
                throw new UnityException(e.Message);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getPoemList(gameObject, "QueryPoemRemoteCallBack"));
        }
        return null;
    }
    private void UpdateLocalPoem(List<Poem> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (Poem value in list)
            {
                dbManager.InsertPoem(value);
            }
            // Recorded only if every poem inserted without throwing; otherwise the old stamp
            // remains and the table is fetched again on the next query.
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_POEM_SREAD));
        }
        catch (System.Exception e)
        {
            ShowError(e.Message);
        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QueryPoemRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_POEM_SREAD);
            List<Poem> list = ret["info"] as List<Poem>;
            UpdateLocalPoem(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //SystemMessage

    /// <summary>
    /// 查询本地数据库中SystemMessage数据，返回SystemMessageWithPage，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public SystemMessageWithPage QuerySystemMessageWithPage(int page, int limit, GameObject target, string function)
    {
        // Same two-step start as QueryLastProductVersion: server timestamps first, then the
        // message rows if they are stale.
        if (!CheckTableTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getTableTimestamp(gameObject, "InitRemoteTableTimestampWithOutLogin"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return null;
        }
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_SYSTEM_MESSAGE))
        {
            return dbManager.QuerySystemMessageWithPage(page, limit);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            // The callback is named only by this string, and nothing else in the class refers to
            // that method, so renaming it means changing this text exactly, spelling included.
            StartCoroutine(dataRequestAPIImp.getSystemMessageList(gameObject, "QuerySystemMessagRemoteCallBack"));
        }
        return null;
    }

    /// <summary>
    /// 查询本地数据库中SystemMessage数据，返回未读信息数，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回-1，等待重新请求数据。
    /// </summary>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public int QueryUnReadSystemMessage(GameObject target, string function)
    {
        // Here -1 signals pending data rather than a count. Once notified, the caller calls again
        // to get the number.
        if (!CheckTableTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getTableTimestamp(gameObject, "InitRemoteTableTimestampWithOutLogin"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return -1;
        }
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_SYSTEM_MESSAGE))
        {
            // The unread count is computed from local rows. The fetch below brings the message
            // rows, and the count is taken after the caller's retry.
            return dbManager.QueryUnReadSystemMessage();
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getSystemMessageList(gameObject, "QuerySystemMessagRemoteCallBack"));
        }
        return -1;
    }
    private void UpdateLocalSystemMessage(List<SystemMessage> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (SystemMessage value in list)
            {
                dbManager.InsertSystemMessage(value);
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_SYSTEM_MESSAGE));
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QuerySystemMessagRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_SYSTEM_MESSAGE);
            List<SystemMessage> list = ret["info"] as List<SystemMessage>;
            UpdateLocalSystemMessage(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //Achievement
    /// <summary>
    /// 查询本地数据库中Achievement数据，返回AchievementWithPage，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public AchievementWithPage QueryAchievementWithPage(string[] ids, int page, int limit, GameObject target, string function)
    {
        // The ids filter only the local query. The fetch takes no ids, and the callback replaces
        // the whole TABLE_ACHIEVEMENT table.
        if (!CheckTableTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getTableTimestamp(gameObject, "InitRemoteTableTimestampWithOutLogin"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return null;
        }
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_ACHIEVEMENT))
        {
            return dbManager.QueryAchievementWithPage(ids, page, limit);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getAchievementList(gameObject, "QueryAchievementRemoteCallBack"));
        }
        return null;
    }

    /// <summary>
    /// 查询本地数据库中的数据，返回List<Achievement>，如果本地数据过期则从远程请求，请求成功登陆下来替换，且返回最新数据
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public List<Achievement> QueryAchievementWithIds(string[] ids, GameObject target, string function)
    {
        if (!CheckTableTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getTableTimestamp(gameObject, "InitRemoteTableTimestampWithOutLogin"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return null;
        }
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_ACHIEVEMENT))
        {
            // Looks up the given ids in the local rows. Ids with no stored row depend on
            // dbManager's handling.
            return dbManager.QueryAchievementWithIds(ids);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getAchievementList(gameObject, "QueryAchievementRemoteCallBack"));
        }
        return null;
    }
    private void UpdateLocalAchievement(List<Achievement> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (Achievement value in list)
            {
                dbManager.InsertAchievement(value);
            }
            // Stores the TABLE_ACHIEVEMENT stamp that both achievement queries compare against.
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_ACHIEVEMENT));
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QueryAchievementRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_ACHIEVEMENT);
            List<Achievement> list = ret["info"] as List<Achievement>;
            UpdateLocalAchievement(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //PinyinDay
    /// <summary>
    /// 查询本地数据库中PinyinDay数据，如果本地数据过期则从远程请求，请求成功登陆下来替换。
    /// </summary>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public List<PinyinDay> QueryPinyinDayList(GameObject target, string function)
    {
        if (!CheckLogin()) return null;
        // Requires login, unlike the product and achievement queries. Freshness is checked against
        // TABLE_PINYIN_DAY.
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_PINYIN_DAY))
        {
            return dbManager.QueryPinyinDayList();
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            // The whole PinyinDay list is requested and later read back in full, since the local
            // query takes no arguments.
            StartCoroutine(dataRequestAPIImp.getPinyinDayList(gameObject, "QueryPinyinDayListRemoteCallBack"));
        }
        return null;
    }
    private void UpdateLocalPinyinDay(List<PinyinDay> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (PinyinDay value in list)
            {
                dbManager.InsertPinyinDay(value);
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_PINYIN_DAY));
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QueryPinyinDayListRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable(GlobalStaticParameter.TABLE_PINYIN_DAY);
            List<PinyinDay> list = ret["info"] as List<PinyinDay>;
            UpdateLocalPinyinDay(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //Pinyin
    /// <summary>
    /// 查询本地数据库中Pinyin数据，如果本地数据过期则从远程请求，请求成功登陆下来替换。
    /// </summary>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    public PinyinWithPage QueryPinyinWithPage(int page, int limit, GameObject target, string function)
    {
        if (!CheckLogin()) return null;
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_PINYIN))
        {
            return dbManager.QueryPinyinWithPage(page, limit);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getPinyinList(gameObject, "QueryPinyinListRemoteCallBack"));
        }
        return null;
    }
    /// <summary>
    /// Shares the TABLE_PINYIN check, fetch and callback with QueryPinyinWithPage. The texts value
    /// is used only by the local lookup.
    /// </summary>
    public List<Pinyin> QueryPinyinList(string texts, GameObject target, string function)
    {
        if (!CheckLogin()) return null;
        if (CheckTableIsLasted(GlobalStaticParameter.TABLE_PINYIN))
        {
            return dbManager.QueryPinyinList(texts);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getPinyinList(gameObject, "QueryPinyinListRemoteCallBack"));
        }
        return null;
    }
    private void UpdateLocalPinyin(List<Pinyin> list)
    {
        dbManager.BeginTransaction();
        try
        {
            foreach (Pinyin value in list)
            {
                dbManager.InsertPinyin(value);
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_PINYIN));
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QueryPinyinListRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            // A refresh started by either pinyin query empties and refills TABLE_PINYIN for both.
            ClearTable(GlobalStaticParameter.TABLE_PINYIN);
            List<Pinyin> list = ret["info"] as List<Pinyin>;
            UpdateLocalPinyin(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //CharacterStatistics
    public CharacterStatistics QueryCharacterStatistics(string sid, string cid, GameObject target, string function)
    {
        if (!CheckLogin()) return null;
        // Three gates apply in order: login, a loaded remote stamp, then the stamp comparison. A
        // missing stamp costs one round trip through InitCharacterStatisticsTimestamp before the
        // statistics can be requested on the retry.
        if (!CheckCharacterStatisticsTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getCharacterStatisticsTimestamp(gameObject, "InitCharacterStatisticsTimestamp"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return null;
        }
        if (CheckCharacterStatisticsTimestampIsLasted(sid))
        {
            return dbManager.QueryCharacterStatistics(sid, cid);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            // Fetches one student's statistics by sid. The reply holds a single
            // CharacterStatisticsRemote with a packed string, not a list of rows.
            StartCoroutine(dataRequestAPIImp.getCharacterStatistics(sid, gameObject, "QueryCharacterStatistcsRemoteCallBack"));
        }
        return null;
    }
    public List<CharacterStatistics> QueryCharacterStatisticsList(string sid, GameObject target, string function)
    {
        if (!CheckLogin()) return null;
        if (!CheckCharacterStatisticsTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getCharacterStatisticsTimestamp(gameObject, "InitCharacterStatisticsTimestamp"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return null;
        }
        if (CheckCharacterStatisticsTimestampIsLasted(sid))
        {
            return dbManager.QueryCharacterStatisticsList(sid);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getCharacterStatistics(sid, gameObject, "QueryCharacterStatistcsRemoteCallBack"));
        }
        return null;
    }
    /// <summary>
    /// Parses the packed statistics into rows for data.Sid and stores the remote stamp as the local
    /// one, inside one transaction, then notifies the saved caller.
    /// </summary>
    private void UpdateCharacterStatistics(CharacterStatisticsRemote data)
    {
        dbManager.BeginTransaction();
        try
        {
            string sid = data.Sid;
            string statistics = data.Statistics;
            // Writes the raw packed string to the Unity console on every refresh.
            Debug.Log(statistics);
            // The statistics arrive as one string: entries split by '|', each entry
            // "cid:study,answer,right,score". For example, "a:3,2,1,80" gives Id "a", StudyCount
            // 3, AnswerCount 2, RightCount 1 and Score 80. An empty string holds no entries.
            string[] infos = statistics.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach(string info in infos)
            {
                CharacterStatistics character = new CharacterStatistics();
                // Only the first two ':' parts of an entry are used. A malformed entry ends
                // parsing: for "a:3,2,1,80|b:1", row a is inserted, then datas[1] fails for b. The
                // stamp update is skipped, and Commit keeps row a.
                string cid = info.Split(':')[0];
                string[] datas = (info.Split(':')[1]).Split(',');
                character.Id = cid;
                character.Sid = sid;
                character.StudyCount = int.Parse(datas[0]);
                character.AnswerCount = int.Parse(datas[1]);
                character.RightCount = int.Parse(datas[2]);
                character.Score = int.Parse(datas[3]);
                dbManager.InsertCharacterStatistics(character);
            }
            StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
            // Records StudentInfoManager's remote stamp locally, only after every entry parsed.
            // That is the value the next CheckCharacterStatisticsTimestampIsLasted reads back.
            dbManager.UpdateCharacterStatisticTimestamp(studentInfoManager.CharacterStatisticsTimeStamp);
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QueryCharacterStatistcsRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            // Clears by literal table name rather than a GlobalStaticParameter constant. The clear
            // happens before parsing, so a parse failure leaves only the rows parsed before it.
            ClearTable("CharacterStatistics");
            CharacterStatisticsRemote data = ret["info"] as CharacterStatisticsRemote;
            UpdateCharacterStatistics(data);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //AbilityStatistics
    public AbilityStatistics QueryAbilityStatistics(string sid, string abilityType, GameObject target, string function)
    {
        if (!CheckLogin()) return null;
        // Mirrors the character statistics flow with the ability stamp, fetch and callback.
        if (!CheckAbilityStatisticsTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getAbilityStatisticsTimestamp(gameObject, "InitAbilityStatisticsTimestamp"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return null;
        }
        if (CheckAbilityStatisticsTimestampIsLasted(sid))
        {
            return dbManager.QueryAbilityStatistics(sid, abilityType);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            // Fetches one student's ability statistics by sid, as a single AbilityStatisticsRemote
            // holding a packed string.
            StartCoroutine(dataRequestAPIImp.getAbilityStatistics(sid, gameObject, "QueryAbilityStatisticsRemoteCallBack"));
        }
        return null;
    }
    public List<AbilityStatistics> QueryAbilityStatisticsList(string sid, GameObject target, string function)
    {
        if (!CheckLogin()) return null;
        if (!CheckAbilityStatisticsTimestampIsLoad())
        {
            StartCoroutine(dataRequestAPIImp.getAbilityStatisticsTimestamp(gameObject, "InitAbilityStatisticsTimestamp"));
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            return null;
        }
        if (CheckAbilityStatisticsTimestampIsLasted(sid))
        {
            return dbManager.QueryAbilityStatisticsList(sid);
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbackFunction = function;
            StartCoroutine(dataRequestAPIImp.getAbilityStatistics(sid, gameObject, "QueryAbilityStatisticsRemoteCallBack"));
        }
        return null;
    }
    private void UpdateAbilityStatistics(AbilityStatisticsRemote data)
    {
        dbManager.BeginTransaction();
        try
        {
            string sid = data.Sid;
            string statistics = data.Statistics;
            string[] infos = statistics.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string info in infos)
            {
                AbilityStatistics ability = new AbilityStatistics();
                // Each entry is "abilityType:gameTime,answerCount,rightCount,gameCount". The game
                // time has a dot decimal separator, whatever the device's culture.
                string abilityType = info.Split(':')[0];
                string[] datas = (info.Split(':')[1]).Split(',');
                ability.Sid = sid;
                ability.AbilityType = abilityType;
                // For example, "x:12.5,10,8,3" gives AbilityType "x", GameTime 12.5, AnswerCount
                // 10, RightCount 8 and GameCount 3.
                ability.GameTime = float.Parse(datas[0], System.Globalization.CultureInfo.InvariantCulture);
                ability.AnswerCount = int.Parse(datas[1]);
                ability.RightCount = int.Parse(datas[2]);
                ability.GameCount = int.Parse(datas[3]);
                dbManager.InsertAbilityStatistics(ability);
            }
            StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
            // Stores the remote ability stamp locally only after all entries parsed, so a failed
            // parse leaves the local stamp older and the data is fetched again.
            dbManager.UpdateAbilityStatisticTimestamp(studentInfoManager.AbilityStatisticsTimeStamp);
        }
        catch (System.Exception e)
        {

        }
        dbManager.Commit();
        remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
    }
    private void QueryAbilityStatisticsRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            // Emptied before the response is parsed, as in the character statistics callback.
            ClearTable("AbilityStatistics");
            AbilityStatisticsRemote data = ret["info"] as AbilityStatisticsRemote;
            UpdateAbilityStatistics(data);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    //Clear --用于数据强制清空
    private void ClearTable(string tableName)
    {
        // Used by every success callback before any rows are written.
        dbManager.ClearTable(tableName);
    }

    //Init--用于系统启动前数据初始化
    private void InitRemoteTableTimestamp()
    {
        // Copies the timestamp list StudentInfoManager already holds, but only when
        // IsLoginWithOutLogin is set and the list exists. Otherwise the current remote timestamps
        // are left as they are. Runs on every CheckTableIsLasted and CheckTableTimestampIsLoad
        // call, so the dictionary is refilled from that list on each check.
        GameObject go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
        if(go != null)
        {
            StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
            if (studentInfoManager.IsLoginWithOutLogin && studentInfoManager.TableTimestampList != null)
            {
                RemoteTableTimestamps = studentInfoManager.TableTimestampList;
            }
        }
    }
    //用于学生账户未登录
    private void InitRemoteTableTimestampWithOutLogin(Hashtable ret)
    {
        // Reply to the timestamp request started by the not-yet-loaded branches of the product
        // version, system message and achievement queries. Only timestamps are stored here; the
        // caller is notified so its retry can compare them and fetch rows if needed.
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            List<TableTimestamp> list = ret["info"] as List<TableTimestamp>;
            // Assigning through the property also fills the dictionary that
            // getRemoteTableTimestampValue reads.
            RemoteTableTimestamps = list;
            remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // On a failure code remoteTableTimestamps stays as it was, so the next guarded query
            // requests the timestamps again.
            ShowError(message.Message);
        }
    }
    //用于用户信息统计比较
    private void InitCharacterStatisticsTimestamp(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            // Kept on StudentInfoManager rather than on this component, because both the load
            // check and the freshness check read it from there.
            CharacterStatisticTimestamp value = ret["info"] as CharacterStatisticTimestamp;
            StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
            studentInfoManager.CharacterStatisticsTimeStamp = value;
            remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            ShowError(message.Message);
        }
    }
    //用户信息能力统计比较
    private void InitAbilityStatisticsTimestamp(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            // Kept on StudentInfoManager for the ability load and freshness checks, which read it
            // from there.
            AbilityStatisticTimestamp value = ret["info"] as AbilityStatisticTimestamp;
            StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
            studentInfoManager.AbilityStatisticsTimeStamp = value;
            remoteCallbackTarget.SendMessage(remoteCallbackFunction, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    // Use this for initialization
	void Start () {
        // Fills dbManager from the global registry only when the Inspector left it empty and the
        // registry has the object. If not, the Check...IsLasted methods try again when first
        // called.
        if (dbManager == null)
        {
            GameObject go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER);
            if (go != null)
            {
                dbManager = go.GetComponent<DBManager>();
            }
        }
	}

    private void Update()
    {
    }
}
