/*
 * Plays the day games and the intellect mini games of day 1 through Player commands, then checks
 * answers, scores, stars and what reaches the server. StartDayGames and OpenMiniGame bring a
 * logged-in player to a game. Answer, Flip and Drop then act on its pieces, each waiting game time
 * so the game can react before the next assert. Server data is read back through server.Data, and
 * World.Done ends each test on the server it started.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    static void StartDayGames()
    {
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone) ShowDayContent");
        Player.Command("call gameButton StartGame");
        // Three seconds let the first game set up before its controller is looked up.
        Player.Command("wait 3");
    }

    // Taps the answer button of the step's grid whose character is (or is not) the asked one.
    static void Answer<T>(gameContralBase game, bool right) where T : MonoBehaviour
    {
        // A button qualifies when its private character matching the game's nowCharacter equals
        // right and its collider is enabled. So right=false takes any live wrong answer.
        System.Func<T, bool> wanted = b => (World.Field<Character>(b, "character").Id == game.nowCharacter.Id) == right && b.GetComponent<BoxCollider>().enabled;
        // Waits one second at a time, at most 15 times, for such a button to appear.
        for (int i = 0; i < 15 && !game.GetComponentsInChildren<T>().Any(wanted); i++) Player.Command("wait 1");
        T button = game.GetComponentsInChildren<T>().First(wanted);
        // Renaming the button with the frame count gives the path built from it a name of its own
        // among same-named clones.
        button.gameObject.name = "answer" + Time.frameCount;
        Player.Command("call " + Engine.PathOf(button.gameObject) + " SendSelf");
        // Three seconds let the game take the answer and move on before the caller's next check.
        Player.Command("wait 3");
    }

    [Fact]
    public void CharacterVoiceGameCountsAWrongAnswerScoresTheRightOnesAndSubmitsTheStars()
    {
        GameServer server = World.Play("SZ1001", "123456");
        StartDayGames();
        gameCharacterVoiceContral game = Player.Find("characterVoiceGame").GetComponent<gameCharacterVoiceContral>();
        // A wrong answer keeps 人 as the asked character and a right one moves to 口. Two more right
        // answers finish the round and bring the scores window.
        Assert.Equal("人", game.nowCharacter.Source);
        Answer<CharacterLabelButtonContral>(game, false);
        Assert.Equal("人", game.nowCharacter.Source);
        Answer<CharacterLabelButtonContral>(game, true);
        Assert.Equal("口", game.nowCharacter.Source);
        Answer<CharacterLabelButtonContral>(game, true);
        Answer<CharacterLabelButtonContral>(game, true);
        Assert.Contains("ScoresWindow(Clone)", Player.Screen());
        int stars = Player.Find("ScoresWindow(Clone)").GetComponent<ScoresWindowContral>().num;
        Assert.True(stars > 0);
        // The stars shown must equal the day 1 entry of DayStars saved on the server for the first
        // student.
        Assert.Equal(stars, (int)server.Data["students"][0]["DayStars"]["1"]);
        Assert.NotEqual("0", Player.Find("characterVoiceGameScoresLabel").GetComponent<UILabel>().text);
        // After four seconds the star count label shows the same number and the first star has
        // been placed.
        Player.Command("wait 4");
        Assert.Equal(stars.ToString(), Player.Find("ScoresWindow(Clone)/window/starsNum").GetComponent<UILabel>().text);
        Assert.Contains("ScoresWindow(Clone)/window/star1/star1(Clone)", Player.Screen());
        // Continue activates the phrase game.
        Player.Command("call ScoresWindow(Clone) Continue");
        Assert.True(Player.Find("phraseGame").activeSelf);
        World.Done(server);
    }

    [Fact]
    public void PhraseAndSentenceGamesTakeAWrongAndARightAnswer()
    {
        GameServer server = World.Play("SZ1001", "123456");
        StartDayGames();
        // ShowStep 1 switches to the phrase game and later ShowStep 2 to the sentence game. Each
        // starts again at 人 and takes a wrong and then a right answer.
        Player.Command("call study ShowStep 1");
        Player.Command("wait 3");
        gamePhraseContral phrase = Player.Find("phraseGame").GetComponent<gamePhraseContral>();
        Assert.Equal("人", phrase.nowCharacter.Source);
        Answer<BubbleButtonContral>(phrase, false);
        Assert.Equal("人", phrase.nowCharacter.Source);
        Answer<BubbleButtonContral>(phrase, true);
        Assert.Equal("口", phrase.nowCharacter.Source);

        Player.Command("call study ShowStep 2");
        Player.Command("wait 3");
        gameSentenceChoiceContral sentence = Player.Find("sentenceGame").GetComponent<gameSentenceChoiceContral>();
        Assert.Equal("人", sentence.nowCharacter.Source);
        Answer<SentenceSectButtonContral>(sentence, false);
        Assert.Equal("人", sentence.nowCharacter.Source);
        Answer<SentenceSectButtonContral>(sentence, true);
        Assert.Equal("口", sentence.nowCharacter.Source);
        World.Done(server);
    }

    [Fact]
    public void MemoryflopScoresPairsCountsAMismatchAndSendsTheAbilityStatistics()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone) ShowDayContent");
        Player.Command("wait 1");
        Player.Command("call intellectButton StartIntellectGame");
        Player.Command("call miniGames StartGame");
        Player.Command("wait 2");
        MemoryflopMainContral game = Player.Find("Memoryflop(Clone)").GetComponent<MemoryflopMainContral>();
        // One card is flipped, then the game object is turned off and on. Four seconds pass before
        // the cards are counted, and eight are expected.
        game.GetComponentInChildren<MemoryflopCard>().FlowBack();
        Player.Command("wait 2");
        game.gameObject.SetActive(false);
        game.gameObject.SetActive(true);
        Player.Command("wait 4");
        MemoryflopCard[] cards = game.GetComponentsInChildren<MemoryflopCard>();
        Assert.Equal(8, cards.Length);
        // first and twin share a sprite name, so flipping them is a match, which gives three game
        // stars.
        MemoryflopCard first = cards[0], twin = cards.First(c => c != first && c.cardSprite.name == first.cardSprite.name);
        Flip(first, twin);
        Assert.Equal(3, game.mianContral.scores.GetComponent<ScoresContral>().gameStars);
        // other and a card with a third picture are a mismatch, so rightCount stays at the one
        // pair already found.
        MemoryflopCard other = cards.First(c => c.cardSprite.name != first.cardSprite.name);
        Flip(other, cards.First(c => c.cardSprite.name != first.cardSprite.name && c.cardSprite.name != other.cardSprite.name));
        Assert.Equal(1, game.rightCount);
        // Every remaining picture is paired, bringing rightCount to 4, the four pairs of eight
        // cards.
        foreach (string name in cards.Select(c => c.cardSprite.name).Distinct().Where(n => n != first.cardSprite.name).ToList())
        {
            MemoryflopCard[] pair = cards.Where(c => c.cardSprite.name == name).ToArray();
            Flip(pair[0], pair[1]);
        }
        Assert.Equal(4, game.rightCount);
        Assert.NotEqual("0", Player.Find("scores/scoresLabel").GetComponent<UILabel>().text);
        int stars = Player.Find("ScoresWindow(Clone)").GetComponent<ScoresWindowContral>().num;
        Assert.True(stars > 0);
        Player.Command("wait 4");
        Assert.Equal(stars.ToString(), Player.Find("ScoresWindow(Clone)/window/starsNum").GetComponent<UILabel>().text);
        // An AbilityStatistics entry of type Memoryflop must reach the server.
        Assert.Contains(server.Data["students"][0]["AbilityStatistics"], a => (string)a["AbilityType"] == "Memoryflop");
        Player.Command("call ScoresWindow(Clone) Continue");
        Player.Command("wait 3");
        // Continue moves on to the second of eight mini games.
        Assert.Equal("2/8", Player.Find("miniStep").GetComponent<UILabel>().text);
        Player.Command("call miniGames Home");
        Player.Command("wait 1");
        Player.Command("call intellectButton StartIntellectGame");
        // Back on the intellect page the ability grid lists the played ability. The parent view
        // then counts one game and names this game as the recent one.
        Assert.Contains("miniGames/abilityGrid/abilityGridGrid/AbilityShowItem(Clone)/abilityName: \"记忆力\"", Player.Screen());
        Player.Command("call miniGames Home");
        Player.Command("call mainCamera ParentContral");
        string screen = Player.Screen();
        Assert.True(screen.Contains("gameMain/gameCount: \"1\""), screen);
        Assert.True(screen.Contains("window/recentGame: \"记忆力翻牌\""), screen);
        World.Done(server);
    }

    static void Flip(MemoryflopCard a, MemoryflopCard b)
    {
        // Both cards are flipped in the same frame, then two seconds pass before the next check.
        a.FlowBack();
        b.FlowBack();
        Player.Command("wait 2");
    }

    // Drops the item on the target, as NGUI's drag-drop does when the finger lifts.
    static void Drop(GameObject item, GameObject target)
    {
        // The target's path is passed as the argument, so the command resolves the drop target by
        // path.
        Player.Command("call " + Engine.PathOf(item) + " OnDragDropRelease " + Engine.PathOf(target));
    }

    // Opens the intellect games of day 1 and moves to the game at that place of the day's list.
    static T OpenMiniGame<T>(int index) where T : GameBaseContral
    {
        Player.Command("call mainCamera ShowDayList");
        Player.Command("call DayButton(Clone) ShowDayContent");
        Player.Command("wait 1");
        Player.Command("call intellectButton StartIntellectGame");
        Player.Command("call miniGames StartGame");
        Player.Command("wait 3");
        MiniGameMainContral main = Player.Find("miniGames").GetComponent<MiniGameMainContral>();
        // InitGame is private, so reflection calls it with the index to jump straight to that
        // game; the tests use 1 to 7. Four seconds then pass before nowGame is read.
        typeof(MiniGameMainContral).GetMethod("InitGame", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, new object[] { index });
        Player.Command("wait 4");
        return main.nowGame.GetComponent<T>();
    }

    [Fact]
    public void FindSameTakesAWrongPictureThenTheRightOneAndMovesOn()
    {
        GameServer server = World.Play("SZ1001", "123456");
        FindSameMainContral game = OpenMiniGame<FindSameMainContral>(2);
        string asked = game.questionTexture.mainTexture.name;
        UITexture wrong = game.answersList.First(a => a.mainTexture.name != asked);
        // A wrong picture leaves nowStep at 0 and turns its collider off. The right one moves to
        // step 1 after two seconds.
        Player.Command("call FindSame(Clone) CheckClick " + Engine.PathOf(wrong.gameObject));
        Assert.Equal(0, game.nowStep);
        Assert.False(wrong.GetComponent<BoxCollider>().enabled);
        UITexture right = game.answersList.First(a => a.mainTexture.name == asked);
        Player.Command("call FindSame(Clone) CheckClick " + Engine.PathOf(right.gameObject));
        Player.Command("wait 2");
        Assert.Equal(1, game.nowStep);
        World.Done(server);
    }

    [Fact]
    public void DescriptionCorrespondenceChecksThePictureOfTheDescription()
    {
        GameServer server = World.Play("SZ1001", "123456");
        DescriptionCorrespondenceMainContral game = OpenMiniGame<DescriptionCorrespondenceMainContral>(3);
        Assert.Equal("会飞的小鸟", game.desLabel.text);
        // A wrong item keeps step 0, shakes with a TweenPosition and raises answerCount on the
        // scores to 1. The right one then brings the next description.
        DescriptionCorrespondenceItem wrong = game.itemList.First(i => !i.isRight);
        Player.Command("call DescriptionCorrespondence(Clone) CheckAnswerWithObj " + Engine.PathOf(wrong.gameObject));
        Assert.Equal(0, game.nowStep);
        Assert.NotNull(wrong.GetComponentInChildren<ShakeAnimation>().GetComponent<TweenPosition>());
        Assert.Equal(1f, World.Field<float>(game.mianContral.scores.GetComponent<ScoresContral>(), "answerCount"));
        DescriptionCorrespondenceItem right = game.itemList.First(i => i.isRight);
        Player.Command("call DescriptionCorrespondence(Clone) CheckAnswerWithObj " + Engine.PathOf(right.gameObject));
        Player.Command("wait 2");
        Assert.Equal("红红的太阳", game.desLabel.text);
        World.Done(server);
    }

    [Fact]
    public void MemorySortChecksThePicturesDraggedIntoTheRow()
    {
        GameServer server = World.Play("SZ1001", "123456");
        MemorySortMainContral game = OpenMiniGame<MemorySortMainContral>(7);
        for (int i = 0; i < 3; i++)
        {
            // Fills places 0, 1 and 2 with itemList entries 1, 0 and 2, so the first two are
            // swapped. CheckAnswer then puts a cross on the first two items and a check on the
            // third.
            string wanted = i == 0 ? game.itemList[1].textureName : game.itemList[i == 1 ? 0 : 2].textureName;
            MemorySortDragItem drag = game.dragList.First(d => d.textureName == wanted);
            Drop(drag.gameObject, game.containerList[i].gameObject);
        }
        Player.Command("call MemorySort(Clone) CheckAnswer");
        Player.Command("wait 1");
        Assert.Equal("crossMark(Clone)", game.itemList[0].mark.name);
        Assert.Equal("crossMark(Clone)", game.itemList[1].mark.name);
        Assert.Equal("checkMark(Clone)", game.itemList[2].mark.name);
        // The mistake still moves to step 1. A later CheckAnswer with no drops moves to step 2.
        Player.Command("wait 3");
        Assert.Equal(1, game.nowStep);
        Player.Command("wait 4");
        Player.Command("call MemorySort(Clone) CheckAnswer");
        Player.Command("wait 4");
        Assert.Equal(2, game.nowStep);
        // Turning the game off and on leaves totalStep at 3.
        game.gameObject.SetActive(false);
        game.gameObject.SetActive(true);
        Player.Command("wait 1");
        Assert.Equal(3, game.totalStep);
        World.Done(server);
    }

    [Fact]
    public void LookingShadowSendsAWrongShadowBackAndFinishesWhenAllFit()
    {
        GameServer server = World.Play("SZ1001", "123456");
        LookingShadowMainContral game = OpenMiniGame<LookingShadowMainContral>(6);
        ShadowQuestion question = game.nowInitQuestion.GetComponent<ShadowQuestion>();
        // A drag item whose sprite differs from the first container's is dropped there. The
        // container stays not right and the item goes back under the question.
        ShadowDragItem wrong = question.dragItemList.First(d => d.sprite.sprite2D.name != question.containerList[0].sprite.sprite2D.name);
        Drop(wrong.gameObject, question.containerList[0].gameObject);
        Assert.False(question.containerList[0].isRight);
        Assert.Equal(question.transform, wrong.transform.parent);
        // Each container then gets the item with its own sprite name. Afterwards all are right and
        // the scores window shows.
        foreach (ShadowContainer container in question.containerList)
        {
            ShadowDragItem right = question.dragItemList.First(d => d.sprite.sprite2D.name == container.sprite.sprite2D.name);
            Drop(right.gameObject, container.gameObject);
        }
        Assert.True(question.containerList.All(c => c.isRight));
        Player.Command("wait 3");
        Assert.Contains("ScoresWindow(Clone)", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void InterestingLiteracyTakesTheWordOfEachPicture()
    {
        GameServer server = World.Play("SZ1001", "123456");
        InterestingLiteracyMainContral game = OpenMiniGame<InterestingLiteracyMainContral>(5);
        // Eight seconds pass before the containers are used.
        Player.Command("wait 8");
        InterestingLiteracyContainer first = game.containerList[0];
        // The wrong word is the drag item of a container of another type. Dropping it on the first
        // container leaves it not right, and then each container takes its own item.
        InterestingLiteracyDragItem wrong = game.containerList.First(c => c.item.type != first.item.type).dragItem;
        Drop(wrong.gameObject, first.gameObject);
        Assert.False(first.isRight);
        foreach (InterestingLiteracyContainer container in game.containerList)
            Drop(container.dragItem.gameObject, container.gameObject);
        Assert.True(game.containerList.All(c => c.isRight));
        Player.Command("wait 3");
        Assert.Contains("ScoresWindow(Clone)", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void GroupingSendsAWrongPictureBackAndTakesThreeOfTheGroup()
    {
        GameServer server = World.Play("SZ1001", "123456");
        GroupingMainContral game = OpenMiniGame<GroupingMainContral>(4);
        GameObject basket = game.dragContainers[0];
        List<DragItemType> items = game.dragItems.Select(d => d.GetComponent<DragItemType>()).ToList();
        // Basket 0 takes the 红 type. The wrong item returns under its position transform, and two
        // right items still leave step 0.
        DragItemType wrong = items.First(i => i.type != "红");
        Drop(wrong.gameObject, basket);
        Drop(items.First(i => i.type == "红").gameObject, basket);
        Drop(items.Where(i => i.type == "红").ElementAt(1).gameObject, basket);
        Assert.Equal(0, game.nowStep);
        Assert.Equal(wrong.position.transform, wrong.transform.parent);
        // The third right item ends the game and brings the scores window.
        Drop(items.Where(i => i.type == "红").ElementAt(2).gameObject, basket);
        Player.Command("wait 3");
        Assert.Contains("ScoresWindow(Clone)", Player.Screen());
        World.Done(server);
    }

    [Fact]
    public void FindDifferentMarksBothPicturesAndEndsAfterAllDifferences()
    {
        GameServer server = World.Play("SZ1001", "123456");
        FindDifferentMainContral game = OpenMiniGame<FindDifferentMainContral>(1);
        // Tapping a difference in the right picture marks the matching one in the left picture as
        // right and counts 1. The second difference finishes the game.
        Player.Command("tap rightPic/q1(Clone)/clicks/diff1");
        Assert.True(Player.Find("leftPic/q1(Clone)/clicks/diff1").GetComponent<ClickItem>().isRight);
        Assert.Equal(1, game.rightCount);
        Player.Command("tap rightPic/q1(Clone)/clicks/diff2");
        Player.Command("wait 3");
        Assert.Contains("ScoresWindow(Clone)", Player.Screen());
        World.Done(server);
    }
}
