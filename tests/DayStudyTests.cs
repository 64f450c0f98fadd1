using System.Linq;
using UnityEngine;
using Xunit;

public class DayStudyTests
{
    [Fact]
    public void DayListPagingClampsAtBothEnds()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowDayList");
        DayListObjectContral list = Player.Find("DayListObject(Clone)").GetComponent<DayListObjectContral>();
        Player.Command("call DayListObject(Clone) Next");
        Assert.Equal(1, list.nowPage);
        Player.Command("call DayListObject(Clone) Pre");
        Assert.Equal(1, list.nowPage);
        Assert.Contains("window/page: \"1/1\"", Player.Screen());
        Assert.Equal(3, list.buttonList.Count);
        World.Done(server);
    }

    [Fact]
    public void LaterDayIsLockedAndAPaidDayOpensItsCardsButAsksANonVipToUpgradeForTheRest()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone)[2] ShowDayContent");
        Assert.Contains("DayLockedDialog(Clone)", Player.Screen());
        World.Done(server);

        server = World.Play("SZ1002", "654321");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone)[2] ShowDayContent");
        Player.Command("call associateButton StartAssociateCardStudy");
        Assert.Contains("UpdateWindowWithExperience(Clone)", Player.Screen());
        Assert.Equal(GlobalStaticParameter.SCENE_MAIN, Application.loadedLevelName);
        Player.Command("call cardButton StartCardStudy");
        Assert.Contains("characterCard/cardText: \"山\"", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void CardStudyStepsEndBackAtTheDayAndReportTheTask()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone) ShowDayContent");
        Player.Command("call cardButton StartCardStudy");
        Assert.Equal(GlobalStaticParameter.SCENE_STUDY_CARD, Application.loadedLevelName);
        Assert.Contains("flashStep/characterCard/cardText: \"人\"", Player.Screen());
        Player.Command("call study Next");
        Assert.Contains("characterWindow/characterText: \"人\"", Player.Screen());
        Player.Command("call study Next");
        Player.Command("call study Next");
        Assert.Contains("questionObj/question", Player.Screen());
        Player.Command("call study Next");
        Assert.Equal(GlobalStaticParameter.SCENE_MAIN, Application.loadedLevelName);
        Assert.Contains("DayContentObject(Clone)/window/cardButton", Player.Screen());
        Assert.Equal("1", World.Students().StudyTask.StudyState);
        Assert.Equal("", World.Students().StudyTask.TodayTask);
        World.Done(server);
    }

    [Fact]
    public void WrittenCharacterIsSavedAndReadBackStrokeForStroke()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone) ShowDayContent");
        Player.Command("call structureButton StartStructureCardStudy");
        Player.Command("draw 400,300 420,320 440,340");
        Player.Command("draw 500,300 500,350");
        Write pad = Player.Find("pad").GetComponent<Write>();
        Vector2Serializable[,] drawn = World.Field<Vector2Serializable[,]>(pad, "linePointss");
        Player.Command("call pad SaveWrite");
        Player.Command("call pad ClearWrite");
        Player.Command("call pad ReadLastWrite");
        Vector2Serializable[,] read = World.Field<Vector2Serializable[,]>(pad, "linePointss");
        Assert.NotSame(drawn, read);
        Assert.Equal(440f, read[1, 2].X);
        Assert.Equal(350f, read[2, 1].Y);
        Assert.Null(read[3, 0]);
        World.Done(server);
    }
}
