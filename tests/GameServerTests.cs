/*
 * Runs the client data APIs against a GameServer started by World.Server, without a logged-in
 * scene. Login replies arrive on a Receiver through the named method and are awaited with
 * World.Await. Day stars are checked by polling a private field with Engine.RunUntil.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class GameServerTests
{
    [Fact]
    public void LoginThroughTheClientReturnsTheStudentOrTheRefusal()
    {
        World.Fresh();
        GameServer server = World.Server();
        DataRequestAPIImp api = World.Spawn("Prefabs/DataRequestAPIImp").GetComponent<DataRequestAPIImp>();
        Receiver receiver = new GameObject("receiver").AddComponent<Receiver>();

        // A correct password yields message code 1 with the student and a study task on day 1. A
        // wrong one yields code 0 and the refusal text.
        api.StartCoroutine(api.login(receiver.gameObject, "SZ1001", "123456", "Receive"));
        Hashtable ok = World.Await(receiver);
        Assert.Equal("1", ((ServerMessage)ok["message"]).Code);
        LoginReturnObj info = (LoginReturnObj)ok["info"];
        Assert.Equal("SZ1001", info.Student.Sid);
        Assert.Equal("1", info.StudyTask.DayId);

        api.StartCoroutine(api.login(receiver.gameObject, "SZ1001", "wrong", "Receive"));
        Hashtable refused = World.Await(receiver);
        Assert.Equal("0", ((ServerMessage)refused["message"]).Code);
        Assert.Equal("密码错误", ((ServerMessage)refused["message"]).Message);
        server.Stop();
    }

    [Fact]
    public void DayStarsSavedThroughTheClientAreReadBack()
    {
        World.Fresh();
        GameServer server = World.Server();
        StudentInfoManager students = World.Spawn("Prefabs/StudentInfoManager").GetComponent<StudentInfoManager>();
        GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO, students.gameObject);
        students.Student = new Student { Sid = "SZ1001" };
        students.IsLogin = true;
        // dayStars is private, so reflection reads it to see when a server reply has landed.
        System.Reflection.FieldInfo held = typeof(StudentInfoManager).GetField("dayStars", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        // Submitting 120 stars for day 1 fills the field. Clearing it through DayStars and
        // fetching again must bring back 120 under key 1, with 30 as RunUntil's limit each time.
        students.SubmitDayStars("1", 120);
        Assert.True(Engine.RunUntil(() => held.GetValue(students) != null, 30));
        students.DayStars = null;
        students.GetDayStars();
        Assert.True(Engine.RunUntil(() => held.GetValue(students) != null, 30));
        Assert.Equal(120, ((Hashtable)held.GetValue(students))["1"]);
        server.Stop();
    }
}
