/*
 * Drives the parent centre, achievements, orders, the purchase gate, messages and the cache
 * download end to end. Each test builds a world with World.Play, or with World.Fresh, World.Server
 * and Player.Start when the server must be changed first. It then sends text commands through
 * Player.Command and checks the flattened Player.Screen text, live components, the client's
 * SimpleSQL tables or the server's Data store. Commands must follow the order in which screens
 * appear, because each "call X Method" targets an object that an earlier command created. Every
 * test ends with World.Done, which stops the server and fails if the client logged any error.
 */
using System.Collections.Generic;
using System.Linq;
using SimpleSQL;
using UnityEngine;
using Xunit;

public class ParentTests
{
    [Fact]
    public void ParentCentreFillsGridsAndChartsFromTheServersStatistics()
    {
        // The expected labels, counts and grid sizes below come from the server's data for SZ1002,
        // so changing that data changes these assertions.
        GameServer server = World.Play("SZ1002", "654321");
        Player.Command("call mainCamera ParentContral");
        string screen = Player.Screen();
        // Screen lines are hierarchy paths followed by a label's text or a sprite name, so one
        // Contains check pins both where an item was cloned and what it shows.
        Assert.Contains("proficiency/proficiencyGrid/CharacterProficiencyItem(Clone)/characterLabel: \"人\"", screen);
        Assert.Contains("abilityGrid/abilityGridGrid/AbilityShowItem(Clone)/abilityName: \"记忆力\"", screen);
        Assert.Contains("gameMain/gameCount: \"2\"", screen);
        Assert.Contains("window/learning: \"天\"", screen);
        Player.Command("call ShowAllButton(Clone) OnClick");
        // The expected 3 is the number of items the proficiency window clones under its grid after
        // ShowAllButton opens it.
        Assert.Equal(3, Player.Find("ShowAllProficiencyWindow(Clone)/grid").transform.childCount);
        World.Done(server);
    }

    [Fact]
    public void EarnedAchievementShowsTheBadgeAndTheNewPopupClearsIt()
    {
        GameServer server = World.Play("SZ1002", "654321");
        // Opening the day list and then day content with argument 2 before entering the parent
        // centre is what this test relies on to produce the one new achievement that the badge
        // shows.
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call SceneContralor ShowDayContent 2");
        Player.Command("call mainCamera ParentContral");
        Assert.Contains("achievementButton/newFlags/newCount: \"1\"", Player.Screen());
        Player.Command("call achievementButton ShowAchievementWindow");
        string screen = Player.Screen();
        Assert.Contains("AchievementWindow(Clone)/window/grid/AchievementItem(Clone)/giftSprite: sprite 礼物-1", screen);
        Assert.Contains("AchievementWindow(Clone)/window/grid/AchievementItem(Clone)/desLabel: \"学完第一天\"", screen);
        Assert.Contains("AchievementNewWindow(Clone)/window/grid/AchievementItem(Clone)/desLabel: \"学完第一天\"", screen);
        // The list is checked while the new-achievement popup is still open, so opening the
        // achievement window already empties it and closing the popup is not needed.
        Assert.Empty(GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager>().newAchievementList);
        Player.Command("call AchievementNewWindow(Clone) Close");
        // The condition texts are read from the items' own data before any click, so the tips
        // assertions below need no hard-coded texts.
        string first = Player.Find("AchievementItem(Clone)[1]").GetComponent<AchievementItemContral>().Achievement.ConditionDes;
        string second = Player.Find("AchievementItem(Clone)[2]").GetComponent<AchievementItemContral>().Achievement.ConditionDes;
        Player.Command("call AchievementItem(Clone)[1] ShowCondition");
        Assert.Contains("TipsWindow(Clone)/window/content: \"" + first + "\"", Player.Screen());
        Player.Command("call AchievementItem(Clone)[2] ShowCondition");
        // Showing a second condition must replace the tips content rather than leave the first
        // text on screen.
        Assert.DoesNotContain("TipsWindow(Clone)/window/content: \"" + first + "\"", Player.Screen());
        Assert.Contains("TipsWindow(Clone)/window/content: \"" + second + "\"", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void TheWeeksAccuracyCountsOnlyTheSavesOfThisWeek()
    {
        GameServer server = World.Play("SZ1002", "654321");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone) ShowDayContent");
        Player.Command("call cardButton StartCardStudy");
        // Four Next calls step through the card study, which produces the saves the weekly
        // accuracy is computed from.
        for (int step = 0; step < 4; step++) Player.Command("call study Next");
        Player.Command("call mainCamera ParentContral");
        // The expected 0% follows from the saves made by the study steps above.
        Assert.Contains("accuracy/characterWeek: \"0%\"", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void OrdersOpenAndDeleteUntilTheListIsEmpty()
    {
        GameServer server = World.Play("SZ1002", "654321");
        Player.Command("call mainCamera ParentContral");
        Player.Command("call OrderItem(Clone) ShowDetail");
        // The price and state come from the single order the server holds for this account.
        Assert.Contains("OrderDetail(Clone)/window/payPrice: \"58元\"", Player.Screen());
        Assert.Contains("OrderDetail(Clone)/window/orderState: \"未支付\"", Player.Screen());
        Player.Command("call OrderItem(Clone) DeleteOrder");
        Assert.DoesNotContain("orderGrid/OrderItem(Clone)", Player.Screen());
        // An empty orders list after one delete shows that DeleteOrder reaches the server as well
        // as removing the grid item.
        Assert.Empty(server.Data["orders"]);
        World.Done(server);
    }

    [Fact]
    public void ParentalGateRefusesAWrongAnswerAndTheGoodsOrderStaysUnpaid()
    {
        GameServer server = World.Play("SZ1002", "654321");
        Player.Command("call mainCamera ShowGoods");
        Assert.Contains("VIPInfoWindow(Clone)/window/price: \"198元/年\"", Player.Screen());
        Player.Command("call VIPInfoWindow(Clone) ShowGoods");
        AnswerQuestionToConfirm gate = Player.Find("AnswerQuestion(Clone)").GetComponent<AnswerQuestionToConfirm>();
        // World.Field reads the private answerNum through reflection, searching the gate's type
        // and then its base types, so answer + 1 is a wrong answer by construction.
        int answer = World.Field<int>(gate, "answerNum");
        Player.Command("type AnswerQuestion(Clone)/answer " + (answer + 1));
        Player.Command("call AnswerQuestion(Clone) ToAnswer");
        // The refusal shows up in the shared MessageCenter label, and no GoodDetail window may
        // open.
        Assert.Equal("答案错误", GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>().messageLabel.text);
        Assert.DoesNotContain("GoodDetail(Clone)", Player.Screen());
        Player.Command("type AnswerQuestion(Clone)/answer " + answer);
        Player.Command("call AnswerQuestion(Clone) ToAnswer");
        Assert.Contains("GoodDetail(Clone)/title: \"VIP会员一年\"", Player.Screen());
        Player.Command("call GoodDetail(Clone) Buy");
        // The newest server order, the one Buy adds, must stay in state "2", and the student must
        // stay non-VIP, so Buy alone grants nothing.
        Assert.Equal("2", (string)server.Data["orders"].Last()["State"]);
        Assert.False(World.Students().IsVIPWithOutLog);
        World.Done(server);
    }

    [Fact]
    public void ReadingAMessageDropsTheUnreadBadge()
    {
        GameServer server = World.Play("SZ1002", "654321");
        Player.Command("call mainCamera ParentContral");
        // The account starts with three unread messages, and opening one message's content lowers
        // the badge to 2 while the parent centre stays open.
        Assert.Contains("messageButton/newMessageNum: \"3\"", Player.Screen());
        Player.Command("call messageButton ShowMessageWindow");
        Player.Command("call SystemMessageItem(Clone) ShowContent");
        Assert.Contains("messageButton/newMessageNum: \"2\"", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void CacheDownloadIsRefusedToANonVipAndClearingEmptiesTheDownloadLog()
    {
        // SZ1001 is the non-VIP account here, as the refused download below shows.
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone) ShowDayContent");
        Player.Command("call cardButton StartCardStudy");
        SimpleSQLManager sql = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<SimpleSQLManager>();
        // Starting card study already writes rows to the client's Downloadlog table, so the later
        // Empty check proves ClearDown deleted them.
        Assert.NotEmpty(sql.Query<Downloadlog>("select * from Downloadlog"));
        Player.Command("call study Next");
        Player.Command("call study Next");
        Player.Command("call study Next");
        Player.Command("call study Next");
        Player.Command("call mainCamera ParentContral");
        Player.Command("call cacheButton DownWeek");
        // For a non-VIP, DownWeek opens the UpdateWindow instead of starting a download.
        Assert.Contains("UpdateWindow(Clone)", Player.Screen());
        Player.Command("call cacheButton ClearDown");
        Assert.Empty(sql.Query<Downloadlog>("select * from Downloadlog"));
        World.Done(server);
    }

    [Fact]
    public void AVipDownloadsTheWeeksCache()
    {
        string dir = World.Fresh();
        GameServer server = World.Server();
        // The account is made VIP on the server before the client starts and logs in, which
        // World.Play would not allow.
        server.MakeVip("SZ1001");
        Player.Start(server.Address, dir);
        World.LogIn("SZ1001", "123456");
        Player.Command("call mainCamera ParentContral");
        DBManager db = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
        // Entering the parent centre must already have stored a statistic timestamp for this
        // student locally.
        Assert.NotNull(db.FindCharacterStatisticTimestampBySid("SZ1001"));
        Player.Command("call cacheButton DownWeek");
        // Debug output is captured so that a failing count can print up to 40 log lines, with
        // lines starting with System.Coll dropped.
        System.IO.StringWriter log = new System.IO.StringWriter(); Debug.Output = log;
        Player.Command("call DownloadCachesWindow(Clone) DownOrStop");
        // The wait gives the download time to run before the table is counted, and at least 9 rows
        // are required.
        Player.Command("wait 5");
        SimpleSQLManager sql = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<SimpleSQLManager>();
        Assert.True(sql.Query<Downloadlog>("select * from Downloadlog").Count >= 9, string.Join("\n", log.ToString().Split((char)10).Where(l => !l.StartsWith("System.Coll")).Take(40)));
        World.Done(server);
    }
}
