/*
 * Keeps a local SQLite database through a SimpleSQLManager found on the same GameObject, for login
 * records, sync timestamps, downloaded content, product data, messages, achievements, pinyin
 * lessons and study statistics. Start creates every table and then hands over to oldDbManager, so
 * no other method works before Start has run. Most records follow one pattern: Insert deletes by
 * key and then inserts, Update rewrites every column by key, and Query or Find reads rows back.
 * Selected columns pass through Util.encryptDES on the way in and Util.decryptDES on the way out,
 * all with the same key and iv fields. Errors are shown through ShowError, rethrown, or swallowed,
 * depending on the method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SimpleSQL;

/// <summary>
/// Needs a SimpleSQLManager component on the same GameObject and an OldDbManager assigned to
/// oldDbManager before Start runs, since Start uses both at once.
/// </summary>
public class DBManager : MonoBehaviour {
	/// <summary>
	/// Filled only in Start; every query method dereferences it, so a call made before Start throws
	/// NullReferenceException.
	/// </summary>
	private SimpleSQLManager sqlManager;
	public OldDbManager oldDbManager;
	/// <summary>
	/// key and iv are read once when the component is created and used for every encrypt and
	/// decrypt call below. Rows written under one key and iv pair cannot be read back by the
	/// substring logic here under another.
	/// </summary>
	private string key = GlobalStaticParameter.GLOBAL_KEY;
	private string iv = GlobalStaticParameter.GLOBAL_IV; 

	/// <summary>
	/// Unity creates MonoBehaviours itself, so this empty constructor does nothing; all setup
	/// happens in Start.
	/// </summary>
	public DBManager(){

	}

	/// <summary>
	/// Callers pair this with Commit; each statement run between the two goes through the same
	/// sqlManager.
	/// </summary>
	public void BeginTransaction(){
		sqlManager.BeginTransaction();
	}

	public void Commit(){
		sqlManager.Commit();
	}

	/// <summary>
	/// The table name is pasted into the statement text, because SQL parameters can bind values but
	/// not identifiers. Every row of that table is removed and the table itself remains.
	/// </summary>
	public void ClearTable(string tableName){
		string sql = "delete from "+tableName;
		sqlManager.Execute(sql);
	}

	/// <summary>
	/// Order matters: the component lookup must come first because InitTables uses sqlManager, and
	/// InitTables runs before MoveOldData so the tables it creates exist when that call is made.
	/// </summary>
	void Start () {
		sqlManager = gameObject.GetComponent<SimpleSQLManager>();
		InitTables();
		oldDbManager.MoveOldData();
	}

	//重建数据库表
	private void InitTables(){
		// Each CreateTable call builds a table from the mapped class of the same name; PinyinDay
		// is the one table built from hand-written SQL instead.
		sqlManager.CreateTable<Downloadlog>();
		sqlManager.CreateTable<Loginlog>();
		sqlManager.CreateTable<Day>();
		sqlManager.CreateTable<DictCharacter>();
		sqlManager.CreateTable<Read>();
		sqlManager.CreateTable<ProductVersion>();
		sqlManager.CreateTable<ProductInfo>();
		sqlManager.CreateTable<ProductShow>();
		sqlManager.CreateTable<Poem>();
		sqlManager.CreateTable<SystemMessage>();
		sqlManager.CreateTable<SystemMessageState>();
		sqlManager.CreateTable<Achievement>();
		try{
		// Plain CREATE TABLE has no IF NOT EXISTS, so once the table exists every later start
		// makes SQLite raise "table already exists". The catch below logs that and lets start-up
		// go on to the remaining tables.
		string pinyinDayCreateSql = "CREATE TABLE PinyinDay(" +
				   "   Id                   int(11) not null," +
				   "   IsCharge             int(1) default 0," +
				   "   PyIds                varchar(255)," +
				   "   PcUrl                varchar(255)," +
				   "   AndroidUrl           varchar(255)," +
				   "   IosUrl               varchar(255)," +
				   "   Sort                 int(2)," +
				   "   version              int," +
				   "   primary key (Id))";
		sqlManager.Execute (pinyinDayCreateSql);
		}catch(SQLiteException e){
			Debug.Log (e.Message);
		}
		sqlManager.CreateTable<Pinyin>();
		sqlManager.CreateTable<AbilityStatistics>();
		sqlManager.CreateTable<CharacterStatistics>();
		sqlManager.CreateTable<AbilityStatisticTimestamp>();
		sqlManager.CreateTable<CharacterStatisticTimestamp>();

	}

	private void OnDestroy(){

	}

	/// <summary>
	/// Returns true only when the list holds exactly one element. Null and empty lists log at
	/// normal level and return false; two or more log as an error and return false.
	/// </summary>
	private bool checkListHasOnlyOne<T>(List<T> list){
		if(list == null || list.Count == 0){
			Debug.Log(typeof(T).ToString()+" not found");
			return false;
		}
		if(list.Count>1){
			Debug.LogError(typeof(T).ToString()+" found >1");
			return false;
		}
		return true;
	}

	/// <summary>
	/// Looks up the message GameObject through GlobalParameterDict and calls ShowMessage on its
	/// MessageCenter with 1f and the text, then writes the text to the Unity log. It throws if that
	/// global object or its MessageCenter component is missing.
	/// </summary>
	private void ShowError(string msg){
			GameObject messageGameObject = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE);
			MessageCenter messageCenter = messageGameObject.GetComponent<MessageCenter>();
			messageCenter.ShowMessage(1f,msg);
			Debug.Log(msg);
			// Switching this GameObject off and on makes Unity call OnDisable and then OnEnable on
			// its components; Start does not run again, so sqlManager keeps its value.
			this.gameObject.SetActive(false);
			this.gameObject.SetActive(true);
	}

	void Update () {
	}

	/// <summary>
	/// Sorts every login row by LoginTime, newest first, and takes the first one. Its Password is
	/// decrypted in place before it is returned; null means the table is empty.
	/// </summary>
	public Loginlog GetLastLoginLog(){
		string sql = "select * from Loginlog order by LoginTime desc";
		List<Loginlog> list = null;
		list = sqlManager.Query<Loginlog>(sql);
		if(list != null && list.Count > 0){
			Loginlog log = list[0];
			log.Password = Util.decryptDES(key,iv,log.Password);
			return log;
		}
		return null;
	}

	//录入登录记录
	public void InsertLoginLogByLog(Loginlog data){
		// The caller's object is changed: after this call data.Password holds ciphertext, so
		// passing the same object in again would encrypt it twice. Unlike InsertLoginLog, no old
		// row for this Sid is deleted first.
		data.Password = Util.encryptDES(key,iv,data.Password);
		sqlManager.Execute("insert into Loginlog (Sid,Password,LoginTime) values (?,?,?)",data.Sid,data.Password,data.LoginTime);
	}

	//录入登录记录
	public void InsertLoginLog(Student student){
		// Builds a fresh Loginlog from the student, so the Student object keeps its plain
		// password. The time comes from Util.GetTimeStamp.
		Loginlog log = new Loginlog();
		log.Sid = student.Sid;
		log.Password = Util.encryptDES(key,iv,student.Password);
		log.LoginTime = Util.GetTimeStamp();
		// Removing earlier rows for this Sid first leaves one row per student, so GetLastLoginLog
		// picks between students rather than between logins of one student.
		sqlManager.Execute("delete from Loginlog where Sid=?",log.Sid);
		sqlManager.Execute("insert into Loginlog (Sid,Password,LoginTime) values (?,?,?)",log.Sid,log.Password,log.LoginTime);
	}

	//删除登录记录
	public void DeleteLoginLog(string sid){
		sqlManager.Execute("delete from Loginlog where Sid=?",sid);
	}

	//录入更新记录
	public void InsertTableTimestamp(TableTimestamp data){
		// The string is built before the try, but both database steps sit inside it, so any
		// failure is reported through ShowError and the method returns without throwing.
		string sql = "insert into TableTimestamp (TableName,Timestamp) values (?,?)";
		try{
			// DeleteTableTimestamp reports its own failures and returns, so a missing TableName
			// shows "primary key can not be null" and the insert is still attempted after it. On
			// the normal path the delete leaves at most one row per TableName.
			DeleteTableTimestamp(data);
			sqlManager.Execute(sql,data.TableName,data.Timestamp);
		}
		catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//删除更新记录
	public void DeleteTableTimestamp(TableTimestamp data){
		// Both null and "" are refused. The other TableTimestamp methods reach the same check
		// through this one.
		if(data.TableName == null || data.TableName.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from TableTimestamp where TableName=?";
		try{
			sqlManager.Execute(sql,data.TableName);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改更新记录
	public void UpdateTableTimestamp(TableTimestamp data){
		// The lookup uses both fields of data: with a non-zero Timestamp it matches name and
		// timestamp together. A new timestamp for a known table therefore finds nothing and goes
		// to InsertTableTimestamp, which deletes by name and inserts, so the result is still one
		// row per name.
		if(this.FindTableTimestamp(data)==null){
			this.InsertTableTimestamp(data);
			return;
		}
		if(data.TableName == null || data.TableName.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		// TableName is written back to the value it is matched on, so in effect only Timestamp
		// changes.
		string sql = "update TableTimestamp set TableName=? ,Timestamp=? where TableName=?";
		try{
			sqlManager.Execute(sql,data.TableName,data.Timestamp,data.TableName);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//根据属性查询更新记录
	public List<TableTimestamp> QueryTableTimestamp(TableTimestamp data){
		// Builds its filter from which fields are set. A null TableName leaves the name out of the
		// filter, while an empty string is treated as set and matches TableName=''. A Timestamp of
		// 0 leaves the time out.
		List<TableTimestamp> output = null;
		string sql = "select * from TableTimestamp ";
		try{
			// Example: TableName "Day" with Timestamp 0 gives "select * from TableTimestamp where
			// TableName=?" bound to "Day". TableName null with Timestamp 0 gives the unfiltered
			// select.
			if(data.TableName != null && data.Timestamp == 0){
				sql += "where TableName=?";
				output = sqlManager.Query<TableTimestamp>(sql,data.TableName);
			}
			else if(data.TableName != null && data.Timestamp != 0){
				sql+="where TableName=? and Timestamp=?";
				output = sqlManager.Query<TableTimestamp>(sql,data.TableName,data.Timestamp);
			}
			else if(data.TableName == null && data.Timestamp != 0){
				sql+="where  Timestamp=?";
				output = sqlManager.Query<TableTimestamp>(sql,data.Timestamp);
			}
			else if(data.TableName == null && data.Timestamp == 0){
				output = sqlManager.Query<TableTimestamp>(sql);
			}
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		return output;
	}

	//查询更新记录
	public TableTimestamp FindTableTimestamp(TableTimestamp data){
		// Uses the same four-way filter as QueryTableTimestamp but returns only the first row, in
		// whatever order SQLite returns rows. Null means either no match or an error that has
		// already been shown.
		List<TableTimestamp> output = null;
		string sql = "select * from TableTimestamp ";
		try{
			if(data.TableName != null && data.Timestamp == 0){
				sql += "where TableName=?";
				output = sqlManager.Query<TableTimestamp>(sql,data.TableName);
			}
			else if(data.TableName != null && data.Timestamp != 0){
				sql+="where TableName=? and Timestamp=?";
				output = sqlManager.Query<TableTimestamp>(sql,data.TableName,data.Timestamp);
			}
			else if(data.TableName == null && data.Timestamp != 0){
				sql+="where  Timestamp=?";
				output = sqlManager.Query<TableTimestamp>(sql,data.Timestamp);
			}
			else if(data.TableName == null && data.Timestamp == 0){
				output = sqlManager.Query<TableTimestamp>(sql);
			}
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		// Count >= 1 takes the first row even when several match; no check is made that the match
		// is unique.
		if(output != null && output.Count>=1){
			return output[0];
		}
		return null;
	}

	//根据主键查询更新记录
	public TableTimestamp FindTableTimestampByKey(string tableName){
		// Looks up by name only. A null or empty name is refused before any query runs and returns
		// null after showing the error.
		List<TableTimestamp> output = null;
		if(tableName == null || tableName.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return null;
		}
		string sql = "select * from TableTimestamp ";
		try{
			sql += "where TableName=?";
			output = sqlManager.Query<TableTimestamp>(sql,tableName);
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		if(output != null && output.Count>=1){
			return output[0];
		}
		return null;
	}


	//录入角色统计记录
	public void InsertCharacterStatisticTimestamp(CharacterStatisticTimestamp data){
		// Works the same way as InsertTableTimestamp, keyed on Sid: delete any existing row for
		// the Sid, then insert, so each Sid keeps one row.
		string sql = "insert into CharacterStatisticTimestamp (Sid,LastUpdateTime) values (?,?)";
		try{
			DeleteCharacterStatisticTimestamp(data);
			sqlManager.Execute(sql,data.Sid,data.LastUpdateTime);
		}
		catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//删除角色统计记录
	public void DeleteCharacterStatisticTimestamp(CharacterStatisticTimestamp data){
		if(data.Sid == null || data.Sid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from CharacterStatisticTimestamp where Sid=?";
		try{
			sqlManager.Execute(sql,data.Sid);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改角色统计记录
	public void UpdateCharacterStatisticTimestamp(CharacterStatisticTimestamp data){
		// Example: data with Sid "s1" and LastUpdateTime 500, where the stored row holds 400. The
		// Sid-and-time filter finds nothing, so the insert path deletes row "s1" and writes 500.
		if(this.FindCharacterStatisticTimestamp(data)==null){
			this.InsertCharacterStatisticTimestamp(data);
			return;
		}
		if(data.Sid == null || data.Sid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		try{
			// If a matching row is found, this branch deletes it and then calls Insert, which
			// deletes by Sid once more before inserting. Either way the Sid ends with a single
			// row.
			DeleteCharacterStatisticTimestamp(data);
			this.InsertCharacterStatisticTimestamp(data);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//根据属性查询角色统计记录
	public List<CharacterStatisticTimestamp> QueryCharacterStatisticTimestamp(CharacterStatisticTimestamp data){
		List<CharacterStatisticTimestamp> output = null;
		string sql = "select * from CharacterStatisticTimestamp ";
		try{
			// Same filter rules as the TableTimestamp queries: a null Sid drops the Sid filter, an
			// empty Sid matches '', and a LastUpdateTime of 0 drops the time filter.
			if(data.Sid != null && data.LastUpdateTime == 0){
				sql += "where Sid=?";
				output = sqlManager.Query<CharacterStatisticTimestamp>(sql,data.Sid);
			}
			else if(data.Sid != null && data.LastUpdateTime != 0){
				sql+="where Sid=? and LastUpdateTime=?";
				output = sqlManager.Query<CharacterStatisticTimestamp>(sql,data.Sid,data.LastUpdateTime);
			}
			else if(data.Sid == null && data.LastUpdateTime != 0){
				sql+="where  LastUpdateTime=?";
				output = sqlManager.Query<CharacterStatisticTimestamp>(sql,data.LastUpdateTime);
			}
			else if(data.Sid == null && data.LastUpdateTime == 0){
				output = sqlManager.Query<CharacterStatisticTimestamp>(sql);
			}
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		return output;
	}

	//查询角色统计记录
	public CharacterStatisticTimestamp FindCharacterStatisticTimestamp(CharacterStatisticTimestamp data){
		List<CharacterStatisticTimestamp> output = null;
		string sql = "select * from CharacterStatisticTimestamp ";
		try{
			// Returns the first row of the same filtered query, or null when there is no row or an
			// error has already been shown.
			if(data.Sid != null && data.LastUpdateTime == 0){
				sql += "where Sid=?";
				output = sqlManager.Query<CharacterStatisticTimestamp>(sql,data.Sid);
			}
			else if(data.Sid != null && data.LastUpdateTime != 0){
				sql+="where Sid=? and LastUpdateTime=?";
				output = sqlManager.Query<CharacterStatisticTimestamp>(sql,data.Sid,data.LastUpdateTime);
			}
			else if(data.Sid == null && data.LastUpdateTime != 0){
				sql+="where  LastUpdateTime=?";
				output = sqlManager.Query<CharacterStatisticTimestamp>(sql,data.LastUpdateTime);
			}
			else if(data.Sid == null && data.LastUpdateTime == 0){
				output = sqlManager.Query<CharacterStatisticTimestamp>(sql);
			}
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		if(output != null && output.Count>=1){
			return output[0];
		}
		return null;
	}

	//根据主键查询角色统计记录
	public CharacterStatisticTimestamp FindCharacterStatisticTimestampBySid(string sid){
		List<CharacterStatisticTimestamp> output = null;
		// Looks up by Sid alone and ignores LastUpdateTime; a null or empty Sid is refused before
		// querying.
		if(sid == null || sid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return null;
		}
		string sql = "select * from CharacterStatisticTimestamp ";
		try{
			sql += "where Sid=?";
			output = sqlManager.Query<CharacterStatisticTimestamp>(sql,sid);
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		if(output != null && output.Count>=1){
			return output[0];
		}
		return null;
	}

	//录入能力统计记录
	public void InsertAbilityStatisticTimestamp(AbilityStatisticTimestamp data){
		// Mirrors the CharacterStatisticTimestamp methods above against the
		// AbilityStatisticTimestamp table; the same delete-then-insert rule keeps one row per Sid.
		string sql = "insert into AbilityStatisticTimestamp (Sid,LastUpdateTime) values (?,?)";
		try{
			DeleteAbilityStatisticTimestamp(data);
			sqlManager.Execute(sql,data.Sid,data.LastUpdateTime);
		}
		catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//删除能力统计记录
	public void DeleteAbilityStatisticTimestamp(AbilityStatisticTimestamp data){
		if(data.Sid == null || data.Sid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from AbilityStatisticTimestamp where Sid=?";
		try{
			sqlManager.Execute(sql,data.Sid);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改能力统计记录
	public void UpdateAbilityStatisticTimestamp(AbilityStatisticTimestamp data){
		// Same flow as UpdateCharacterStatisticTimestamp: a lookup that includes a non-zero
		// LastUpdateTime and finds nothing sends the record to insert, which replaces any row with
		// that Sid.
		if(this.FindAbilityStatisticTimestamp(data)==null){
			this.InsertAbilityStatisticTimestamp(data);
			return;
		}
		if(data.Sid == null || data.Sid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		try{
			DeleteAbilityStatisticTimestamp(data);
			this.InsertAbilityStatisticTimestamp(data);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//根据属性查询能力统计记录
	public List<AbilityStatisticTimestamp> QueryAbilityStatisticTimestamp(AbilityStatisticTimestamp data){
		List<AbilityStatisticTimestamp> output = null;
		string sql = "select * from AbilityStatisticTimestamp ";
		try{
			// A null Sid together with a LastUpdateTime of 0 returns every row in the table.
			if(data.Sid != null && data.LastUpdateTime == 0){
				sql += "where Sid=?";
				output = sqlManager.Query<AbilityStatisticTimestamp>(sql,data.Sid);
			}
			else if(data.Sid != null && data.LastUpdateTime != 0){
				sql+="where Sid=? and LastUpdateTime=?";
				output = sqlManager.Query<AbilityStatisticTimestamp>(sql,data.Sid,data.LastUpdateTime);
			}
			else if(data.Sid == null && data.LastUpdateTime != 0){
				sql+="where  LastUpdateTime=?";
				output = sqlManager.Query<AbilityStatisticTimestamp>(sql,data.LastUpdateTime);
			}
			else if(data.Sid == null && data.LastUpdateTime == 0){
				output = sqlManager.Query<AbilityStatisticTimestamp>(sql);
			}
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		return output;
	}

	//查询能力统计记录
	public AbilityStatisticTimestamp FindAbilityStatisticTimestamp(AbilityStatisticTimestamp data){
		List<AbilityStatisticTimestamp> output = null;
		string sql = "select * from AbilityStatisticTimestamp ";
		try{
			if(data.Sid != null && data.LastUpdateTime == 0){
				sql += "where Sid=?";
				output = sqlManager.Query<AbilityStatisticTimestamp>(sql,data.Sid);
			}
			else if(data.Sid != null && data.LastUpdateTime != 0){
				sql+="where Sid=? and LastUpdateTime=?";
				output = sqlManager.Query<AbilityStatisticTimestamp>(sql,data.Sid,data.LastUpdateTime);
			}
			else if(data.Sid == null && data.LastUpdateTime != 0){
				sql+="where  LastUpdateTime=?";
				output = sqlManager.Query<AbilityStatisticTimestamp>(sql,data.LastUpdateTime);
			}
			else if(data.Sid == null && data.LastUpdateTime == 0){
				output = sqlManager.Query<AbilityStatisticTimestamp>(sql);
			}
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		if(output != null && output.Count>=1){
			return output[0];
		}
		return null;
	}

	//根据主键查询能力统计记录
	public AbilityStatisticTimestamp FindAbilityStatisticTimestampBySid(string sid){
		List<AbilityStatisticTimestamp> output = null;
		if(sid == null || sid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return null;
		}
		string sql = "select * from AbilityStatisticTimestamp ";
		try{
			sql += "where Sid=?";
			output = sqlManager.Query<AbilityStatisticTimestamp>(sql,sid);
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		if(output != null && output.Count>=1){
			return output[0];
		}
		return null;
	}




	//录入获得的图文绘本
	public void InsertDay(Day data){
		// Day rows store IsCharge encrypted together with the Name, and only QueryDayByPage and
		// FindDayByKey know how to split the name back off.
		string sql = "insert into Day(Id,Name,Sort,IsCharge) values (?,?,?,?)";
		try{
			DeleteDay(data);
			// The plaintext is Name + ":" + IsCharge, for example "Spring:1". The caller's
			// data.IsCharge is replaced by the ciphertext, so the object must not be inserted
			// again as it is.
			data.IsCharge = Util.encryptDES(key,iv,data.Name+":"+data.IsCharge);
			sqlManager.Execute(sql,data.Id,data.Name,data.Sort,data.IsCharge);
		}
		catch(Exception e){
			// Rethrows as a plain Exception that carries only the message text, so callers see
			// neither the original exception type nor its stack.
			throw new Exception(e.Message);
		}
	}

	//删除获得的图文绘本
	public void DeleteDay(Day data){
		// DeleteDay returns early after ShowError for a null or empty Id, which lets InsertDay go
		// on to run its insert with that Id.
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from Day where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改获得的图文绘本
	public void UpdateDay(Day data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update Day set Id=? ,Name=?  ,Sort=? ,IsCharge=? where Id=?";
		try{
			// Update encrypts in the same Name:IsCharge form as insert, so rows written either way
			// read back through the same split.
			data.IsCharge = Util.encryptDES(key,iv,data.Name+":"+data.IsCharge);
			sqlManager.Execute(sql,data.Id,data.Name,data.Sort,data.IsCharge,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//分页查询获得的图文绘本
	public DayWithPage QueryDayByPage(int page,int limit){
		DayWithPage output = null;
		List<Day> list = null;
		List<Day> list2 = null;
		// Offset for SQLite's "limit offset,count". For example page 3 with limit 10 gives
		// startNum 20, so rows 21 to 30 are returned; page 1 gives offset 0.
		int startNum = (page-1)*limit;
		string sql = "select * from Day limit ?,?";
		string sql2 = "select * from Day";
		try{
			list = sqlManager.Query<Day>(sql,startNum,limit);
			// The second query loads every Day row only to count them for Total.
			list2 = sqlManager.Query<Day>(sql2);
			foreach(Day day in list){
				String encryString = day.IsCharge;
				String decryString = Util.decryptDES(key,iv,encryString);
				// Decrypts and then keeps what follows Name + ":". For Name "Spring" and plaintext
				// "Spring:1", IndexOf("Spring:") is 0, plus 6 plus 1 gives 7, and the substring is
				// "1"; spaces are then removed. A decrypt or substring failure falls to the catch
				// and makes the whole page null.
				day.IsCharge = decryString.Substring(decryString.IndexOf(day.Name+":")+day.Name.Length+1).Replace(" ",string.Empty);
			}
			output = new DayWithPage();
			output.Page = page;
			output.DayList = list;
			// Total is a page count, not a row count. For example 25 rows with limit 10 gives 2.5,
			// which rounds up to 3.
			output.Total = Mathf.CeilToInt(float.Parse(list2.Count.ToString())/float.Parse(limit.ToString()));
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		return output;
	}

	//查询获得的图文绘本
	public Day FindDayByKey(string id){
		List<Day> output = null;
		if(id == null || id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return null;
		}
		string sql = "select * from Day ";
		try{
			sql += "where Id=?";
			output = sqlManager.Query<Day>(sql,id);
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		if(output != null && output.Count>=1){
			// Uses the same Name-prefixed split as QueryDayByPage, so the returned Day carries the
			// plain IsCharge value and not the stored ciphertext.
			string encryString = output[0].IsCharge;
			string decryString = Util.decryptDES(key,iv,encryString);
			output[0].IsCharge = decryString.Substring(decryString.IndexOf(output[0].Name+":")+output[0].Name.Length+1).Replace(" ",string.Empty);
			return output[0];
		}
		return null;
	}

	//录入查看过的生字
	public void InsertDictCharacter(DictCharacter data){
		string sql = "insert into DictCharacter (Id,Bid,Source,Sort) values (?,?,?,?)";
		try{
			DeleteDictCharacter(data);
			// Source is stored encrypted, and the caller's object is left holding the ciphertext
			// afterwards.
			data.Source = Util.encryptDES(key,iv,data.Source);
			sqlManager.Execute(sql,data.Id,data.Bid,data.Source,data.Sort);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除查看过的生字
	public void DeleteDictCharacter(DictCharacter data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from DictCharacter where Id=?";
		try{
			// With a Bid only the matching Id and Bid pair is removed; without one, every row with
			// this Id is removed whatever its Bid. InsertDictCharacter relies on this, so an
			// insert with no Bid clears the Id from all Bids.
			if(data.Bid != null && data.Bid != string.Empty){
				sql+=" and Bid=?";
				sqlManager.Execute(sql,data.Id,data.Bid);
			}
			else{
				sqlManager.Execute(sql,data.Id);
			}

		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改查看过的生字
	public void UpdateDictCharacter(DictCharacter data){
		// Update needs both Id and Bid because the row is matched on the pair, unlike Delete,
		// where Bid is optional.
		if(data.Id == null || data.Id.Equals(string.Empty) || data.Bid == null || data.Bid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update DictCharacter set Id=? ,Bid=?  ,Source=? ,Sort=? where Id=? and Bid=?";
		try{
			data.Source = Util.encryptDES(key,iv,data.Source);
			sqlManager.Execute(sql,data.Id,data.Bid,data.Source,data.Sort,data.Id,data.Bid);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//分页查询查看过的生字
	public DictCharacterWithPage QueryDictCharacterByPage(string bid,int page,int limit){
		DictCharacterWithPage output = null;
		List<DictCharacter> list = null;
		List<DictCharacter> list2 = null;
		int startNum = (page-1)*limit;
		// Pages through one Bid's characters in Sort order; the count query uses the same Bid, so
		// Total counts pages for that Bid only.
		string sql = "select * from DictCharacter where bid=? order by Sort asc limit ?,? ";
		string sql2 = "select * from DictCharacter  where bid=?";
		try{
			list = sqlManager.Query<DictCharacter>(sql,bid,startNum,limit);
			list2 = sqlManager.Query<DictCharacter>(sql2,bid);
			foreach(DictCharacter dictCharacter in list){
				string encrySource = dictCharacter.Source;
				string decrySource = Util.decryptDES(key,iv,encrySource);
				// Only the first character of the decrypted Source is kept. An empty decrypted
				// value makes Substring(0,1) throw, which the catch reports, and then the whole
				// page comes back null.
				dictCharacter.Source = decrySource.Substring(0,1);
			}
			output = new DictCharacterWithPage();
			output.Page = page;
			output.DictCharacterList = list;
			output.Total = Mathf.CeilToInt(float.Parse(list2.Count.ToString())/float.Parse(limit.ToString()));
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		return output;
	}

	//查询查看过的生字
	public DictCharacter FindDictCharacterByKey(string id ,string bid){
		List<DictCharacter> output = null;
		if(id == null || id.Equals(string.Empty) || bid == null || bid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return null;
		}
		string sql = "select * from DictCharacter ";
		try{
			sql += "where Id=? and Bid =?";
			output = sqlManager.Query<DictCharacter>(sql,id , bid);
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		if(output != null && output.Count>=1){
			// Unlike the paged query, this checks the length first, so a decrypted Source of zero
			// or one character is returned as it is.
			string source = Util.decryptDES(key,iv,output[0].Source);
			if(source.Length>1){
				output[0].Source = source.Substring(0,1);
			}else{
				output[0].Source = source;
			}
			return output[0];
		}
		return null;
	}


	//录入阅读
	public void InsertRead(Read data){
		// Read rows are stored without encryption; insert replaces any row with the same Id
		// through DeleteRead.
		string sql = "insert into Read (Id,Title,CoverUrl,IsCharge) values (?,?,?,?)";
		try{
			DeleteRead(data);
			sqlManager.Execute(sql,data.Id,data.Title,data.CoverUrl,data.IsCharge);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除阅读
	public void DeleteRead(Read data){
		// Only the empty string is checked for here, and Equals is called on data.Id directly.
		if(data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from Read where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改阅读
	public void UpdateRead(Read data){
		if(data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update Read set Id=? ,Title=?  ,CoverUrl=? ,IsCharge=? where Id=?";
		try{
			sqlManager.Execute(sql,data.Id,data.Title,data.CoverUrl,data.IsCharge,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}
	//分页查询阅读
	public ReadWithPage QueryReadByPage(int page,int limit){
		ReadWithPage output = null;
		List<Read> list = null;
		List<Read> list2 = null;
		int startNum = (page-1)*limit;
		// Ordered by Id ascending, so the same page number returns the same rows between calls as
		// long as the table does not change.
		string sql = "select * from Read order by Id asc limit ?,? ";
		string sql2 = "select * from Read";
		try{
			list = sqlManager.Query<Read>(sql,startNum,limit);
			list2 = sqlManager.Query<Read>(sql2);
			output = new ReadWithPage();
			output.Page = page;
			output.ReadList = list;
			output.Total = Mathf.CeilToInt(float.Parse(list2.Count.ToString())/float.Parse(limit.ToString()));
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		return output;
	}
	//查询阅读
	public Read FindReadByKey(string id){
		List<Read> output = null;
		if(id == null || id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return null;
		}
		string sql = "select * from Read ";
		try{
			sql += "where Id=?";
			output = sqlManager.Query<Read>(sql,id);
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		if(output != null && output.Count>=1){
			return output[0];
		}
		return null;
	}

	//录入当前游戏版本
	public void InsertProductVersion(ProductVersion data){
		// Deletes by Id and inserts; rows with other Ids, including other versions for the same
		// Pid, are left in place.
		string sql = "insert into ProductVersion (Id,Pid,Version,Changed,Platform,Url,CreateTime) values (?,?,?,?,?,?,?)";
		try{
			DeleteProductVersion(data);
			sqlManager.Execute(sql,data.Id,data.Pid,data.Version,data.Changed,data.Platform,data.Url,data.CreateTime);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除当前游戏版本
	public void DeleteProductVersion(ProductVersion data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from ProductVersion where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改当前游戏版本
	public void UpdateProductVersion(ProductVersion data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update ProductVersion set Id=? ,Pid=?  ,Version=? ,Changed=?,Platform=?,Url=?,CreateTime=? where Id=?";
		try{
			sqlManager.Execute(sql,data.Id,data.Pid,data.Version,data.Changed,data.Platform,data.Url,data.CreateTime,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//查询最新游戏版本
	public ProductVersion QueryLastProductVersion(){
		ProductVersion productVersion = null;
		List<ProductVersion> list = null;
		// Filters by the platform code that Util.getSystemType returns and sorts by Version
		// descending, so the first row is taken as the newest version for this platform.
		string sql = "select * from ProductVersion where Platform=? order by Version desc ";
		try{
			list = sqlManager.Query<ProductVersion>(sql,Util.getSystemType());
		}
		catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		if(list == null || list.Count == 0){
			return null;
		}
		productVersion = list[0];
		return productVersion;
	}

	//录入游戏内容
	public void InsertProductInfo(ProductInfo data){
		// ProductInfo rows are stored as given, with no encryption, and are replaced by Id.
		string sql = "insert into ProductInfo (Id,Pid,Code,ClientType,Content,IsEffect,Version) values (?,?,?,?,?,?,?)";
		try{
			DeleteProductInfo(data);
			sqlManager.Execute(sql,data.Id,data.Pid,data.Code,data.ClientType,data.Content,data.IsEffect,data.Version);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除游戏内容
	public void DeleteProductInfo(ProductInfo data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from ProductInfo where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改游戏内容
	public void UpdateProductInfo(ProductInfo data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update ProductInfo set Id=? ,Pid=?  ,Code=? ,ClientType=?,Content=?,IsEffect=?,Version=? where Id=?";
		try{
			sqlManager.Execute(sql,data.Id,data.Pid,data.Code,data.ClientType,data.Content,data.IsEffect,data.Version,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//根据key查询游戏内容
	public ProductInfo QueryProductInfo(string code){
		ProductInfo output = null;
		List<ProductInfo> list = null;
		// Looks rows up by Code, not by the Id primary key, and returns the first match or null.
		string sql = "select * from ProductInfo where Code=?  ";
		try{
			list = sqlManager.Query<ProductInfo>(sql,code);
		}
		catch(Exception e){
			// Query failures are thrown as UnityException here rather than shown through
			// ShowError, so callers must catch them.
			throw new UnityException(e.Message);
		}
		if(list == null || list.Count == 0){
			return null;
		}
		output = list[0];
		return output;
	}

	//录入游戏展示内容
	public void InsertProductShow(ProductShow data){
		// The column list and the bound values line up one to one, 24 of each; adding a column
		// means changing the column list, the placeholders and the Execute argument list together.
		string sql = "insert into ProductShow (Id,ServiceId, Title, Des, Content,AssetBundlePcUrl,AssetBundleAndroidUrl,AssetBundleIOSUrl,AssetBundleVersion, Price, VipPrice, Unit, PriceShow, PayType, IsIOS, IsHot, CoverUrl, PayUrl, HasRealGoods, Platforms, Product, ForProducts, ProductSort, IsEffect) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
		try{
			DeleteProductShow(data);
			// Price, VipPrice and Unit are each stored as encrypt(Title + ":" + value), for
			// example "Book:12" for a price of 12; the readers recover the value by cutting after
			// the first colon.
			data.Price = Util.encryptDES(key,iv,data.Title+":"+data.Price);
			data.VipPrice = Util.encryptDES(key,iv,data.Title+":"+data.VipPrice);
			data.Unit = Util.encryptDES(key,iv,data.Title+":"+data.Unit);
			// A URL is encrypted only when it is non-null, and the readers decrypt only non-null
			// values, so a null URL stays null through the round trip.
			if(data.AssetBundlePcUrl != null){
				data.AssetBundlePcUrl = Util.encryptDES(key,iv,data.AssetBundlePcUrl);
			}
			if(data.AssetBundleIOSUrl != null){
				data.AssetBundleIOSUrl = Util.encryptDES(key,iv,data.AssetBundleIOSUrl);
			}
			if(data.AssetBundleAndroidUrl != null){
				data.AssetBundleAndroidUrl = Util.encryptDES(key,iv,data.AssetBundleAndroidUrl);
			}
			sqlManager.Execute(sql,data.Id,data.ServiceId,data.Title,data.Des,data.Content,data.AssetBundlePcUrl,data.AssetBundleAndroidUrl,data.AssetBundleIOSUrl,data.AssetBundleVersion,data.Price,data.VipPrice,data.Unit,data.PriceShow,data.PayType,data.IsIOS,data.IsHot,data.CoverUrl,data.PayUrl,data.HasRealGoods,data.Platforms,data.Product,data.ForProducts,data.ProductSort,data.IsEffect);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除游戏展示内容
	public void DeleteProductShow(ProductShow data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from ProductShow where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改游戏展示内容
	public void UpdateProductShow(ProductShow data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update ProductShow set Id=?, ServiceId=?, Title=?, Des=?, Content=?, AssetBundlePcUrl=?,AssetBundleAndroidUrl=?,AssetBundleIOSUrl=?,AssetBundleVersion=?,Price=?, VipPrice=?, Unit=?, PriceShow=?, PayType=?, IsIOS=?, IsHot=?, CoverUrl=?, PayUrl=?, HasRealGoods=?, Platforms=?, Product=?, ForProducts=?, ProductSort=?, IsEffect=? where Id=?";
		try{
			// Applies the same encryption as InsertProductShow, so the row reads back the same
			// way; the caller's object is left holding ciphertext.
			data.Price = Util.encryptDES(key,iv,data.Title+":"+data.Price);
			data.VipPrice = Util.encryptDES(key,iv,data.Title+":"+data.VipPrice);
			data.Unit = Util.encryptDES(key,iv,data.Title+":"+data.Unit);
			if(data.AssetBundlePcUrl != null){
				data.AssetBundlePcUrl = Util.encryptDES(key,iv,data.AssetBundlePcUrl);
			}
			if(data.AssetBundleIOSUrl != null){
				data.AssetBundleIOSUrl = Util.encryptDES(key,iv,data.AssetBundleIOSUrl);
			}
			if(data.AssetBundleAndroidUrl != null){
				data.AssetBundleAndroidUrl = Util.encryptDES(key,iv,data.AssetBundleAndroidUrl);
			}
			sqlManager.Execute(sql,data.Id,data.ServiceId,data.Title,data.Des,data.Content,data.AssetBundlePcUrl,data.AssetBundleAndroidUrl,data.AssetBundleIOSUrl,data.AssetBundleVersion,data.Price,data.VipPrice,data.Unit,data.PriceShow,data.PayType,data.IsIOS,data.IsHot,data.CoverUrl,data.PayUrl,data.HasRealGoods,data.Platforms,data.Product,data.ForProducts,data.ProductSort,data.IsEffect,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//分页查询游戏展示内容
	public ProductShowWithPage QueryProductShowWithPage(int page,int limit){
		ProductShowWithPage output = null;
		List<ProductShow> list = null;
		List<ProductShow> list2 = null;
		int startNum = (page-1)*limit;
		// Hot items come first, then items in ascending ProductSort order; the count query has no
		// filter, so Total counts pages over the whole table.
		string sql = "select * from ProductShow order by IsHot desc,ProductSort asc limit ?,? ";
		string sql2 = "select * from ProductShow";
		try{
			list = sqlManager.Query<ProductShow>(sql,startNum,limit);
			list2 = sqlManager.Query<ProductShow>(sql2);
			foreach(ProductShow productShow in list){
				String price = Util.decryptDES(key,iv,productShow.Price);
				String vipPrice = Util.decryptDES(key,iv,productShow.VipPrice);
				String unit = Util.decryptDES(key,iv,productShow.Unit);
				// Keeps the text after the first colon of the decrypted value. For "Book:12",
				// IndexOf(":") is 4, and the substring from 5 is "12".
				productShow.Price = price.Substring(price.IndexOf(":")+1);
				productShow.VipPrice = vipPrice.Substring(vipPrice.IndexOf(":")+1);
				productShow.Unit = unit.Substring(unit.IndexOf(":")+1);
				if(productShow.AssetBundlePcUrl != null){
					productShow.AssetBundlePcUrl = Util.decryptDES(key,iv,productShow.AssetBundlePcUrl);
				}
				if(productShow.AssetBundleIOSUrl != null){
					productShow.AssetBundleIOSUrl = Util.decryptDES(key,iv,productShow.AssetBundleIOSUrl);
				}
				if(productShow.AssetBundleAndroidUrl != null){
					productShow.AssetBundleAndroidUrl = Util.decryptDES(key,iv,productShow.AssetBundleAndroidUrl);
				}
			}
			output = new ProductShowWithPage();
			output.Page = page;
			output.ProductShowList = list;
			output.Total = Mathf.CeilToInt(float.Parse(list2.Count.ToString())/float.Parse(limit.ToString()));
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		return output;
	}

	//根据key查询游戏展示内容
	public ProductShow QueryProductShow(string productId,string serviceId){
		ProductShow output = null;
		List<ProductShow> list = null;
		// Matches on both Product and ServiceId. When no row matches, a new ProductShow is used
		// instead, and it goes through the same decryption steps below.
		string sql = "select * from ProductShow where Product=? and ServiceId=? ";
		try{
			list = sqlManager.Query<ProductShow>(sql,productId,serviceId);
			if(list != null && list.Count > 0){
				output = list[0];
			}else{
				output = new ProductShow();
			}
		}
		catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		String price = Util.decryptDES(key,iv,output.Price);
		String vipPrice = Util.decryptDES(key,iv,output.VipPrice);
		String unit = Util.decryptDES(key,iv,output.Unit);
		output.Price = price.Substring(price.IndexOf(":")+1);
		output.VipPrice = vipPrice.Substring(vipPrice.IndexOf(":")+1);
		output.Unit = unit.Substring(unit.IndexOf(":")+1);
		if(output.AssetBundlePcUrl != null){
			output.AssetBundlePcUrl = Util.decryptDES(key,iv,output.AssetBundlePcUrl);
		}
		if(output.AssetBundleIOSUrl != null){
			output.AssetBundleIOSUrl = Util.decryptDES(key,iv,output.AssetBundleIOSUrl);
		}
		if(output.AssetBundleAndroidUrl != null){
			output.AssetBundleAndroidUrl = Util.decryptDES(key,iv,output.AssetBundleAndroidUrl);
		}
		return output;
	}


	public void InsertPoem(Poem data){
		// Poem rows are stored unencrypted and replaced by Id.
		string sql = "insert into Poem (Id, Type, Title, CoverUrl, IsCharge, Stand) values (?,?,?,?,?,?)";
		try{
			DeletePoem(data);
			sqlManager.Execute(sql,data.Id,data.Type,data.Title,data.CoverUrl,data.IsCharge,data.Stand);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	public void DeletePoem(Poem data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from Poem where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}
	public void UpdatePoem(Poem data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update Poem set Id=?, Type=?, Title=?, CoverUrl=?, IsCharge=?, Stand=? where Id=?";
		try{
			sqlManager.Execute(sql,data.Id,data.Type,data.Title,data.CoverUrl,data.IsCharge,data.Stand,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}
	public PoemWithPage QueryPoemWithPage(int page,int limit,string type){
		PoemWithPage output = null;
		List<Poem> list = null;
		List<Poem> list2 = null;
		int startNum = (page-1)*limit;
		// Filters by Type for both the page and the count, so Total counts pages of that type
		// only.
		string sql = "select * from Poem where Type=? order by cast(Id as Sort INTEGER) asc limit ?,? ";
		string sql2 = "select * from Poem where Type=? ";
		try{
			list = sqlManager.Query<Poem>(sql,type,startNum,limit);
			list2 = sqlManager.Query<Poem>(sql2,type);
			output = new PoemWithPage();
			output.Page = page;
			output.List = list;
			output.Total = Mathf.CeilToInt(float.Parse(list2.Count.ToString())/float.Parse(limit.ToString()));
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		return output;
	}


	//录入消息提示
	public void InsertSystemMessage(SystemMessage data){
		// SystemMessage holds the messages; whether one has been read is kept apart in
		// SystemMessageState, which Insert and Update here do not touch.
		string sql = "insert into SystemMessage (Id, Title, Content, Platform, CreateTime, IsPop, Stand) values (?,?,?,?,?,?,?)";
		try{
			DeleteSystemMessage(data);
			sqlManager.Execute(sql,data.Id, data.Title, data.Content, data.Platform, data.CreateTime, data.IsPop, data.Stand);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除消息提示
	public void DeleteSystemMessage(SystemMessage data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from SystemMessage where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改消息提示
	public void UpdateSystemMessage(SystemMessage data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update SystemMessage set Id=?, Title=?, Content=?, Platform=?, CreateTime=?, IsPop=?, Stand=? where Id=?";
		try{
			sqlManager.Execute(sql,data.Id,data.Title,data.Content,data.Platform,data.CreateTime,data.IsPop,data.Stand,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//查询未读消息提示数量
	public int QueryUnReadSystemMessage(){
		int result = 0;
		List<SystemMessage> list = null;
		List<SystemMessage> list2 = null;
		// The left join with "is not null" keeps only messages that have a state row, which
		// UpdateSystemMessageState writes when a message is read.
		string sql = "select SystemMessage.*,SystemMessageState.IsRead from SystemMessage left join SystemMessageState on SystemMessageState.Id = SystemMessage.Id  where SystemMessageState.IsRead is not null ";
		string sql2 = "select * from SystemMessage";
		try{
			list = sqlManager.Query<SystemMessage>(sql);
			list2 = sqlManager.Query<SystemMessage>(sql2);
			// Unread equals all messages minus those with a state row. For example 10 messages
			// with 4 state rows gives 6. An error returns 0 after ShowError.
			result = list2.Count-list.Count;
		}catch(Exception e){
			ShowError(e.Message);
			return 0;
		}

		return result;
	}
	//分页查询消息提示
	public SystemMessageWithPage QuerySystemMessageWithPage(int page,int limit){
		SystemMessageWithPage output = null;
		List<SystemMessage> list = null;
		List<SystemMessage> list2 = null;
		int startNum = (page-1)*limit;
		// In SQLite, NULL sorts first under ASC, so messages with no state row come before read
		// ones, and within each group the newest CreateTime comes first.
		string sql = "select SystemMessage.*,SystemMessageState.IsRead from SystemMessage left join SystemMessageState on SystemMessageState.Id = SystemMessage.Id order by SystemMessageState.IsRead asc,SystemMessage.CreateTime desc  limit ?,? ";
		string sql2 = "select * from SystemMessage";
		try{
			list = sqlManager.Query<SystemMessage>(sql,startNum,limit);
			list2 = sqlManager.Query<SystemMessage>(sql2);
			output = new SystemMessageWithPage();
			output.Page = page;
			output.List = list;
			output.Total = Mathf.CeilToInt(float.Parse(list2.Count.ToString())/float.Parse(limit.ToString()));
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		return output;
	}



	//录入成就
	public void InsertAchievement(Achievement data){
		// Achievement rows are stored unencrypted and replaced by Id; HasReceive is not a stored
		// column and is computed by the queries below.
		string sql = "insert into Achievement (Id,Name,ConditionDes,GifDes,IsEffect) values (?,?,?,?,?)";
		try{
			DeleteAchievement(data);
			sqlManager.Execute(sql,data.Id,data.Name,data.ConditionDes,data.GifDes,data.IsEffect);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除成就
	public void DeleteAchievement(Achievement data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from Achievement where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改成就
	public void UpdateAchievement(Achievement data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update Achievement set Id=?,Name=?,ConditionDes=?,GifDes=?,IsEffect=? where Id=?";
		try{
			sqlManager.Execute(sql,data.Id,data.Name,data.ConditionDes,data.GifDes,data.IsEffect,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}
	//分页加载成就列表，已领取的排在前面
	public AchievementWithPage QueryAchievementWithPage(string[] ids,int page,int limit){
		AchievementWithPage output = null;
		List<Achievement> list = null;
		List<Achievement> list2 = null;
		int startNum = (page-1)*limit;
		// With no ids, every achievement gets HasReceive 0 and the order is by Id cast to a
		// number.
		string sql = "select Id,Name,ConditionDes,GifDes,IsEffect,0 as HasReceive from Achievement order by cast(Id as UNSIGNED) asc  limit ?,? ";
		List<object> args = new List<object>();
		if(ids != null && ids.Length>0){
			// The statement is built in three parts: the prefix, one "?" per id, and the suffix.
			// For ids ["3","7"] the middle becomes "?,?", and rows with those Ids get HasReceive 1
			// and sort ahead of the rest.
			string sql1 = "select  (select case when Id in (";
			string sql2 = ") THEN 1 ELSE 0 END) as HasReceive,Id as Id,Name,ConditionDes,GifDes,IsEffect from Achievement  order by   HasReceive  desc,cast(Id as UNSIGNED) asc  limit ?,?";
			string sqlIds = "";
			// The id values themselves go into args and are never written into the SQL text; only
			// placeholders are written.
			foreach(string id in ids){
				if(sqlIds.Equals(string.Empty)){
					sqlIds += "?";
				}else{
					sqlIds +=",?";
				}
				args.Add(id);
			}
			sql = sql1+sqlIds+sql2;
		}
		
		string sql3 = "select * from Achievement";
		try{
			if(ids != null && ids.Length>0){
				// Offset and limit are added after the ids, because the two limit placeholders
				// come last in the statement; changing this order would bind the wrong values.
				args.Add(startNum);
				args.Add(limit);
				list = sqlManager.Query<Achievement>(sql,args.ToArray());
			}else{
				list = sqlManager.Query<Achievement>(sql,startNum,limit);
			}
			list2 = sqlManager.Query<Achievement>(sql3);
			output = new AchievementWithPage();
			output.Page = page;
			output.List = list;
			output.Total = Mathf.CeilToInt(float.Parse(list2.Count.ToString())/float.Parse(limit.ToString()));
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		

		
		return output;
	}
	//根据id加载已领取的成就列表
	public List<Achievement> QueryAchievementWithIds(string[] ids){
		List<Achievement> output = null;
		string sql = string.Empty;
		List<object> args = new List<object>();
		if(ids != null && ids.Length>0){
			// Returns only the achievements whose Id is in ids, each marked HasReceive 1. When ids
			// is null or empty, sql stays an empty string and args stays empty.
			string sql1 = "select 1 as HasReceive,Id as Id,Name,ConditionDes,GifDes,IsEffect from Achievement where id in (";
			string sql2 = ") ";
			string sqlIds = "";
			foreach(string id in ids){
				if(sqlIds.Equals(string.Empty)){
					sqlIds += "?";
				}else{
					sqlIds +=",?";
				}
				args.Add(id);
			}
			sql = sql1+sqlIds+sql2;
		}
		try{
		Debug.Log(sql);
		output = sqlManager.Query<Achievement>(sql,args.ToArray());
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}

		
		return output;
	}

	//录入拼音日期
	public void InsertPinyinDay(PinyinDay data){
		// The columns listed here match the hand-written PinyinDay table in InitTables; rows are
		// replaced by Id.
		string sql = "insert into PinyinDay (Id,IsCharge,PyIds,PcUrl,AndroidUrl,IosUrl,Sort,Version) values (?,?,?,?,?,?,?,?)";
		try{
			DeletePinyinDay(data);
			sqlManager.Execute(sql,data.Id,data.IsCharge,data.PyIds,data.PcUrl,data.AndroidUrl,data.IosUrl,data.Sort,data.Version);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除拼音日期
	public void DeletePinyinDay(PinyinDay data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from PinyinDay where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改拼音日期
	public void UpdatePinyinDay(PinyinDay data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update PinyinDay set Id=?,IsCharge=?,PyIds=?,PcUrl=?,AndroidUrl=?,IosUrl=?,Sort=?,Version=? where Id=?";
		try{
			sqlManager.Execute(sql,data.Id,data.IsCharge,data.PyIds,data.PcUrl,data.AndroidUrl,data.IosUrl,data.Sort,data.Version,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//查询指定日期以前的拼音日期
	public List<PinyinDay> QueryPinyinDayListBeforeDayId(int id ){
		List<PinyinDay> list = null;
		// Strictly less than id, so the day passed in is not included; QueryPinyinWithPage raises
		// its day number by one to include a finished day.
		string sql = "select * from PinyinDay where id<? order by Sort ";
		try{
			list = sqlManager.Query<PinyinDay>(sql,id);
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		
		return list;
	}

	//查询拼音日期
	public List<PinyinDay> QueryPinyinDayList(){
		List<PinyinDay> list = null;
		string sql = "select * from PinyinDay order by Sort ";
		try{
			list = sqlManager.Query<PinyinDay>(sql);
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		
		return list;
	}
	//录入拼音
	public void InsertPinyin(Pinyin data){
		// There are 45 columns and 45 placeholders, in the same order as the Execute arguments;
		// any change has to keep the three lists in step.
		string sql = "insert into Pinyin (Id,Sort,Text,Type,ToneIndex,Pinyin1,Pinyin2,Pinyin3,Pinyin4,Character1,CharacterSplit11,CharacterSplit12,CharacterSplit13,CharacterPinyinNoTone1,CharacterPinyin1,Phrase1,PhrasePinyin1,Character2,CharacterSplit21,CharacterSplit22,CharacterSplit23,CharacterPinyinNoTone2,CharacterPinyin2,Phrase2,PhrasePinyin2,Character3,CharacterSplit31,CharacterSplit32,CharacterSplit33,CharacterPinyinNoTone3,CharacterPinyin3,Phrase3,PhrasePinyin3,Character4,CharacterSplit41,CharacterSplit42,CharacterSplit43,CharacterPinyinNoTone4,CharacterPinyin4,Phrase4,PhrasePinyin4,PcUrl,AndroidUrl,IosUrl,Version) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
		try{
			DeletePinyin(data);
			sqlManager.Execute(sql,data.Id,data.Sort,data.Text,data.Type,data.ToneIndex,data.Pinyin1,data.Pinyin2,data.Pinyin3,data.Pinyin4,data.Character1,data.CharacterSplit11,data.CharacterSplit12,data.CharacterSplit13,data.CharacterPinyinNoTone1,data.CharacterPinyin1,data.Phrase1,data.PhrasePinyin1,data.Character2,data.CharacterSplit21,data.CharacterSplit22,data.CharacterSplit23,data.CharacterPinyinNoTone2,data.CharacterPinyin2,data.Phrase2,data.PhrasePinyin2,data.Character3,data.CharacterSplit31,data.CharacterSplit32,data.CharacterSplit33,data.CharacterPinyinNoTone3,data.CharacterPinyin3,data.Phrase3,data.PhrasePinyin3,data.Character4,data.CharacterSplit41,data.CharacterSplit42,data.CharacterSplit43,data.CharacterPinyinNoTone4,data.CharacterPinyin4,data.Phrase4,data.PhrasePinyin4,data.PcUrl,data.AndroidUrl,data.IosUrl,data.Version);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除拼音
	public void DeletePinyin(Pinyin data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "delete from Pinyin where Id=?";
		try{
			sqlManager.Execute(sql,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改拼音
	public void UpdatePinyin(Pinyin data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update Pinyin set Id=?,Sort=?,Text=?,Type=?,ToneIndex=?,Pinyin1=?,Pinyin2=?,Pinyin3=?,Pinyin4=?,Character1=?,CharacterSplit11=?,CharacterSplit12=?,CharacterSplit13=?,CharacterPinyinNoTone1=?,CharacterPinyin1=?,Phrase1=?,PhrasePinyin1=?,Character2=?,CharacterSplit21=?,CharacterSplit22=?,CharacterSplit23=?,CharacterPinyinNoTone2=?,CharacterPinyin2=?,Phrase2=?,PhrasePinyin2=?,Character3=?,CharacterSplit31=?,CharacterSplit32=?,CharacterSplit33=?,CharacterPinyinNoTone3=?,CharacterPinyin3=?,Phrase3=?,PhrasePinyin3=?,Character4=?,CharacterSplit41=?,CharacterSplit42=?,CharacterSplit43=?,CharacterPinyinNoTone4=?,CharacterPinyin4=?,Phrase4=?,PhrasePinyin4=?,PcUrl=?,AndroidUrl=?,IosUrl=?,Version=? where Id=?";
		try{
			sqlManager.Execute(sql,data.Id,data.Sort,data.Text,data.Type,data.ToneIndex,data.Pinyin1,data.Pinyin2,data.Pinyin3,data.Pinyin4,data.Character1,data.CharacterSplit11,data.CharacterSplit12,data.CharacterSplit13,data.CharacterPinyinNoTone1,data.CharacterPinyin1,data.Phrase1,data.PhrasePinyin1,data.Character2,data.CharacterSplit21,data.CharacterSplit22,data.CharacterSplit23,data.CharacterPinyinNoTone2,data.CharacterPinyin2,data.Phrase2,data.PhrasePinyin2,data.Character3,data.CharacterSplit31,data.CharacterSplit32,data.CharacterSplit33,data.CharacterPinyinNoTone3,data.CharacterPinyin3,data.Phrase3,data.PhrasePinyin3,data.Character4,data.CharacterSplit41,data.CharacterSplit42,data.CharacterSplit43,data.CharacterPinyinNoTone4,data.CharacterPinyin4,data.Phrase4,data.PhrasePinyin4,data.PcUrl,data.AndroidUrl,data.IosUrl,data.Version,data.Id);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//分页查询拼音
	public PinyinWithPage QueryPinyinWithPage(int page,int limit){
		PinyinWithPage output = null;
		List<Pinyin> list = null;
		List<Pinyin> list2 = null;
		// Reads the learner's current pinyin task from the global StudentInfoManager; a DayId that
		// is not an integer makes int.Parse throw here, outside the try.
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		int dayId = int.Parse(studentInfoManager.PinyinStudyTask.DayId);
		// When FinishTime is set and not "0", the current day counts as studied. For example DayId
		// "3" that is finished gives 4, so days below 4 are included.
		if(studentInfoManager.PinyinStudyTask.FinishTime != null && !studentInfoManager.PinyinStudyTask.FinishTime.Equals("0")){
			dayId++;
		}
		List<PinyinDay> pinyinDayList = this.QueryPinyinDayListBeforeDayId( dayId );
		string pyIds = string.Empty;
		string texts = string.Empty;
		List<object> args = new List<object>();
		if(pinyinDayList != null){
			// Joins each day's comma-separated PyIds into one list. For example, days holding
			// "a,o", "e" and "i,u" give "a,o,e,i,u".
			foreach(PinyinDay pinyinDay in pinyinDayList){
				if(pyIds.Equals(string.Empty)){
					pyIds+=pinyinDay.PyIds;
				}else{
					pyIds+=","+pinyinDay.PyIds;
				}
			}
			// Each entry becomes one bound parameter. A non-null but empty day list still yields
			// one parameter, the empty string, because splitting "" gives a single element.
			string[] arrayPyIds = pyIds.Split(',');
			foreach( string pyid in arrayPyIds){
				if(texts.Equals(string.Empty)){
					texts = texts+"?";
				}else{
					texts = texts+",?";
				}
				args.Add(pyid);
			}
		}
		int startNum = (page-1)*limit;
		string sql = string.Empty;
		if(texts.Equals(string.Empty)){
			sql = "select *,0 as IsStudied  from Pinyin order by cast(Id as Sort INTEGER) asc limit ?,? ";
		}else{
			// IsStudied is 1 for a Pinyin row whose Text is among the gathered PyIds and 0
			// otherwise; the count of "?" marks in texts matches the values already in args.
			sql = "select *,(select case when Text in ("+texts+") then 1 else 0 end) as IsStudied  from Pinyin order by cast(Id as Sort INTEGER) asc limit ?,? ";
		}
		
		string sql2 = "select * from Pinyin";
		try{
			// Offset and limit are added after the text values, so they bind to the two limit
			// placeholders that close the statement.
			args.Add(startNum);
			args.Add(limit);
			list = sqlManager.Query<Pinyin>(sql,args.ToArray());
			list2 = sqlManager.Query<Pinyin>(sql2);
			output = new PinyinWithPage();
			output.Page = page;
			output.List = list;
			output.Total = Mathf.CeilToInt(float.Parse(list2.Count.ToString())/float.Parse(limit.ToString()));
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		return output;
	}

	//根据拼音查询拼音
	public List<Pinyin> QueryPinyinList(string texts){
		// Splits the comma-separated input and binds each part as one IN parameter; a null texts
		// throws before the try, and an empty one binds a single empty string.
		string[] textList = texts.Split(',');
		List<Pinyin> list = null;
		string sql = "select * from Pinyin where Text in (";
		string sql3 = ") ";
		string textStr = "";
		List<object> args = new List<object>();
		foreach( string text in textList){
			if(textStr.Equals(string.Empty)){
				textStr+="?";
			}else{
				textStr+=",?";
			}
			args.Add(text);
		}
		sql = sql+textStr+sql3;
		try{
			list = sqlManager.Query<Pinyin>(sql,args.ToArray());
		}catch(Exception e){
			ShowError(e.Message);
			return null;
		}
		
		return list;
	}

	//录入角色统计
	public void InsertCharacterStatistics(CharacterStatistics data){
		// CharacterStatistics rows are keyed by the Sid and Id pair; insert deletes that pair
		// first, so each student keeps one row per character.
		string sql = "insert into CharacterStatistics (Sid,Id,StudyCount,AnswerCount,RightCount,Score,AnswerTime)values (?,?,?,?,?,?,?)";
		try{
			DeleteCharacterStatistics(data);
			sqlManager.Execute(sql,data.Sid,data.Id,data.StudyCount,data.AnswerCount,data.RightCount,data.Score,data.AnswerTime);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除角色统计
	public void DeleteCharacterStatistics(CharacterStatistics data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		// The guard checks only Id, but the delete matches both Id and Sid, so a null Sid matches
		// no row and nothing is removed.
		string sql = "delete from CharacterStatistics where Id=? and Sid = ?";
		try{
			sqlManager.Execute(sql,data.Id,data.Sid);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改角色统计
	public void UpdateCharacterStatistics(CharacterStatistics data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		// Both the Sid and Id pair in the WHERE clause and the SET list come from the same object,
		// so those key columns keep their values.
		string sql = "update CharacterStatistics set Sid=?,Id=?,StudyCount=?,AnswerCount=?,RightCount=?,Score=?,AnswerTime=? where Id=? and Sid=?";
		try{
			sqlManager.Execute(sql,data.Sid,data.Id,data.StudyCount,data.AnswerCount,data.RightCount,data.Score,data.AnswerTime,data.Id,data.Sid);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//根据key查询角色统计
	public CharacterStatistics QueryCharacterStatistics(string sid,string cid){
		CharacterStatistics output = null;
		List<CharacterStatistics> list = null;
		string sql = "select * from CharacterStatistics where Sid=? and Id=? ";
		try{
			list = sqlManager.Query<CharacterStatistics>(sql,sid,cid);
		}
		catch(Exception e){
			// As with QueryProductInfo, failures are thrown as UnityException, not shown, and
			// callers must catch them.
			throw new UnityException(e.Message);
		}
		if(list == null || list.Count == 0){
			return null;
		}
		output = list[0];
		return output;
	}

	//根据key查询角色统计
	public List<CharacterStatistics> QueryCharacterStatisticsList(string sid){
		List<CharacterStatistics> list = null;
		string sql = "select * from CharacterStatistics where Sid=?  ";
		try{
			list = sqlManager.Query<CharacterStatistics>(sql,sid);
		}
		catch(Exception e){
			throw new UnityException(e.Message);
		}
		return list;
	}


	//录入每个能力的统计记录
	public void InsertAbilityStatistics(AbilityStatistics data){
		// AbilityStatistics rows are keyed by Sid and AbilityType; insert replaces the row for
		// that pair.
		string sql = "insert into AbilityStatistics (Sid,AbilityType,GameTime,AnswerCount,RightCount,GameCount,CreateTime) values (?,?,?,?,?,?,?)";
		try{
			DeleteAbilityStatistics(data);
			sqlManager.Execute(sql,data.Sid,data.AbilityType,data.GameTime,data.AnswerCount,data.RightCount,data.GameCount,data.CreateTime);
		}
		catch(Exception e){
			throw new Exception(e.Message);
		}
	}

	//删除每个能力的统计记录
	public void DeleteAbilityStatistics(AbilityStatistics data){
		if(data.Sid == null || data.Sid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		// The guard checks Sid, while the delete matches AbilityType and Sid together, so other
		// ability types of the same student are kept.
		string sql = "delete from AbilityStatistics where AbilityType=? and Sid = ?";
		try{
			sqlManager.Execute(sql,data.AbilityType,data.Sid);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//修改每个能力的统计记录
	public void UpdateAbilityStatistics(AbilityStatistics data){
		if(data.Sid == null || data.Sid.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update AbilityStatistics set Sid=?,AbilityType=?,GameTime=?,AnswerCount=?,RightCount=?,GameCount=?,CreateTime=? where AbilityType=? and Sid=?";
		try{
			sqlManager.Execute(sql,data.Sid,data.AbilityType,data.GameTime,data.AnswerCount,data.RightCount,data.GameCount,data.CreateTime,data.AbilityType,data.Sid);
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}

	//根据key查询每个能力的统计记录
	public AbilityStatistics QueryAbilityStatistics(string sid,string abilityType){
		AbilityStatistics output = null;
		List<AbilityStatistics> list = null;
		string sql = "select * from AbilityStatistics where Sid=? and AbilityType=? ";
		try{
			list = sqlManager.Query<AbilityStatistics>(sql,sid,abilityType);
		}
		catch(Exception e){
			throw new UnityException(e.Message);
		}
		if(list == null || list.Count == 0){
			return null;
		}
		output = list[0];
		return output;
	}

	//根据key查询每个能力的统计记录
	public List<AbilityStatistics> QueryAbilityStatisticsList(string sid){
		List<AbilityStatistics> list = null;
		string sql = "select * from AbilityStatistics where Sid=? ";
		try{
			list = sqlManager.Query<AbilityStatistics>(sql,sid);
		}
		catch(Exception e){
			throw new UnityException(e.Message);
		}
		return list;
	}

	//修改消息提示状态为已读
	public void UpdateSystemMessageState(SystemMessage data){
		if(data.Id == null || data.Id.Equals(string.Empty)){
			ShowError("primary key can not be null");
			return;
		}
		// Marks a message read by deleting any state row for its Id and inserting one with IsRead
		// "1"; the unread count and the page ordering above both depend on that row existing.
		string sql = "delete from SystemMessageState where Id =?";
		string sql2 = "insert into SystemMessageState (Id, IsRead)  values (?,?)";
		try{
			sqlManager.Execute(sql,data.Id);
			sqlManager.Execute(sql2,data.Id,"1");
		}catch(Exception e){
			ShowError(e.Message);
			return;
		}
	}


	//检查资源是否已经下载过，验证标准为：url存在于数据库、版本号不低于要求，并且文件存在
	public bool checkIsDownload(string url,DownloadService.DownloadType type,int version){
		// Downloadlog stores URLs encrypted, so the lookup encrypts the input first; it only
		// matches when Util.encryptDES returns the same ciphertext for the same URL every time.
		url = Util.encryptDES(key,iv,url);
		Debug.Log(url);
		string sql = "select * from Downloadlog where url=?";
		List<Downloadlog> list = null;
		try{
			list = sqlManager.Query<Downloadlog>(sql,url);
			Debug.Log(list.Count);
			if(list == null || list.Count == 0){
				return false;
			}
			Downloadlog log = list[0];
			// A stored version below the one asked for counts as not downloaded; an equal or
			// higher one passes this check.
			if(log.Version <version){
				return false;
			}
			// The row alone is not enough: the file must also exist, checked by SZUtil with the
			// encrypted URL and the type. Any exception in these steps returns false.
			if(SZUtil.checkFileExistsWithUrl(url,type)){
				return true;
			}else{
				return false;
			}
		}catch(Exception e){
			return false;
		}
	}

	//获取资源路径
	public string getAssetPath(string url){
		// Same encrypted-URL lookup as checkIsDownload; the stored Path is decrypted before it is
		// returned, and an empty string means no row or an error.
		url = Util.encryptDES(key,iv,url);
		string sql = "select * from Downloadlog where url=?";
		List<Downloadlog> list = null;
		try{
			list = sqlManager.Query<Downloadlog>(sql,url);
			if(list == null || list.Count == 0){
				return string.Empty;
			}
			list[0].Path = Util.decryptDES(key,iv,list[0].Path);
			return list[0].Path;

		}catch(Exception e){
			return string.Empty;
		}
	}

	//清空所有记录
	public void DeleteAllDownLog(){
		try{
			// Deletes every download record; any exception is caught and ignored, so callers get
			// no signal of failure.
			sqlManager.Execute("delete from Downloadlog ");
	}catch(Exception e){
	}
}


	//保存下载资源
	public void saveDownloadResource(string url,WWW www,int version,string name,DownloadService.DownloadType type){
		// Chooses a folder from the platform code and the download type, writes the downloaded
		// bytes there, and records the encrypted URL, path and name in Downloadlog, one row per
		// URL.
		string directory = string.Empty;
		Downloadlog log = new Downloadlog();
		// Codes "2" and "1" both use temporaryCachePath; any other code uses persistentDataPath.
		if(Util.getSystemType().Equals("2")){
			directory = Path.Combine(Application.temporaryCachePath, "AssetBundle");
		}else if(Util.getSystemType().Equals("1")){
			directory = Path.Combine(Application.temporaryCachePath, "AssetBundle");
		}else{
			directory = Path.Combine(Application.persistentDataPath, "AssetBundle");
		}
		// Each content type gets its own numbered subfolder and its own Type code in the log; a
		// type not listed leaves the base folder and log.Type unset.
		if(type == DownloadService.DownloadType.character){
			directory = Path.Combine(directory, "0001");
			log.Type = "0";
		}else if(type == DownloadService.DownloadType.characterEx){
			directory = Path.Combine(directory, "0002");
			log.Type = "4";
		}else if(type == DownloadService.DownloadType.characterWrite){
			directory = Path.Combine(directory, "0003");
			log.Type = "5";
		}else if(type == DownloadService.DownloadType.phrase){
			directory = Path.Combine(directory, "0004");
			log.Type = "1";
		}else if(type == DownloadService.DownloadType.sentence){
			directory = Path.Combine(directory, "0005");
			log.Type = "2";
		}else if(type == DownloadService.DownloadType.game){
			directory = Path.Combine(directory, "0006");
			log.Type = "3";
		}else if(type == DownloadService.DownloadType.read){
			directory = Path.Combine(directory, "0007");
			log.Type = "7";
		}else if(type == DownloadService.DownloadType.texture){
			directory = Path.Combine(directory, "0008");
			log.Type = "8";
		}else if(type == DownloadService.DownloadType.poem){
			directory = Path.Combine(directory, "0009");
			log.Type = "9";
		}else if(type == DownloadService.DownloadType.pinyin){
			directory = Path.Combine(directory, "0010");
			log.Type = "10";
		}else if(type == DownloadService.DownloadType.pinyinDay){
			directory = Path.Combine(directory, "0011");
			log.Type = "11";
		}else if(type == DownloadService.DownloadType.poemRecord){
			// Poem recordings do not go under AssetBundle; they go to a Clips folder inside a
			// per-student folder named by the current student's Sid.
			StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
			if(Util.getSystemType().Equals("2")){
				directory = Path.Combine(Application.temporaryCachePath, studentInfoManager.Student.Sid);
			}else if(Util.getSystemType().Equals("1")){
				directory = Path.Combine(Application.temporaryCachePath, studentInfoManager.Student.Sid);
			}else{
				directory = Path.Combine(Application.persistentDataPath, studentInfoManager.Student.Sid);
			}
			directory = Path.Combine(directory, "Clips");
			log.Type = "12";
		}else if(type == DownloadService.DownloadType.situation){
			directory = Path.Combine(directory, "0013");
			log.Type = "13";
		}else if(type == DownloadService.DownloadType.productShow){
			directory = Path.Combine(directory, "0014");
			log.Type = "14";
		}
		string saveFile = string.Empty;
		// Only texture file names are URL-encoded before use, so every other type keeps the raw
		// name taken from the URL.
		if(type == DownloadService.DownloadType.texture){
			saveFile = Path.Combine(directory,Util.UrlEncode(Util.getFileNameFromUrl(url)));
		}else{
			saveFile = Path.Combine(directory,Util.getFileNameFromUrl(url));
		}
		// The recorded path drops the extension, for example ".../0007/book.unity3d" becomes
		// ".../0007/book". The saved name must contain a dot, since LastIndexOf returns -1
		// otherwise and Substring throws before anything is written.
		string bundlePath = saveFile.Substring(0,saveFile.LastIndexOf("."));
		if(type == DownloadService.DownloadType.poemRecord){
			bundlePath = saveFile;
		}
		if(!Directory.Exists(directory)){
			Directory.CreateDirectory(directory);
		}
		// Files other than poem recordings are written without their extension, which matches the
		// path recorded in bundlePath. With zero bytes no file is written, but the log row is
		// still saved.
		if(www.bytes.Length>0){
			if(type == DownloadService.DownloadType.poemRecord){
				File.WriteAllBytes(saveFile,www.bytes);
			}else{
				File.WriteAllBytes(saveFile.Substring(0,saveFile.LastIndexOf(".")),www.bytes);
			}
		}
		// URL, name and path are encrypted before storage, and checkIsDownload and getAssetPath
		// undo this; a null or empty name is stored as it is.
		url = Util.encryptDES(key,iv,url);
		if(name != null && name != string.Empty){
			name = Util.encryptDES(key,iv,name);
		}
		bundlePath = Util.encryptDES(key,iv,bundlePath);
		log.Url = url;
		log.Path = bundlePath;
		log.Version = version;
		log.Name = name;
		log.DownTime = Util.GetTimeStamp();
		try{
			// Deleting by the encrypted URL first keeps one row per URL, so a re-download replaces
			// the version, path and time. Any database error here is swallowed.
			sqlManager.Execute("delete from Downloadlog where Url=?",url);
			sqlManager.Execute("insert into Downloadlog (Type,Url,Path,Version,Name,DownTime) values (?,?,?,?,?,?)",log.Type,url,bundlePath,version,name,log.DownTime);
		}catch(Exception e){

		}

	}

}
