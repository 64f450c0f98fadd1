/*
 * Drives the day list and the card study scenes end to end through Player commands against a
 * running GameServer, reading results from the text of Player.Screen and from component fields.
 * Each test logs a student in with World.Play, works through the scene by calling methods on named
 * objects and waiting seconds of game time, and ends with World.Done on the same server. SZ1001
 * and SZ1002 differ in what they may open: day 2 is locked for the first, while the second gets
 * day 2's cards but an upgrade window for its associate cards.
 */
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
        // Next and then Pre both leave nowPage at 1, so with a single page the list clamps in both
        // directions. The label reads 1/1 and the page holds three day buttons.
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
        // The [2] suffix picks the second DayButton clone, day 2, which SZ1001 may not open, so
        // the locked dialog appears instead of the content.
        Player.Command("call DayButton(Clone)[2] ShowDayContent");
        Assert.Contains("DayLockedDialog(Clone)", Player.Screen());
        World.Done(server);

        server = World.Play("SZ1002", "654321");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone)[2] ShowDayContent");
        // For SZ1002 the associate card raises the upgrade window and the scene stays at
        // SCENE_MAIN, while the plain card study of the same day opens with 山 on its card.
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
        GameServer server = Study("cardButton", "StartCardStudy");
        Assert.Equal(GlobalStaticParameter.SCENE_STUDY_CARD, Application.loadedLevelName);
        Assert.Contains("flashStep/characterCard/cardText: \"人\"", Player.Screen());
        // The first Next moves from the flash step to the character window. Two more reach the
        // question asking for the reading rén.
        Player.Command("call study Next");
        Assert.Contains("characterWindow/characterText: \"人\"", Player.Screen());
        Player.Command("call study Next");
        Player.Command("call study Next");
        Assert.Contains("questionObj/question: \"rén\"", Player.Screen());
        // Finds the button whose character Source is 人, the right answer to the reading question.
        GameObject right = Engine.AllObjects().First(g => g.name == "DecernVoiceCharacterButton(Clone)" && g.GetComponent<DecernVoiceCharacterButtonContral>().Character.Source == "人");
        right.SendMessage("SendSelf");
        Player.Command("wait 1");
        // One second after the right pick, the fill of its right mark has reached 1.
        Assert.True(right.GetComponentInChildren<ShowRightMarkAnimation>().mark.fillAmount >= 1);
        // A wrong button is pressed as well. Two seconds later the question is no longer on
        // screen.
        Engine.AllObjects().First(g => g.name == "DecernVoiceCharacterButton(Clone)" && g != right).SendMessage("SendSelf");
        Player.Command("wait 2");
        Assert.DoesNotContain("questionObj/question: \"rén\"", Player.Screen());
        // Pre then Next brings the same question back. Answering it right and pressing Next ends
        // the study back in SCENE_MAIN with the day content's card button showing.
        Player.Command("call study Pre");
        Player.Command("call study Next");
        Assert.Contains("questionObj/question: \"rén\"", Player.Screen());
        right = Engine.AllObjects().First(g => g.name == "DecernVoiceCharacterButton(Clone)" && g.GetComponent<DecernVoiceCharacterButtonContral>().Character.Source == "人");
        right.SendMessage("SendSelf");
        Player.Command("call study Next");
        Assert.Equal(GlobalStaticParameter.SCENE_MAIN, Application.loadedLevelName);
        Assert.Contains("DayContentObject(Clone)/window/cardButton", Player.Screen());
        // Finishing the card study sets the student's StudyState to 1 and empties TodayTask.
        Assert.Equal("1", World.Students().StudyTask.StudyState);
        Assert.Equal("", World.Students().StudyTask.TodayTask);
        // Two more full runs of four Next calls each are made. Afterwards the mission manager
        // holds exactly one new achievement.
        for (int again = 0; again < 2; again++)
        {
            Player.Command("call cardButton StartCardStudy");
            for (int step = 0; step < 4; step++) Player.Command("call study Next");
        }
        Assert.Single(GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager>().newAchievementList);
        World.Done(server);
    }

    // Logs SZ1001 in, opens day 1 and presses the study button.
    static GameServer Study(string button, string method)
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone) ShowDayContent");
        // The button and method name the study card to start, such as cardButton with
        // StartCardStudy.
        Player.Command("call " + button + " " + method);
        return server;
    }

    [Fact]
    public void FlashCardsMoveOnByThemselvesAndEachStepTakesAnotherPick()
    {
        GameServer server = Study("cardButton", "StartCardStudy");
        // Eight seconds without input move the flash card on to 口.
        Player.Command("wait 8");
        Assert.Contains("flashStep/characterCard/cardText: \"口\"", Player.Screen());
        // Pressing the second study-character button twice brings 大 onto the flash card.
        Player.Command("call StudyCharacterButton(Clone)[2] LoadAssetBundle");
        Player.Command("call StudyCharacterButton(Clone)[2] LoadAssetBundle");
        Assert.Contains("flashStep/characterCard/cardText: \"大\"", Player.Screen());
        // After Next, pressing the first button puts 口 in the character window, so each step takes
        // its own pick.
        Player.Command("call study Next");
        Player.Command("call StudyCharacterButton(Clone)[1] LoadAssetBundle");
        Assert.Contains("characterWindow/characterText: \"口\"", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void ReadingYourselfRetriesSilenceAndPassesAVoice()
    {
        GameServer server = Study("cardButton", "StartCardStudy");
        // Two Next calls reach the follow step, whose label reads 3/3 after ten seconds.
        Player.Command("call study Next");
        Player.Command("call study Next");
        Player.Command("wait 10");
        Assert.Contains("followStep/followStepLabel: \"3/3\"", Player.Screen());
        // ReadSelf with no recorded sound is expected to fall back to 1/3 after eight seconds.
        Player.Command("call followStep ReadSelf");
        Player.Command("wait 8");
        Assert.Contains("followStep/followStepLabel: \"1/3\"", Player.Screen());
        // Builds two seconds of tone: 22050 samples at 11025 per second, a sine of 0.1 radians per
        // sample (about 175 Hz) at amplitude 0.25. The tone is saved as a WAV and fed in as the
        // recording, which moves the label to 2/3.
        float[] tone = new float[11025 * 2];
        for (int i = 0; i < tone.Length; i++) tone[i] = 0.25f * (float)System.Math.Sin(i * 0.1);
        AudioClip clip = AudioClip.Create("voice", tone.Length, 1, 11025, false, false);
        clip.SetData(tone, 0);
        string voice = System.IO.Path.Combine(Application.DataRoot, "voice.wav");
        AudioSave.Save(voice, clip);
        Player.Command("record " + voice);
        Player.Command("wait 10");
        Assert.Contains("followStep/followStepLabel: \"2/3\"", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void AssociateCardAddsThePhrasesThenTheSentence()
    {
        GameServer server = Study("associateButton", "StartAssociateCardStudy");
        // ChangeContent on the phrase show button, followed by ten seconds, fills the phrase grid
        // with 人口. It also sets the sentence with 人 inside the ff0000 colour tag.
        Player.Command("call phraseShowButton ChangeContent");
        Player.Command("wait 10");
        string screen = Player.Screen();
        Assert.Contains("phraseGrid/PhraseButton(Clone)[1]: \"人口\"", screen);
        Assert.Contains("associateWindow/sentence: \"[000000]我们一起学[ff0000]人[-]字。[-]\"", screen);
        // Pressing the first and then the second character button leaves 大 in the associate
        // window.
        Player.Command("call StudyCharacterButton(Clone)[1] LoadAssetBundle");
        Player.Command("call StudyCharacterButton(Clone)[2] LoadAssetBundle");
        Assert.Contains("associateWindow/characterText: \"大\"", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void StructureCardPlaysEveryStrokeAndStepsThemBackAndForth()
    {
        GameServer server = Study("structureButton", "StartStructureCardStudy");
        // PlayAllChild shows all three strokes within a second. PlayCombosStartToChild then hides
        // stroke3 and keeps stroke2.
        Player.Command("call player PlayAllChild");
        Player.Command("wait 1");
        Assert.Contains("write(Clone)/stroke3", Player.Screen());
        Player.Command("call player PlayCombosStartToChild");
        Assert.DoesNotContain("write(Clone)/stroke3", Player.Screen());
        Assert.Contains("write(Clone)/stroke2", Player.Screen());
        // After PlayCombosStartChild not even stroke1 is on screen. PlayCombosToEndChild brings
        // stroke3 back.
        Player.Command("call player PlayCombosStartChild");
        Assert.DoesNotContain("write(Clone)/stroke1", Player.Screen());
        Player.Command("call player PlayCombosToEndChild");
        Assert.Contains("write(Clone)/stroke3", Player.Screen());
        Player.Command("call StudyCharacterButton(Clone)[1] LoadAssetBundle");
        Player.Command("call StudyCharacterButton(Clone)[2] LoadAssetBundle");
        Assert.Contains("structureWindow/characterText: \"大\"", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void SituationCardReadsEachCharactersOwnSentenceThenShowsPlay()
    {
        GameServer server = Study("situationButton", "StartSituationCardStudy");
        // After six seconds and PlaySentence, the sentence key holds 人 in the ff0000 tag and the
        // play button is on screen.
        Player.Command("wait 6");
        Player.Command("call situationWindow PlaySentence");
        Player.Command("wait 3");
        Assert.Contains("situation(Clone)/sentence/key: \"[000000][ff0000]人[-][-]\"", Player.Screen());
        Assert.Contains("situationWindow/playButton", Player.Screen());
        // The first character button loads 口's own sentence, where 口 carries the efefef tag. The
        // step label reaches 2/2 and the play button is gone.
        Player.Command("call StudyCharacterButton(Clone)[1] LoadAssetBundle");
        Player.Command("wait 6");
        Assert.Contains("situation(Clone)/sentence: \"[000000]我们一起学[efefef]口[-]字。[-]\"", Player.Screen());
        Assert.Equal("2/2", Player.Find("situationStepLabel").GetComponent<UILabel>().text);
        Assert.DoesNotContain("situationWindow/playButton", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void WrittenCharacterIsSavedAndReadBackStrokeForStroke()
    {
        GameServer server = Study("structureButton", "StartStructureCardStudy");
        // Two strokes are drawn in screen coordinates, of three and two points.
        Player.Command("draw 400,300 420,320 440,340");
        Player.Command("draw 500,300 500,350");
        Write pad = Player.Find("pad").GetComponent<Write>();
        // The private linePointss is read by reflection. It is indexed by stroke first and point
        // second.
        Vector2Serializable[,] drawn = World.Field<Vector2Serializable[,]>(pad, "linePointss");
        Player.Command("call pad SaveWrite");
        Player.Command("call pad ClearWrite");
        Player.Command("call pad ReadLastWrite");
        Vector2Serializable[,] read = World.Field<Vector2Serializable[,]>(pad, "linePointss");
        // After save, clear and read the array is a new object. Stroke rows start at 1, so
        // read[1,2] is the third point of the first stroke (x 440) and read[2,1] the second point
        // of the second stroke (y 350). Row 3 is still empty.
        Assert.NotSame(drawn, read);
        Assert.Equal(440f, read[1, 2].X);
        Assert.Equal(350f, read[2, 1].Y);
        Assert.Null(read[3, 0]);
        // A stroke drawn after reading lands in row 3 of the same array that was read back.
        Player.Command("wait 2");
        Player.Command("draw 600,300 600,350");
        Assert.Equal(600f, read[3, 0].X);
        // 57 more strokes are drawn, and row 49 is expected to be filled afterwards.
        for (int stroke = 3; stroke < 60; stroke++) Player.Command("draw 400,300 420,320");
        Assert.NotNull(read[49, 0]);
        World.Done(server);
    }
}
