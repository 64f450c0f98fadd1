/*
 * Checks the login-log and product tables that a DBManager spawned from its prefab keeps through
 * the SimpleSQLManager on the same GameObject. Each test starts from World.Fresh and steps the
 * engine once before taking the component. It then writes through DBManager and reads back either
 * through DBManager or by a raw query on the SQL manager.
 */
using System.Collections.Generic;
using SimpleSQL;
using UnityEngine;
using Xunit;

public class DBManagerTests
{
    [Fact]
    public void LoginLogIsStoredEncryptedAndNewestComesBackDecrypted()
    {
        World.Fresh();
        GameObject go = World.Spawn("Prefabs/DBManager");
        // Steps the engine once so the spawned object has had a frame before the database is used.
        Engine.Step();
        DBManager db = go.GetComponent<DBManager>();
        db.InsertLoginLogByLog(new Loginlog { Sid = "SZ-old", Password = "first", LoginTime = 100 });
        db.InsertLoginLogByLog(new Loginlog { Sid = "SZ-new", Password = "second", LoginTime = 200 });

        // The raw query bypasses DBManager, so the stored Password must differ from the plain text
        // and must decrypt with the global DES key and IV; GetLastLoginLog is then expected to
        // return the LoginTime 200 row already decrypted.
        List<Loginlog> rows = go.GetComponent<SimpleSQLManager>().Query<Loginlog>("select * from Loginlog where Sid=?", "SZ-new");
        Assert.NotEqual("second", rows[0].Password);
        Assert.Equal("second", Util.decryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, rows[0].Password));

        Loginlog last = db.GetLastLoginLog();
        Assert.Equal("SZ-new", last.Sid);
        Assert.Equal("second", last.Password);
    }

    [Fact]
    public void InsertLoginLogKeepsOneRowPerStudent()
    {
        World.Fresh();
        GameObject go = World.Spawn("Prefabs/DBManager");
        Engine.Step();
        DBManager db = go.GetComponent<DBManager>();
        db.InsertLoginLog(new Student { Sid = "SZ1", Password = "a" });
        db.InsertLoginLog(new Student { Sid = "SZ1", Password = "b" });
        // Two inserts for Sid SZ1 leave a single row holding the later password b. After
        // DeleteLoginLog, GetLastLoginLog returns null.
        Assert.Single(go.GetComponent<SimpleSQLManager>().Query<Loginlog>("select * from Loginlog"));
        Assert.Equal("b", db.GetLastLoginLog().Password);
        db.DeleteLoginLog("SZ1");
        Assert.Null(db.GetLastLoginLog());
    }

    [Fact]
    public void AProductShowsBundleUrlComesBackWhole()
    {
        World.Fresh();
        GameObject go = World.Spawn("Prefabs/DBManager");
        Engine.Step();
        DBManager db = go.GetComponent<DBManager>();
        db.InsertProductShow(new ProductShow { Id = "1", ServiceId = "VIP", Title = "VIP", Price = "1", VipPrice = "1", Unit = "y", Product = "SZ", AssetBundlePcUrl = "http://host/vip.unity3d" });
        Assert.Equal("http://host/vip.unity3d", db.QueryProductShow("SZ", "VIP").AssetBundlePcUrl);
    }
}
