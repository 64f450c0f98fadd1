/*
 * Covers the pinyin course: the day list's lock and VIP flags for two accounts, then one full
 * study day through its pages, the writing pad and the distinguish game, and back to the main
 * scene with the next day set. Each step depends on the object the previous command opened, and
 * scene changes are checked through Application.loadedLevelName.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PinyinTests
{
    [Fact]
    public void DayListLocksLaterDaysAndFlagsPaidDaysForANonVip()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowPinyin");
        string screen = Player.Screen();
        Assert.Contains("PinyinDayItem(Clone)/CanStudy: \"可以学\"", screen);
        Assert.Contains("PinyinDayItem(Clone)/CantStudy: \"未解锁\"", screen);
        World.Done(server);

        // The first world is closed with Done before a second World.Play, whose Fresh call resets
        // the engine, so the two accounts share no state.
        server = World.Play("SZ1002", "654321");
        Player.Command("call mainCamera ShowPinyin");
        Assert.Contains("PinyinDayItem(Clone)/isChargeFlag: \"VIP\"", Player.Screen());
        Player.Command("call PinyinDayItem(Clone)[1] ShowDayContentWindow");
        // For SZ1002 the first day item is flagged VIP, and opening it shows the UpdateWindow
        // instead of the day content.
        Assert.Contains("UpdateWindow(Clone)", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void StudyPagesAdvanceIntoTheDistinguishGameWhichChecksAnswers()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowPinyin");
        Player.Command("call PinyinDayItem(Clone) ShowDayContentWindow");
        Player.Command("call PinyinDayContentWindow(Clone) Study");
        Assert.Equal(GlobalStaticParameter.SCENE_PINYIN, Application.loadedLevelName);
        PinyinStudyStepContral steps = Player.Find("pinyin").GetComponent<PinyinStudyStepContral>();
        foreach (string page in new[] { "acknowledge", "shengdiao", "spell", "write" })
        {
            // Pages must become active in exactly this order, and each is checked before pinyin
            // Next moves on.
            Assert.True(Player.Find(page).activeSelf, page);
            if (page == "spell") Assert.Contains("spell/spell4/spell4Phrase: \"啊哈\"", Player.Screen());
            if (page == "write")
            {
                foreach (string syllable in new[] { "a", "o", "e" })
                {
                    Player.Command("draw 450,350 480,380 500,400");
                    // Each drawn stroke has three points, so entry [1, 2] must hold the last
                    // point, with X 500; the ?. turns a missing point into a failure instead of an
                    // exception.
                    Assert.True(World.Field<Vector2Serializable[,]>(Player.Find("rightAnim/pad").GetComponent<Write>(), "linePointss")[1, 2]?.X == 500f, syllable);
                    // write Next moves to the next syllable, and it is skipped after "e" because
                    // pinyin Next then leaves the page.
                    if (syllable != "e") Player.Command("call write Next");
                }
            }
            Player.Command("call pinyin Next");
        }
        PinyinGameDistinguishContral game = Player.Find("distinguish").GetComponent<PinyinGameDistinguishContral>();
        Assert.True(game.gameObject.activeSelf);
        Assert.Equal("a", game.nowRightAnswer);
        PinyinDistinguishVoiceClickButton[] choices = game.buttonList.ToArray();
        Player.Command("tap " + choices.First(c => c.Resource.text != "a").name);
        // A wrong tap counts one error and keeps the target at "a"; right taps then move it from
        // "a" to "o" to "e".
        Assert.Equal(1, game.wrongCount);
        Assert.Equal("a", game.nowRightAnswer);
        Player.Command("tap " + choices.First(c => c.Resource.text == "a").name);
        Assert.Equal("o", game.nowRightAnswer);
        Player.Command("tap " + choices.First(c => c.Resource.text == "o").name);
        Player.Command("tap " + choices.First(c => c.Resource.text == "e").name);
        Assert.Equal(GlobalStaticParameter.SCENE_MAIN, Application.loadedLevelName);
        Assert.Contains("PinyinDayListWindow(Clone)", Player.Screen());
        // Finishing the game returns to the main scene's day list and moves the pinyin task to day
        // 2.
        Assert.Equal("2", World.Students().PinyinStudyTask.DayId);
        World.Done(server);
    }
}
