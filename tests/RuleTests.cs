/*
 * Checks the rules behind the jobs with narrower cases: star counts around chapter 1's thresholds,
 * which kinds exclude each other on the rig, how many icons each kind builds and frees, how saved
 * unlocks return, how taps and skip move the monologue, and how the ad list picks the icon or
 * banner layout. The star cases all take one path, wearing a prefix of chapterOne and then
 * grading, so they differ only in the number of pieces and the chapter.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the jobs rest on: star thresholds, what may be worn together, icon locks, the
// monologue's taps and the promotion overlay's layout.
public class RuleTests : GameTest
{
    // Chapter 1 wants these eight, one of each kind, with stars at 3, 5 and 7.
    static readonly string[] chapterOne = { Icon("Hair", 1), Icon("Makeup", 0), Icon("Coat", 0), Icon("Shirt", 0), Icon("Bottoms", 0), Icon("Socks", 0), Icon("Shoes", 0), Icon("Handheld", 0) };

    /// <summary>
    /// Wears the first pieces of chapterOne in order, so pieces must be at most eight; a chapter of
    /// 0 grades with no chapter chosen. For example, 3 pieces in chapter 1 reach the first
    /// threshold and give one star.
    /// </summary>
    int StarsAfterWearing(int pieces, int chapter)
    {
        OpenGame();
        if (chapter > 0) Chapter(chapter);
        for (int i = 0; i < pieces; i++) Do("click " + chapterOne[i]);
        Do("click Canvas/Ui003/Grade", "wait 0.3");
        return ShownStars();
    }

    /// <summary>
    /// Counts the stars visible on the grade panel, whichever of the three they are.
    /// </summary>
    static int ShownStars()
    {
        return new List<string> { "Star1", "Star2", "Star3" }.FindAll(star => Shown("Canvas/Ui004/" + star)).Count;
    }

    /// <summary>
    /// The cases sit just below and at the thresholds: 2 pieces give none, 3 give one, 7 give all
    /// three.
    /// </summary>
    [Theory]
    [InlineData(2, 0)]
    [InlineData(3, 1)]
    [InlineData(7, 3)]
    public void StarsFollowTheChaptersThresholds(int pieces, int stars)
    {
        Assert.Equal(stars, StarsAfterWearing(pieces, 1));
        // Closing and grading again must show the same count, so a second grading neither adds nor
        // loses stars.
        Do("click Canvas/Ui004/Close", "click Canvas/Ui003/Grade");
        Assert.Equal(stars, ShownStars());
    }

    [Fact]
    public void NoStarsWithoutAChapterOrForAnotherChaptersClothes()
    {
        // Without a chapter, or with chapter 2 chosen, all eight of chapter 1's pieces earn
        // nothing; Restart keeps the two runs apart.
        Assert.Equal(0, StarsAfterWearing(8, 0));
        Restart();
        Assert.Equal(0, StarsAfterWearing(8, 2));
    }

    [Fact]
    public void EveryKindMarksOnlyTheIconLastPutOn()
    {
        OpenGame();
        foreach (string kind in new[] { "Hair", "Makeup", "Coat", "Shirt", "Bottoms", "Socks", "Shoes", "Hat", "Necklace", "Handheld", "Dress" })
        {
            // In each of the eleven kinds, putting on the second icon takes the mark off the
            // first; the kind is passed as the message so a failure names it.
            Do("click " + Icon(kind, 0), "click " + Icon(kind, 1));
            Assert.False(Find(Icon(kind, 0) + "/Image").activeSelf, kind);
            Assert.True(Find(Icon(kind, 1) + "/Image").activeSelf, kind);
        }
    }

    // An item with a second and third part, whose pieces the Inspector put in the player's lists.
    [Fact]
    public void EveryKindShowsTheSecondAndThirdPartsOfItsItem()
    {
        OpenGame();
        ManagerPlayer player = Find("Canvas/Woman").GetComponent<ManagerPlayer>();
        foreach (string kind in new[] { "Makeup", "Socks", "Shoes", "Hat", "Handheld" })
        {
            string lower = kind.ToLower();
            // Reflection reaches each kind's static table, a field named after the lowercased kind
            // on the type Manager plus kind, and sets res2 and res3 on its first row; the matching
            // hidden objects go into the player's Res2 and Res3 lists for that kind, so wearing
            // the first icon must turn both on.
            object row = ((IList)typeof(ManagerPlayer).Assembly.GetType("Manager" + kind).GetField(lower + "List").GetValue(null))[0];
            List<GameObject> pieces = new List<GameObject>();
            foreach (string part in new[] { "2", "3" })
            {
                row.GetType().GetField("res" + part).SetValue(row, kind + "_part" + part);
                GameObject piece = new GameObject(kind + "_part" + part);
                piece.SetActive(false);
                ((List<GameObject>)typeof(ManagerPlayer).GetField(lower + "Res" + part + "List").GetValue(player)).Add(piece);
                pieces.Add(piece);
            }
            Do("click " + Icon(kind, 0));
            Assert.True(pieces[0].activeSelf && pieces[1].activeSelf, kind);
        }
    }

    [Fact]
    public void PajamasGiveWayToUnderwearOnlyWhileCoatShirtBottomsOrDressIsOn()
    {
        OpenGame();
        // Hat and socks leave the pajamas on.
        Do("click " + Icon("Hat", 0), "click " + Icon("Socks", 0));
        Assert.True(Shown(Rig + "Ontology/Pajamas"));
        foreach (string kind in new[] { "Coat", "Shirt", "Bottoms", "Dress" })
        {
            // Each of these kinds swaps the pajamas for bra and underwear, and a second click on
            // the same icon takes it off and brings the pajamas back.
            Do("click " + Icon(kind, 0));
            Assert.False(Shown(Rig + "Ontology/Pajamas"));
            Assert.True(Shown(Rig + "Ontology/Bra") && Shown(Rig + "Ontology/Underwear"));
            Do("click " + Icon(kind, 0));
            Assert.True(Shown(Rig + "Ontology/Pajamas"));
            Assert.False(Shown(Rig + "Ontology/Bra") || Shown(Rig + "Ontology/Underwear"));
        }
    }

    [Fact]
    public void DressTakesOffShirtAndBottomsAndClearsTheirToggles()
    {
        OpenGame();
        // The dress drops the shirt and bottoms and clears their toggles and marks, but keeps the
        // coat, which still holds the pajamas off.
        Do("click " + Icon("Coat", 0), "click " + Icon("Shirt", 0), "click " + Icon("Bottoms", 1), "click " + Icon("Dress", 0));
        Assert.True(Worn("w10001_Dress"));
        Assert.False(Worn("w10001_Shirt") || Worn("w10002_Bottoms"));
        Assert.False(Find(Icon("Shirt", 0)).GetComponent<Toggle>().isOn || Find(Icon("Bottoms", 1)).GetComponent<Toggle>().isOn);
        Assert.False(Find(Icon("Shirt", 0) + "/Image").activeSelf);
        Assert.True(Worn("w10001_Coat"));
        Assert.False(Shown(Rig + "Ontology/Pajamas"));
        Assert.Empty(errors);
    }

    [Fact]
    public void ShirtOrBottomsTakeOffTheDressAndClearItsToggles()
    {
        OpenGame();
        foreach (string kind in new[] { "Shirt", "Bottoms" })
        {
            // The second dress goes on first; the third shirt or bottoms icon then replaces it and
            // is clicked again, so the next kind starts from the same state.
            Do("click " + Icon("Dress", 1), "click " + Icon(kind, 2));
            Assert.True(Find(Icon(kind, 2)).GetComponent<Toggle>().isOn);
            Assert.False(Worn("w10002_Dress"));
            Assert.False(Find(Icon("Dress", 1)).GetComponent<Toggle>().isOn);
            Do("click " + Icon(kind, 2));
        }
        Assert.Empty(errors);
    }

    [Fact]
    public void HandComesBackWhenTheHandheldIsTakenOff()
    {
        OpenGame();
        // The third handheld is w10003; a second click takes it off and the hand shows again.
        Do("click " + Icon("Handheld", 2));
        Assert.False(Shown(Rig + "Ontology/Hand"));
        Do("click " + Icon("Handheld", 2));
        Assert.False(Worn("w10003_Handheld"));
        Assert.True(Shown(Rig + "Ontology/Hand"));
    }

    [Fact]
    public void EachKindFreesItsFirstIconsAndHidesItsRewardUntilUnlocked()
    {
        OpenGame();
        // Nine levels are loaded by the time the game opens. Free counts fall below built counts
        // where a kind has locked icons; makeup frees only one of its six.
        Assert.Equal(9, LevelTableParse.levelList.Count);
        // kind, icons built, icons free
        object[][] kinds =
        {
            new object[] { "Hair", 5, 5 }, new object[] { "Makeup", 6, 1 }, new object[] { "Coat", 5, 5 },
            new object[] { "Shirt", 6, 4 }, new object[] { "Bottoms", 6, 4 }, new object[] { "Socks", 5, 4 },
            new object[] { "Shoes", 5, 4 }, new object[] { "Hat", 5, 5 }, new object[] { "Necklace", 5, 4 },
            new object[] { "Handheld", 5, 5 }, new object[] { "Dress", 5, 5 },
        };
        foreach (object[] kind in kinds)
        {
            List<GameObject> icons = Icons((string)kind[0]);
            Assert.True((int)kind[1] == icons.Count, kind[0] + " icons");
            Assert.True((int)kind[2] == icons.FindAll(icon => !Locked(icon)).Count, kind[0] + " free icons");
        }
        // The socks reward key already exists after the first start, holding 0 while the reward is
        // still locked.
        Assert.Equal(0, PlayerPrefs.GetInt("w10030_Socks"));
        Assert.True(PlayerPrefs.HasKey("w10030_Socks"));
    }

    [Fact]
    public void SavedRewardsAndUnlockedSpritesShowOnTheNextStart()
    {
        // Saved before the restart: the socks reward unlocked, the dress reward not, and two
        // sprite names under keys "1" and "2" with iconNum 2.
        PlayerPrefs.SetInt("w10030_Socks", 1);
        PlayerPrefs.SetInt("w10030_Dress", 0);
        PlayerPrefs.SetInt("iconNum", 2);
        PlayerPrefs.SetString("1", "Icon1000602");
        PlayerPrefs.SetString("2", "Icon1000907");
        PlayerPrefs.Save();
        Restart();
        OpenGame();
        List<GameObject> socks = Icons("Socks");
        // The unlocked reward adds a sixth socks icon that is free, while the fifth stays locked;
        // the dress, with its reward at 0, keeps five icons.
        Assert.Equal(6, socks.Count);
        Assert.Equal("Icon1000907", socks[5].GetComponent<Image>().sprite.name);
        Assert.False(Locked(socks[5]));
        Assert.True(Locked(socks[4]));
        Assert.Equal(5, Icons("Dress").Count);
        // Icon1000602 frees the sixth makeup icon, and the fifth stays locked.
        Assert.False(Locked(Icons("Makeup")[5]));
        Assert.True(Locked(Icons("Makeup")[4]));
    }

    [Fact]
    public void TapWhileTypingCompletesTheLineAndSkipStartsOverNextTime()
    {
        OpenGame();
        ManagerMonologue monologue = Find("Canvas/Ui002").GetComponent<ManagerMonologue>();
        Text text = Find("Canvas/Monolog/Image/Text").GetComponent<Text>();
        // A tap 0.1 seconds in finishes typing the first line at once; the next tap pages on, and
        // the one after finishes the second line.
        Do("click Canvas/Ui002/Chapter3", "wait 0.1", "click Canvas/Monolog");
        Assert.Equal(monologue.list03[0], text.text);
        Do("click Canvas/Monolog", "click Canvas/Monolog");
        Assert.Equal(monologue.list03[1], text.text);

        // Skip closes both layers, and reopening chapter 3 starts again from the first line, so
        // the same three taps land on the whole second line once more.
        Do("click Canvas/Monolog/ButtonSkip");
        Assert.False(Shown("Canvas/Monolog") || Shown("Canvas/BgMonolog"));
        Do("click Canvas/Ui002/Chapter3", "click Canvas/Monolog", "click Canvas/Monolog", "click Canvas/Monolog");
        Assert.Equal(monologue.list03[1], text.text);
        Assert.Equal(3, monologue.selectedChapter);
    }

    [Fact]
    public void BannerModeShowsTheBannerAndReportsIt()
    {
        // Swapping the mode text in the ad list and restarting shows banner 002 instead of icon
        // 003, with adsShow types 1 and 2 only.
        ads.adList = ads.adList.Replace("固定位icon", "固定位banner");
        Restart();
        Do("wait 0.2");
        Assert.True(Shown("Advertisement/Advertising002"));
        Assert.False(Shown("Advertisement/Advertising003"));
        Assert.Equal(new[] { "1", "2" }, ads.posted.FindAll(p => p.Key == "adsShow").ConvertAll(p => p.Value["adsType"]));
        Assert.Equal(4, Find("Advertisement/Advertising002/Button/Image").GetComponent<Image>().sprite.texture.width);

        // Button3 on Advertising001 closes it.
        Do("click Advertisement/Advertising001/Button3");
        Assert.False(Shown("Advertisement/Advertising001"));
    }

    [Fact]
    public void NoAdsHideEveryPanelAndReportNothingShown()
    {
        // An empty data array leaves all three panels hidden, and appStart is the only report
        // posted.
        ads = new AdsServer { adList = "{\"data\":[]}" };
        Restart();
        Do("wait 0.2");
        foreach (string panel in new[] { "Advertising001", "Advertising002", "Advertising003" }) Assert.False(Shown("Advertisement/" + panel));
        Assert.Equal(new[] { "appStart" }, ads.posted.ConvertAll(p => p.Key));
    }
}
