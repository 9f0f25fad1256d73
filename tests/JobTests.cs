/*
 * Drives each job with player-style commands and checks what the player would see: the scene and
 * panel on screen, the pieces worn on the rig, the stars graded, the saved player preferences, and
 * the analytics and ad reports posted. Most tests open the game first and then click icons
 * addressed by kind and index, so an icon's place in its kind's list is part of what is checked.
 * Tests that call Restart check that preferences written before it carry into the next start,
 * which is how unlocks are shown to last.
 */
using System.Collections.Generic;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/jobs.md, played with the player's commands.
public class JobTests : GameTest
{
    [Fact]
    public void StorySelectOpensTheMonologueSceneFromButton1Only()
    {
        // Button2 is expected to put a 1 in the log and leave Select on screen; only Button1 moves
        // on.
        Do("click Select/Button2");
        Assert.Contains("1", log);
        Assert.True(Shown("Select"));

        Do("click Select/Button1");
        // Expecting null from Commands.Find is stronger than a hidden check: Select must be gone
        // entirely once the monologue scene opens.
        Assert.Null(Commands.Find("Select"));
        Assert.True(Shown("Canvas/Begin"));
    }

    [Fact]
    public void StartPanelLoadsTheLevelsShrinksOnInAndAsksBeforeQuitting()
    {
        Do("click Select/Button1");
        // The level table is read straight off ControllerStart; its first level's thresholds of 3,
        // 5 and 7 are the ones RuleTests grades against with its eight wanted pieces.
        List<Assets.Scripts.PanelStart.Level> levels = Find("Canvas/Begin").GetComponent<ControllerStart>().levelList;
        Assert.Equal(9, levels.Count);
        Assert.Equal(new[] { 3, 5, 7 }, new[] { levels[0].oneStar, levels[0].twoStar, levels[0].threeStar });
        Assert.Equal(8, levels[0].starMatchList.Count);

        // The quit dialog is checked after a 0.2 second wait, and No must close it again.
        Do("click Canvas/Begin/Exit", "wait 0.2");
        Assert.True(Shown("Canvas/DialogQuit"));
        Do("click Canvas/DialogQuit/No");
        Assert.False(Shown("Canvas/DialogQuit"));

        // Yes is expected to set Engine.quit.
        Do("click Canvas/Begin/Exit", "click Canvas/DialogQuit/Yes");
        Assert.True(Engine.quit);

        // After a restart, In starts a shrink: part way through, the panel's scale is away from 1,
        // and after 0.3 seconds the panel is hidden with its scale back at 1, so it opens full
        // size next time.
        Restart();
        Do("click Select/Button1", "click Canvas/Begin/In");
        Assert.NotEqual(1f, Find("Canvas/Begin").transform.localScale.x);
        Do("wait 0.3");
        Assert.False(Shown("Canvas/Begin"));
        Assert.Equal(1f, Find("Canvas/Begin").transform.localScale.x);
    }

    [Fact]
    public void ChapterOpensItsMonologueTypedOutAndTapsPageToTheEnd()
    {
        OpenGame();
        Do("click Canvas/Ui002/Chapter2");
        ManagerMonologue monologue = Find("Canvas/Ui002").GetComponent<ManagerMonologue>();
        Text text = Find("Canvas/Monolog/Image/Text").GetComponent<Text>();
        Assert.Equal(2, monologue.selectedChapter);
        Assert.True(Shown("Canvas/BgMonolog") && Shown("Canvas/Monolog"));
        // At 0.2 seconds the first line of list02 is only partly typed, a non-empty prefix; 2
        // seconds more show it whole.
        Do("wait 0.2");
        Assert.True(text.text.Length > 0 && text.text.Length < monologue.list02[0].Length);
        Do("wait 2");
        Assert.Equal(monologue.list02[0], text.text);

        // Each tap pages to the next line, which is waited out to its full text; the tap after the
        // last line closes both the monologue and its backdrop.
        for (int line = 1; line < monologue.list02.Count; line++)
        {
            Do("click Canvas/Monolog", "wait 2");
            Assert.Equal(monologue.list02[line], text.text);
        }
        Do("click Canvas/Monolog");
        Assert.False(Shown("Canvas/Monolog"));
        Assert.False(Shown("Canvas/BgMonolog"));
    }

    [Fact]
    public void WardrobeBuildsAnIconPerRowWithItsSpriteNameAndLock()
    {
        OpenGame();
        // Icons follow their kind's table rows: five hair icons, the first showing sprite
        // Icon1000801 with its row's name in its Text child, all free.
        List<GameObject> hair = Icons("Hair");
        Assert.Equal(5, hair.Count);
        Assert.Equal("Icon1000801", hair[0].GetComponent<Image>().sprite.name);
        Assert.Equal("日常发型", hair[0].transform.FindChild("Text").GetComponent<Text>().text);
        Assert.All(hair, icon => Assert.False(Locked(icon)));
        Assert.Equal(6, Icons("Shirt").Count);
        // Of the six shirts, only the last two are locked.
        Assert.Equal(new[] { false, false, false, false, true, true }, Icons("Shirt").ConvertAll(Locked));
        // Tips is given with a trailing slash, which is trimmed before Find; eleven children are
        // expected under it.
        Assert.Equal(11, Find(Tips.TrimEnd('/')).transform.childCount);
    }

    [Fact]
    public void IconsDressTheRigAndMoveTheMark()
    {
        OpenGame();
        // Putting on a coat marks its icon and swaps the pajamas for underwear.
        Do("click " + Icon("Coat", 0));
        Assert.True(Worn("w10001_Coat"));
        Assert.True(Find(Icon("Coat", 0) + "/Image").activeSelf);
        Assert.False(Shown(Rig + "Ontology/Pajamas"));
        Assert.True(Shown(Rig + "Ontology/Underwear"));

        // A second coat replaces the first and the mark moves with it, so one piece per kind is
        // worn at a time.
        Do("click " + Icon("Coat", 1));
        Assert.False(Worn("w10001_Coat"));
        Assert.True(Worn("w10002_Coat"));
        Assert.False(Find(Icon("Coat", 0) + "/Image").activeSelf);
        Assert.True(Find(Icon("Coat", 1) + "/Image").activeSelf);

        // A handheld hides the bare hand, and errors must stay empty through every swap in this
        // test.
        Do("click " + Icon("Handheld", 0));
        Assert.True(Worn("w10001_Handheld"));
        Assert.False(Shown(Rig + "Ontology/Hand"));
        Assert.Empty(errors);
    }

    [Fact]
    public void GradeCountsTheWantedPiecesWornIntoStars()
    {
        OpenGame();
        Chapter(1);
        // Chapter 1 wants eight pieces, with stars at 3, 5 and 7; these five reach the second
        // threshold but not the third.
        Do("click " + Icon("Hair", 1), "click " + Icon("Coat", 0), "click " + Icon("Shirt", 0), "click " + Icon("Bottoms", 0), "click " + Icon("Socks", 0));
        Do("click Canvas/Ui003/Grade", "wait 0.3");
        Assert.True(Shown("Canvas/Ui004"));
        Assert.True(Shown("Canvas/Ui004/Star1") && Shown("Canvas/Ui004/Star2"));
        Assert.False(Shown("Canvas/Ui004/Star3"));
        // By the end of the 0.3 second wait, Star2's scale has reached 1, compared to two decimal
        // places.
        Assert.Equal(1f, Find("Canvas/Ui004/Star2").transform.localScale.x, 2);
    }

    [Fact]
    public void ResetTakesEverythingOffAndPutsTheDefaultHairBack()
    {
        OpenGame();
        // The first hat icon is w10002_Hat, so an icon's index and its item number need not match.
        Do("click " + Icon("Hair", 1), "click " + Icon("Dress", 0), "click " + Icon("Handheld", 0), "click " + Icon("Hat", 0));
        Do("click Canvas/Ui003/Reset");
        foreach (string piece in new[] { "w10001_Bang", "w10001_Dress", "w10001_Handheld", "w10002_Hat" }) Assert.False(Worn(piece));
        // Reset removes the non-default hair put on above and puts the w10008 hair back on both
        // its front and back layers.
        Assert.True(Worn("w10008_Bang"));
        Assert.True(Shown(Rig + "Head/HairBefore/w10008_HairBefore") && Shown(Rig + "Behind/HairBehind/w10008_HairBehind"));
        Assert.True(Shown(Rig + "Ontology/Pajamas") && Shown(Rig + "Ontology/Hand"));
        Assert.False(Shown(Rig + "Ontology/Bra"));
    }

    [Fact]
    public void HintAdShowsOneWantedItemOfTheChapter()
    {
        OpenGame();
        Chapter(4);
        // Chapter 4's hint may show any one of six wanted icons, so the test accepts the whole set
        // rather than one sprite.
        Do("click Canvas/Ui003/Tip", "wait 0.3");
        Assert.True(Shown("Canvas/LayerTip"));
        // ImageDis holds a reward picture; a hint shows the plain Image instead.
        Assert.False(Shown("Canvas/LayerTip/Image/ImageDis"));
        string sprite = Find("Canvas/LayerTip/Image/Image").GetComponent<Image>().sprite.name;
        string intro = Find("Canvas/LayerTip/Image/Text").GetComponent<Text>().text;
        Assert.Contains(sprite, new[] { "Icon1000501", "Icon1000111", "Icon1000404", "Icon1000410", "Icon1000406", "Icon1000408" });
        bool found = false;
        // The shown text must equal the Introduce field of a MatchTable row whose Icon is the
        // shown sprite; every row is scanned because the pick is not fixed.
        foreach (LitJson.JsonData row in LitJson.JsonMapper.ToObject(Resources.Load("MatchTable").ToString()))
        {
            found |= row["Icon"].ToString() == sprite && row["Introduce"].ToString() == intro;
        }
        Assert.True(found);

        // Closing hides the layer and leaves its scale at 1 for the next showing.
        Do("click Canvas/LayerTip/Image/Button", "wait 0.2");
        Assert.False(Shown("Canvas/LayerTip"));
        Assert.Equal(1f, Find("Canvas/LayerTip").transform.localScale.x);
    }

    [Fact]
    public void RewardAdUnlocksTheChaptersItemForGood()
    {
        OpenGame();
        Chapter(1);
        // Unlocking from the grade screen, with nothing worn, saves w10030_Bang and threeStar1 as
        // 1 and shows the reward picture in place of the hint image.
        Do("click Canvas/Ui003/Grade", "click Canvas/Ui004/Unlock", "wait 0.3");
        Assert.Equal(1, PlayerPrefs.GetInt("w10030_Bang"));
        Assert.Equal(1, PlayerPrefs.GetInt("threeStar1"));
        Assert.Equal("W10030_icon_hair", Find("Canvas/LayerTip/Image/ImageDis").GetComponent<Image>().sprite.name);
        Assert.False(Shown("Canvas/LayerTip/Image/Image"));
        // The reward joins the hair list as a sixth icon, last in order, and can be worn and
        // marked like the others.
        List<GameObject> hair = Icons("Hair");
        Assert.Equal(6, hair.Count);
        Assert.Equal("舞会发型", hair[5].transform.FindChild("Text").GetComponent<Text>().text);

        Do("click " + Icon("Hair", 5));
        Assert.True(Worn("w10030_Bang"));
        Assert.True(Find(Icon("Hair", 5) + "/Image").activeSelf);

        // After a restart, the saved key alone rebuilds the sixth hair icon, now with sprite
        // Icon1000901.
        Restart();
        OpenGame();
        Assert.Equal("Icon1000901", Icons("Hair")[5].GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void IconAdUnlocksThatIconNowAndOnTheNextStart()
    {
        OpenGame();
        // The LockButton frees that icon and records it under a running count: iconNum becomes 1,
        // and key "1" holds its sprite name.
        Do("click " + Icon("Shirt", 4) + "/LockButton", "wait 0.1");
        Assert.False(Locked(Icons("Shirt")[4]));
        Assert.Equal(1, PlayerPrefs.GetInt("iconNum"));
        Assert.Equal("Icon1000505", PlayerPrefs.GetString("1"));

        // On the next start only that shirt is free again; the sixth stays locked.
        Restart();
        OpenGame();
        Assert.False(Locked(Icons("Shirt")[4]));
        Assert.True(Locked(Icons("Shirt")[5]));
    }

    [Fact]
    public void AnalyticsSessionsFollowStartFocusSceneChangeAndQuit()
    {
        // Engine.Reset and a fresh load of SceneSelect start this test's own run, and the counters
        // are compared as differences from the values read first.
        Engine.Reset();
        int started = TalkingDataGA.sessionsStarted, ended = TalkingDataGA.sessionsEnded;
        Engine.LoadScene("SceneSelect");
        Engine.Frame();
        Assert.Equal(started + 1, TalkingDataGA.sessionsStarted);
        // The analytics account is the device id, typed as anonymous.
        Assert.Equal(TalkingDataGA.GetDeviceId(), TDGAAccount.current.accountId);
        Assert.Equal(AccountType.ANONYMOUS, TDGAAccount.current.accountType);

        // Expected so far: the load starts one session, pause ends it and resume starts the
        // second; leaving Select ends that one, and by quit three sessions have started and three
        // ended.
        Do("pause");
        Assert.Equal(ended + 1, TalkingDataGA.sessionsEnded);
        Do("resume");
        Assert.Equal(started + 2, TalkingDataGA.sessionsStarted);
        Do("click Select/Button1", "wait 0.1");
        Assert.Equal(ended + 2, TalkingDataGA.sessionsEnded);
        Do("quit");
        Assert.Equal(started + 3, TalkingDataGA.sessionsStarted);
        Assert.Equal(ended + 3, TalkingDataGA.sessionsEnded);
    }

    [Fact]
    public void PromotionOverlayReportsShowsIconsCountsDownAndReportsAPress()
    {
        // The first post is the appStart report with productID 13.
        Assert.Equal("appStart", ads.posted[0].Key);
        Assert.Equal("13", ads.posted[0].Value["productID"]);
        Do("wait 0.2");
        // After 0.2 seconds, four adsShow reports are expected, type 1 and then three of type 3,
        // with icon panel 003 shown instead of banner 002.
        Assert.Equal(new[] { "1", "3", "3", "3" }, ads.posted.FindAll(p => p.Key == "adsShow").ConvertAll(p => p.Value["adsType"]));
        Assert.True(Shown("Advertisement/Advertising003"));
        Assert.False(Shown("Advertisement/Advertising002"));
        // Sprites with 4-pixel textures are expected on both the icon image and the Advertising001
        // button.
        Assert.Equal(4, Find("Advertisement/Advertising003/Advertising003_2/Image").GetComponent<Image>().sprite.texture.width);
        Assert.Equal(4, Find("Advertisement/Advertising001/Button2").GetComponent<Image>().sprite.texture.height);

        // Pressing an icon posts adsPress with type 3, then either checks whether the app is
        // installed or opens its store page; the log check accepts either path.
        Do("click Advertisement/Advertising003/Advertising003_1");
        KeyValuePair<string, Dictionary<string, string>> press = ads.posted.Find(p => p.Key == "adsPress");
        Assert.Equal("3", press.Value["adsType"]);
        Assert.Contains(log, line => line.Contains("isAppInstalled(com.example.puzzlegarden)") || line.Contains("OpenURL https://play.example"));

        // Advertising001 is still up at this point and must be hidden after a 5 second wait.
        Assert.True(Shown("Advertisement/Advertising001"));
        Do("wait 5");
        Assert.False(Shown("Advertisement/Advertising001"));
    }

    [Fact]
    public void GalleryAddsCellsShowsOneLargeAndGoesBack()
    {
        OpenGame();
        // Key A adds gallery cells; the first clone's name ends in 0, and its Text must be filled.
        Do("click Canvas/Ui002/Photo", "key A", "wait 0.1");
        GameObject cell = Find("Canvas/Photo/GameObject/Photo1/Image/Button1(Clone)0");
        Assert.False(string.IsNullOrEmpty(cell.transform.FindChild("Text").GetComponent<Text>().text));

        // Opening a cell shows Photo2 with sprite Icon1000901, and the cell itself is no longer
        // found.
        Do("click Canvas/Photo/GameObject/Photo1/Image/Button1(Clone)0");
        Assert.True(Shown("Canvas/Photo/Photo2"));
        Assert.Equal("Icon1000901", Find("Canvas/Photo/Photo2/Image").GetComponent<Image>().sprite.name);
        Assert.Null(Commands.Find("Canvas/Photo/GameObject/Photo1/Image/Button1(Clone)0"));

        // Delete hides Photo2, and Exit leaves the gallery for Ui002.
        Do("click Canvas/Photo/Photo2/Delete");
        Assert.False(Shown("Canvas/Photo/Photo2"));
        Do("click Canvas/Photo/Exit");
        Assert.False(Shown("Canvas/Photo"));
        Assert.True(Shown("Canvas/Ui002"));
    }
}
