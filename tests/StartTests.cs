using UnityEngine;
using Xunit;

public class StartTests
{
    static StudentInfoManager Students()
    {
        return GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
    }

    static void LogIn(string sid, string password)
    {
        Player.Command("type LoginWindow(Clone)/sidInput " + sid);
        Player.Command("type LoginWindow(Clone)/passwordInput " + password);
        Player.Command("call LoginWindow(Clone) Login");
    }

    [Fact]
    public void FirstSceneLogsInAndTheNextStartLogsInFromTheLoginlog()
    {
        string dir = World.Fresh();
        GameServer server = World.Server();
        Player.Start(server.Address, dir);
        Assert.False(Students().IsLoginWithOutLogin);
        LogIn("SZ1001", "123456");
        Assert.True(Students().IsLoginWithOutLogin);
        Assert.Equal("1", Students().StudyTask.DayId);
        Assert.DoesNotContain("LoginWindow(Clone)", Player.Screen());

        Player.Start(server.Address, dir);
        Assert.True(Students().IsLoginWithOutLogin);
        Assert.Equal("SZ1001", Students().Student.Sid);
        server.Stop();
    }

    [Fact]
    public void RefusedLoginShowsTheServersMessageAndStaysLoggedOut()
    {
        string dir = World.Fresh();
        GameServer server = World.Server();
        Player.Start(server.Address, dir);
        LogIn("SZ1001", "wrong");
        Assert.False(Students().IsLoginWithOutLogin);
        Assert.Contains("\"密码错误\"", Player.Screen());
        Assert.Contains("LoginWindow(Clone)/sidInput", Player.Screen());
        server.Stop();
    }
}
