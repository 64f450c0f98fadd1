using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstSceneLogsInAndTheNextStartLogsInFromTheLoginlog()
    {
        string dir = World.Fresh();
        GameServer server = World.Server();
        Player.Start(server.Address, dir);
        Assert.False(World.Students().IsLoginWithOutLogin);
        World.LogIn("SZ1001", "123456");
        Assert.True(World.Students().IsLoginWithOutLogin);
        Assert.Equal("1", World.Students().StudyTask.DayId);
        Assert.DoesNotContain("LoginWindow(Clone)", Player.Screen());

        Player.Start(server.Address, dir);
        Assert.True(World.Students().IsLoginWithOutLogin);
        Assert.Equal("SZ1001", World.Students().Student.Sid);
        server.Stop();
    }

    [Fact]
    public void RefusedLoginShowsTheServersMessageAndStaysLoggedOut()
    {
        string dir = World.Fresh();
        GameServer server = World.Server();
        Player.Start(server.Address, dir);
        World.LogIn("SZ1001", "wrong");
        Assert.False(World.Students().IsLoginWithOutLogin);
        Assert.Contains("\"密码错误\"", Player.Screen());
        Assert.Contains("LoginWindow(Clone)/sidInput", Player.Screen());
        server.Stop();
    }
}
