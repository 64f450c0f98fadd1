/*
 * Exercises the dictionary, poem lists, the read-along recording and picture books for non-VIP and
 * VIP accounts. Results are checked in screen text, component fields, the WAV file written under
 * the student's folder and the records the server received. Scene switches between main and read
 * are checked through Application.loadedLevelName.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ReadingTests
{
    [Fact]
    public void DictionaryShowsTheBookCharactersAndPagingClamps()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowDict");
        DictWindowContral dict = Player.Find("DictWindow(Clone)").GetComponent<DictWindowContral>();
        // The first page holds ten character buttons, and after Next the page index must read 1.
        Assert.Equal(10, dict.buttonList.Count);
        Assert.Contains("DictCharacter(Clone)/zi[9]: \"木\"", Player.Screen());
        Player.Command("call DictWindow(Clone) Next");
        Assert.Equal(1, dict.nowPage);
        World.Done(server);
    }

    [Fact]
    public void PoemListShowsThePoemsOfTheChosenType()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowPoems");
        Assert.Contains("\"静夜思\"", Player.Screen());
        Player.Command("call PoemListWindow(Clone) ChangeType 2");
        string screen = Player.Screen();
        Assert.Contains("\"小白兔\"", screen);
        // ChangeType 2 must replace the list, so the first type's poem disappears.
        Assert.DoesNotContain("\"静夜思\"", screen);
        World.Done(server);
    }

    [Fact]
    public void ReadingAlongIsRecordedAsWavSentToTheServerAndReplayed()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowPoems");
        Player.Command("call PoemItem(Clone) GetDownloadUrl");
        // Opening a second poem after switching back with ChangeType 1 checks that each open
        // replaces the poem shown; the last pair reopens the first poem before recording.
        Assert.Contains("poem(Clone)/line1: \"床前明月光\"", Player.Screen());
        Player.Command("call PoemListWindow(Clone) ChangeType 1");
        Player.Command("call PoemItem(Clone)[1] GetDownloadUrl");
        Assert.Contains("poem(Clone)/line1: \"春眠不觉晓\"", Player.Screen());
        Player.Command("call PoemListWindow(Clone) ChangeType 1");
        Player.Command("call PoemItem(Clone) GetDownloadUrl");
        Player.Command("call poemContent ReadSelf");
        Player.Command("wait 5");
        // After ReadSelf and the wait, the recording must exist as Clips/1.wav in the student's
        // folder and begin with the RIFF header.
        byte[] wav = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "SZ1001", "Clips", "1.wav"));
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
        // The server must hold exactly the same bytes, as Base64, under records, then SZ1001, then
        // "1".
        Assert.Equal(System.Convert.ToBase64String(wav), (string)server.Data["records"]["SZ1001"]["1"]);
        Player.Command("call replay PlayRecord");
        Assert.True(Player.Find("replay").GetComponent<AudioSource>().isPlaying);
        World.Done(server);
    }

    [Fact]
    public void BooksAreLockedAndRefusedToANonVip()
    {
        GameServer server = World.Play("SZ1001", "123456");
        Player.Command("call mainCamera ShowRead");
        Assert.Contains("ReadBookButton(Clone)/lock: sprite lock", Player.Screen());
        Player.Command("call ReadBookButton(Clone) DownloadRead");
        Assert.Contains("UpdateWindow(Clone)", Player.Screen());
        // A locked book opens the UpdateWindow for a non-VIP and must not leave the main scene.
        Assert.Equal(GlobalStaticParameter.SCENE_MAIN, Application.loadedLevelName);
        World.Done(server);
    }

    [Fact]
    public void AVipReadsABookInTheReadSceneAndComesBackToTheList()
    {
        string dir = World.Fresh();
        GameServer server = World.Server();
        // VIP status is set on the server before the client starts, so the book can be opened.
        server.MakeVip("SZ1001");
        Player.Start(server.Address, dir);
        World.LogIn("SZ1001", "123456");
        Player.Command("call mainCamera ShowRead");
        Player.Command("call ReadBookButton(Clone) DownloadRead");
        Assert.Equal(GlobalStaticParameter.SCENE_READ, Application.loadedLevelName);
        Assert.Contains("bookGameObject/read(Clone)/page1: \"小猫跟妈妈去钓鱼。\"", Player.Screen());
        Player.Command("call mainCamera ReturnToMain");
        Assert.Equal(GlobalStaticParameter.SCENE_MAIN, Application.loadedLevelName);
        // Returning from the read scene must reload the main scene with the book list open again.
        Assert.Contains("ReadListObject(Clone)", Player.Screen());
        World.Done(server);
    }
}
