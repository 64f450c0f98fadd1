/*
 * Covers startup: the first login, automatic login from the stored log when the player starts
 * again in the same folder, a refused login, the newer-version prompt and the timing of the rest
 * reminder.
 */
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

        // Starting again with the same folder keeps the client's stored data, so the student is
        // logged in without typing anything.
        Player.Start(server.Address, dir);
        Assert.True(World.Students().IsLoginWithOutLogin);
        Assert.Equal("SZ1001", World.Students().Student.Sid);
        World.Done(server);
    }

    [Fact]
    public void RefusedLoginShowsTheServersMessageAndStaysLoggedOut()
    {
        string dir = World.Fresh();
        GameServer server = World.Server();
        Player.Start(server.Address, dir);
        World.LogIn("SZ1001", "wrong");
        Assert.False(World.Students().IsLoginWithOutLogin);
        // The server's refusal text is shown, and the login window stays open with its sid input.
        Assert.Contains("\"密码错误\"", Player.Screen());
        Assert.Contains("LoginWindow(Clone)/sidInput", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void ANewerVersionOpensTheVersionWindowWithItsDownload()
    {
        string dir = World.Fresh();
        GameServer server = World.Server();
        // Every version entry on the server is set to 1.0.1 before the client starts, so the
        // client sees a newer version.
        foreach (Newtonsoft.Json.Linq.JToken version in server.Data["versions"]) version["Version"] = "1.0.1";
        Player.Start(server.Address, dir);
        World.LogIn("SZ1001", "123456");
        // Resetting hasShowNewVersion to 0 before the second start is what lets the version window
        // appear on that start.
        GlobalParameterDict.setValue("hasShowNewVersion", 0);
        Player.Start(server.Address, dir);
        Assert.Contains("VersionWindow(Clone)/window/newVersionNum: \"1.0.1\"", Player.Screen());
        Player.Command("tap VersionWindow(Clone)/window/updateButton");
        Assert.Contains("http://" + server.Address + "/download", Application.OpenedUrls);
        World.Done(server);
    }

    [Fact]
    public void TheRestReminderOpensAfterTheStudentsStudyTime()
    {
        GameServer server = World.Play("SZ1002", "654321");
        // For SZ1002 the reminder must not show after 30 wait units but must show after 31 more,
        // which brackets the student's study time.
        Player.Command("wait 30");
        Assert.DoesNotContain("RestWindow(Clone)", Player.Screen());
        Player.Command("wait 31");
        Assert.Contains("RestWindow(Clone)/window/message", Player.Screen());
        World.Done(server);
    }
}
