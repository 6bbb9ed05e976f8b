// One test for each thing the game does for a player, driven through the host's scenes the way a player does.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using I2.Loc;
using ProgressBar;
using TimeForDB;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// With no progress set, the second book shows its disabled sprite, the third refuses to open
    /// with a tip and the scene stays put, and only the first book's mode loads its own scene and
    /// game name.
    /// </summary>
    [Fact]
    public void BookPageLocksAndOpensModes()
    {
        Play.Start();
        Play.Do("wait 2");
        List<Play.Btn> books = Play.Buttons();
        Assert.Equal("grade1_dis_btn", books.First(b => b.text == "成语接龙").sprite);
        Play.Click("成语故事");
        Assert.Contains("tipText: 请先完成前面的关卡", Play.Show());
        Assert.Equal("selectLevel", Engine.sceneName);
        Play.Click("成语接龙");
        Assert.Contains("tipText", Play.Show());
        Play.Click("找成语");
        Play.Do("wait 1");
        Assert.Equal("xxl", Engine.sceneName);
        Assert.Equal("xxl", Global.g_gmName);
        Play.Do("key escape");
        Play.Do("wait 1");
        // Reports are cleared after the first escape so that the assertion below sees only what
        // the second escape does, which is to return to the level list.
        Play.Reports.Clear();
        Play.Do("key escape");
        Assert.Contains("scene: selectLevel", Play.Reports);
    }

    [Fact]
    public void LevelListOpensPassedLevels()
    {
        Play.Start();
        // Setting the furthest open level to 303 should unlock exactly 301, 302 and 303 among the
        // 100 level buttons, since the list starts at 301.
        Global.g_currEnablePassNum = 303;
        Play.Enter("选关");
        List<Play.Btn> levels = Play.Buttons().Where(b => b.sprite.EndsWith("lock_level")).ToList();
        Assert.Equal(100, levels.Count);
        Assert.Equal(new[] { "301", "302", "303" }, levels.Where(b => b.sprite == "unlock_level").Select(b => b.text));
        // The sixth button is level 306, past 303, so clicking it must leave the current level at
        // its starting 301.
        Play.Do("click " + levels[5].n);
        Assert.Equal(301, Global.g_currPassNum);
        // Index 1 is level 302, a passed level below the furthest, and opening it sets the small
        // pass to 4, which enables every book.
        Play.Do("click " + levels[1].n);
        Play.Do("wait 1");
        Assert.Equal(302, Global.g_currPassNum);
        Assert.Equal(4, Global.g_currEnableSmallPassNum);
        Assert.Contains("找成语 {grade0_btn1}", Play.Show());
        // The book panel must sit back at x 0, and going back to the level list must rebuild the
        // same 100 level buttons.
        Assert.Equal(0, GameObject.Find("Canvas/BookPanel").transform.localPosition.x);
        Play.Click("选关");
        Play.Do("wait 1");
        Assert.Equal(100, Play.Buttons().Count(b => b.sprite.EndsWith("lock_level")));
    }

    [Fact]
    public void XxlPlaysThroughToTheFinishDialog()
    {
        string dir = Play.Start();
        string[] idioms = Play.Pass("cyxx_tb", 301);
        Play.Enter("找成语");
        List<Play.Btn> tiles = Play.Tiles("box0");
        Assert.Equal(20, tiles.Count);
        Assert.Equal(2, tiles.Count(t => t.text == "?"));
        // Twenty tiles match the character count of the pass's idioms; the five idioms of pass 301
        // have four characters each, so 5 × 4 = 20.
        Assert.Equal(idioms.SelectMany(i => i).Count(), tiles.Count);
        // Four tiles that are not "?" are picked as a wrong answer; if they happen to spell an
        // idiom in board order, they are reversed so the clicks do not form that idiom.
        List<Play.Btn> wrong = tiles.Where(t => t.text != "?").Take(4).ToList();
        if (idioms.Contains(string.Concat(wrong.Select(t => t.text))))
            wrong.Reverse();
        foreach (Play.Btn t in wrong)
            Play.Do("click " + t.n);
        Play.Do("wait 1");
        // After a wrong answer, all 20 tiles must still be on the board.
        Assert.Equal(20, Play.Tiles("box0").Count);
        Assert.True(Play.SolveXxl(idioms[0]));
        Play.Do("wait 1.5");
        Assert.Contains("Mean: 释义：" + Play.Entry(idioms[0]).mean, Play.Show());
        Assert.Contains("Title: " + idioms[0], Play.Show());
        foreach (string idiom in idioms.Skip(1))
            Assert.True(Play.SolveXxl(idiom));
        Play.Do("wait 3");
        Assert.Equal("finishDlg", Engine.sceneName);
        string list = Play.Show();
        Assert.All(idioms, i => Assert.Contains(i + " / 读音：", list));
        // Finishing the tile game saves small pass 2, and "下一关" then goes on to the jl scene.
        Assert.Contains("currEnableSmallPassNum=2", Play.Prefs(dir));
        Play.Click("下一关");
        Play.Do("wait 1");
        Assert.Equal("jl", Engine.sceneName);
    }

    [Fact]
    public void StarOnASolvedTileEarnsACoin()
    {
        string dir = Play.Start();
        string[] idioms = Play.Pass("cyxx_tb", 301);
        Play.Enter("找成语");
        // The star box is present at 1.5 s, gone by 1.5 + 21.8 = 23.3 s with no star shown, and
        // back by 23.3 + 18.2 = 41.5 s.
        Play.Do("wait 1.5");
        GameCtrl ctrl = GameObject.Find("Canvas/Image").GetComponent<GameCtrl>();
        Assert.True(ctrl.m_currStarBox);
        Play.Do("wait 21.8");
        Assert.False(ctrl.m_currStarBox);
        Assert.DoesNotContain("<star>", Play.Show());
        Play.Do("wait 18.2");
        Assert.True(ctrl.m_currStarBox);
        // The star's character is read from its Box so that the idiom solved next is one that
        // contains it, and that solve earns one coin, which is also saved and shown.
        string letter = Play.Field<string>(ctrl.m_currStarBox.GetComponentInChildren<Box>(), "m_txt");
        Assert.True(Play.SolveXxl(idioms.First(i => i.Contains(letter))));
        Play.Do("wait 2.5");
        Assert.Equal(1, Global.g_jinbiNum);
        Assert.Contains("jinbi=1", Play.Prefs(dir));
        Assert.Contains("starTxt: 1", Play.Show());
    }

    [Fact]
    public void HintCostsACoinOrShowsTheTip()
    {
        string dir = Play.Start();
        string[] idioms = Play.Pass("cyxx_tb", 301);
        Play.Enter("找成语");
        Play.Do("wait 1.5");
        // The idiom solved here avoids the star's character, so the solve earns no coin and the
        // first hint is tried with zero coins.
        Box star = GameObject.Find("Canvas/Image").GetComponent<GameCtrl>().m_currStarBox.GetComponentInChildren<Box>();
        string solved = idioms.First(i => !i.Contains(Play.Field<string>(star, "m_txt")));
        Assert.True(Play.SolveXxl(solved));
        Play.Do("wait 1.5");
        Play.Click("提示");
        Play.Do("wait 1");
        // With no coins, a hint only slides the tip panel to y 590 and leaves the coin count at 0.
        Assert.Contains("<tip_bg> (0, 590, 0)", Play.Show());
        Assert.Equal(0, Global.g_jinbiNum);
        // With two coins, a hint shows a cost of -1, leaves 2 − 1 = 1 coin and saves that count.
        Global.g_jinbiNum = 2;
        Play.Click("提示");
        Assert.Contains("costTxt: -1", Play.Show());
        Play.Do("wait 1.2");
        // The hinted title is an idiom other than the solved one, written between "< " and " >".
        string title = Play.Show().Split('\n').First(l => l.StartsWith("Title: <"));
        Assert.Contains(idioms.Where(i => i != solved), i => title == "Title: < " + i + " >");
        Assert.DoesNotContain("costTxt", Play.Show());
        Assert.Equal(1, Global.g_jinbiNum);
        Assert.Contains("jinbi=1", Play.Prefs(dir));
    }

    [Fact]
    public void ChainPlaysThroughWithWrongAnswersAndGiveBack()
    {
        string dir = Play.Start();
        string[] chain = Play.Pass("cyjl_tb", 301);
        Play.Open("jl");
        Assert.Equal(28, GameObject.Find("Canvas/Image").GetComponent<GameCtrlJL>().m_optBoxList.Count);
        Assert.Equal(27, Play.Tiles("box1").Count);
        List<Play.Btn> slots = Play.Tiles("jl_box1");
        // Each chain row starts with the first character already placed, so answers supply only
        // the remaining characters.
        Assert.Equal(new[] { chain[0].Substring(0, 1), "", "", "" }, slots.Select(b => b.text));
        // Clicking the second slot after filling it returns its character, so after 0.6 s the row
        // is back to the first character alone and all 27 option tiles are present again.
        Play.Do("click " + slots[0].n);
        Play.Answer(chain[0].Substring(1, 1), "box1");
        Play.Do("click " + Play.Tiles("jl_box1")[1].n);
        Play.Do("wait 0.6");
        Assert.Equal(new[] { chain[0].Substring(0, 1), "", "", "" }, Play.Tiles("jl_box1").Select(b => b.text));
        Assert.Equal(27, Play.Tiles("box1").Count);
        // Three option characters absent from the first idiom make a wrong answer; they are shown
        // in the row and then cleared after 1 s.
        string wrong = string.Concat(Play.Tiles("box1").Select(b => b.text).Where(t => !chain[0].Contains(t)).Take(3));
        Play.Answer(wrong, "box1");
        Assert.Equal(chain[0].Substring(0, 1) + wrong, string.Concat(Play.Tiles("jl_box1").Select(b => b.text)));
        Play.Do("wait 1");
        Assert.Equal(new[] { chain[0].Substring(0, 1), "", "", "" }, Play.Tiles("jl_box1").Select(b => b.text));
        foreach (string idiom in chain)
        {
            // Each step waits 1.8 s to read the meaning and then 1.7 s more, 3.5 s in all; the
            // last idiom's meaning is not checked because its step ends in the finish dialog.
            Play.Answer(idiom.Substring(1), "box1");
            Play.Do("wait 1.8");
            if (idiom != chain.Last())
                Assert.Contains("meanTxt: " + idiom + "：" + Play.Entry(idiom).mean, Play.Show());
            Play.Do("wait 1.7");
        }
        Assert.Equal("finishDlg", Engine.sceneName);
        Assert.All(chain, i => Assert.Contains(i + " / 读音：", Play.Show()));
        Assert.Contains("currEnableSmallPassNum=3", Play.Prefs(dir));
        Play.Click("下一关");
        Play.Do("wait 1");
        Assert.Equal("gs", Engine.sceneName);
    }

    [Fact]
    public void ComboHintAndMeaningInTheChain()
    {
        Play.Start();
        string[] chain = Play.Pass("cyjl_tb", 301);
        Play.Open("jl");
        // The answer button then fills the first two characters of the fifth idiom and spends that
        // coin.
        string[] tips = { "开启连击模式~", "【第1次连击】", "【第2次连击】", "【第3次连击】" };
        // A hint with zero coins only shows the tip panel, while a hint with one coin shows the
        // meaning and spends it.
        for (int i = 0; i < 4; i++)
        {
            Play.Answer(chain[i].Substring(1), "box1");
            Play.Do("wait 0.6");
            Assert.Contains("TipTxt: " + tips[i], Play.Show());
            Play.Do("wait 2.9");
        }
        Assert.Equal(1, Global.g_jinbiNum);
        Assert.Contains("<ProgressBarLianJi>", Play.Show());
        Play.Click("答案");
        Assert.Equal(chain[4].Substring(0, 2), string.Concat(Play.Tiles("jl_box1").Select(b => b.text)));
        Assert.Equal(0, Global.g_jinbiNum);
        Play.Click("提示");
        Play.Do("wait 1");
        Assert.Contains("<tip_bg> (0, 590, 0)", Play.Show());
        Global.g_jinbiNum = 1;
        Play.Click("提示");
        Play.Do("wait 1.2");
        Assert.Contains("meanTxt: 提示：" + Play.Entry(chain[4]).mean, Play.Show());
        Assert.Equal(0, Global.g_jinbiNum);
        // Three seconds later, the combo bar is gone and the combo count is reset to 0.
        Play.Do("wait 3");
        Assert.DoesNotContain("<ProgressBarLianJi>", Play.Show());
        Assert.Equal(0, Play.Field<int>(GameObject.Find("Canvas/Image").GetComponent<GameCtrlJL>(), "m_currLianJiNum"));
    }

    [Fact]
    public void StoryPlaysThroughAndOpensTheNextPass()
    {
        string dir = Play.Start();
        string[] story = Play.Pass("cygs_tb", 301);
        Play.Open("gs");
        // The story scene shows the text of story[1] and 24 option tiles, while story[0] is the
        // idiom to type.
        Assert.Contains("Text: " + story[1], Play.Show());
        Assert.Equal(24, Play.Tiles("box2").Count);
        Global.g_jinbiNum = 2;
        // Four characters absent from the idiom make a wrong answer, which takes one of two coins,
        // saves 1 and leaves the four slots empty.
        Play.Answer(string.Concat(Play.Tiles("box2").Select(b => b.text).Where(t => !story[0].Contains(t)).Take(4)), "box2");
        Play.Do("wait 2");
        Assert.Equal(1, Global.g_jinbiNum);
        Assert.Contains("jinbi=1", Play.Prefs(dir));
        Assert.Equal(new[] { "", "", "", "" }, Play.Tiles("jl_box1").Select(b => b.text));
        // A hint places the idiom's first character and spends the last coin, so only the
        // remaining characters are typed.
        Play.Click("提示");
        Assert.Equal(story[0].Substring(0, 1), Play.Tiles("jl_box1")[0].text);
        Assert.Equal(0, Global.g_jinbiNum);
        Play.Answer(story[0].Substring(1), "box2");
        Play.Do("wait 1");
        Assert.Equal("finishDlg", Engine.sceneName);
        Assert.Contains("<finishImage>", Play.Show());
        // Finishing the story advances the current and furthest level to 302, resets the small
        // pass to 1, and saves all three values.
        Assert.Equal(302, Global.g_currPassNum);
        Assert.Contains("currPassNum=302", Play.Prefs(dir));
        Assert.Contains("currEnablePassNum=302", Play.Prefs(dir));
        Assert.Contains("currEnableSmallPassNum=1", Play.Prefs(dir));
    }

    [Fact]
    public void FinishDialogListsInTheLanguageAndCyclesModes()
    {
        Play.Start(LanguageType.CHT);
        ChengYu cy = new ChengYu { Name = "畫蛇添足", PinYin = "huà shé tiān zú", Mean = "比喻", Chuchu = "戰國策" };
        Global.t_currDataList = new List<ChengYu> { cy };
        // With mode "normal", the dialog lists words under the traditional labels and hides the
        // finish image, and "下一关" from gs goes back to xxl, closing the xxl, jl, gs cycle.
        FinishDlg.m_modeStr = "normal";
        Global.g_gmName = "gs";
        UnityEngine.SceneManagement.SceneManager.LoadScene("finishDlg");
        Play.Do("wait 1");
        Assert.Contains("Text: 畫蛇添足 / 讀音：huà shé tiān zú / 解說：比喻 / 出處：戰國策", Play.Show());
        Assert.DoesNotContain("<finishImage>", Play.Show());
        Play.Click("下一关");
        Play.Do("wait 1");
        Assert.Equal("xxl", Engine.sceneName);
    }

    [Fact]
    public void RenewMarketAndReturn()
    {
        Play.Start();
        string[] idioms = Play.Pass("cyxx_tb", 301);
        Play.Enter("找成语");
        Assert.True(Play.SolveXxl(idioms[0]));
        // Restarting after one solve brings all 20 tiles back within 4 s.
        Play.Click("重来");
        Play.Do("wait 4");
        Assert.Equal(20, Play.Tiles("box0").Count);
        int coins = Global.g_jinbiNum;
        // The shop button reports opening the store page and adds 20 coins to whatever was held.
        Play.Click("商店");
        Assert.Contains("open url: market://details?id=game.idiom", Play.Reports);
        Assert.Equal(coins + 20, Global.g_jinbiNum);
        Play.Click("返回");
        Assert.Equal("selectLevel", Engine.sceneName);
        // Escape from jl also returns to the level list.
        Play.Open("jl");
        Play.Do("key escape");
        Assert.Equal("selectLevel", Engine.sceneName);
    }

    [Fact]
    public void CoinsAndProgressSurviveARestart()
    {
        string dir = Play.Start();
        // A fresh start holds 0 coins, level 301 as current and furthest, and small pass 1.
        Assert.Equal(new[] { 0, 301, 301, 1 }, new[] { Global.g_jinbiNum, Global.g_currPassNum, Global.g_currEnablePassNum, Global.g_currEnableSmallPassNum });
        Global.g_jinbiNum = 7;
        Global.g_saveJinBi();
        Global.g_currPassNum = 302;
        Global.g_currEnablePassNum = 303;
        Global.g_currEnableSmallPassNum = 2;
        Global.g_saveUserData();
        // Two values are zeroed in memory after saving, so the values read after the relaunch must
        // come from saved data.
        Global.g_jinbiNum = 0;
        Global.g_currPassNum = 0;
        Play.Relaunch();
        Assert.Equal(new[] { 7, 302, 303, 2 }, new[] { Global.g_jinbiNum, Global.g_currPassNum, Global.g_currEnablePassNum, Global.g_currEnableSmallPassNum });
    }

    [Fact]
    public void TraditionalChineseFromTheSystemLanguage()
    {
        string lang = System.Environment.GetEnvironmentVariable("LANG");
        // LANG is restored in finally so that later tests do not start in traditional Chinese.
        System.Environment.SetEnvironmentVariable("LANG", "zh_TW.UTF-8");
        try
        {
            Play.Start(null);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("LANG", lang);
        }
        Assert.Equal(LanguageType.CHT, Global.g_languageType);
        // Small pass 3 makes the book sprites checked after returning from the game predictable:
        // the second book is enabled and the third is still disabled, both with the "_tr" suffix.
        Global.g_currEnableSmallPassNum = 3;
        UnityEngine.SceneManagement.SceneManager.LoadScene("selectLevel");
        Play.Enter("找成语");
        // The character is looked for both in the tile texts and in the Box of the panel's first
        // child, since it can sit in either.
        Assert.Contains("畫", string.Concat(Play.Tiles("box0").Select(b => b.text)) + Play.Field<string>(GameObject.Find("Canvas/Image/Panel").transform.GetChild(0).GetComponentInChildren<Box>(), "m_txt"));
        Assert.True(Play.SolveXxl("畫蛇添足"));
        Play.Do("wait 1.5");
        Assert.Contains("Mean: 解說：比喻做了多餘的事", Play.Show());
        Play.Click("返回");
        Play.Do("wait 2");
        Assert.Contains("成语接龙 {grade1_btn1_tr}", Play.Show());
        Assert.Contains("成语故事 {grade2_dis_btn_tr}", Play.Show());
    }

    [Fact]
    public void DatabaseIsCopiedOnceAndSearched()
    {
        string dir = Play.Start();
        DBHandler.openDB();
        Assert.True(File.Exists(Path.Combine(dir, "mycy")));
        // Pass 301 lists its five idioms separated by commas, and a pass with no rows, such as
        // 999, gives an empty string.
        Assert.Equal("画蛇添足,守株待兔,亡羊补牢,掩耳盗铃,井底之蛙", DBHandler.searchCyForCyxx(301));
        Assert.StartsWith("自相矛盾|楚国", DBHandler.searchCyForCygs(301));
        Assert.Equal("", DBHandler.searchCyForCyjl(999));
        Assert.Equal("", DBHandler.searchCyForCygs(999));
        CiTiao entry = DBHandler.searchCiTiao("守株待兔");
        Assert.Equal(new[] { "守株待兔", "shǒu zhū dài tù", "《韩非子·五蠹》" }, new[] { entry.chengyu, entry.pinyin, entry.chuchu });
        // A quoted input and a null input both give an empty entry rather than a match.
        Assert.Equal("", DBHandler.searchCiTiao("x' OR '1'='1").chengyu);
        Assert.Equal("", DBHandler.searchCiTiao(null).mean);
        DBHandler.closeDB();
        // The copied file stands in for the traditional database, so opening in CHT reads the same
        // rows.
        File.Copy(Path.Combine(dir, "mycy"), Path.Combine(dir, "mycy_tr"));
        Global.g_languageType = LanguageType.CHT;
        DBHandler.openDB();
        Assert.Equal("画蛇添足,守株待兔,亡羊补牢,掩耳盗铃,井底之蛙", DBHandler.searchCyForCyxx(301));
        DBHandler.closeDB();
    }

    [Fact]
    public void XmlReadsAWindowAndAllStories()
    {
        Play.Start(LanguageType.CHT);
        QYXml xml = new GameObject("xml").AddComponent<QYXml>();
        List<ChengYu> list = new List<ChengYu> { new ChengYu() };
        // Read appends the second and third entries of the window after the blank ChengYu already
        // in the list, whose Name stays null.
        xml.Read(1, 2, ref list);
        Assert.Equal(new[] { null, "守株待兔", "亡羊補牢" }, list.Select(c => c.Name));
        Assert.Equal("比喻死守狹隘經驗，不知變通。", list[1].Mean);
        List<GuShi> stories = new List<GuShi>();
        xml.ReadGuShi(ref stories);
        Assert.Equal(5, stories.Count);
        Assert.Equal("塞翁失馬", stories[1].Title);
        Global.g_languageType = LanguageType.CHN;
        // ReadGuShi appends rather than replaces, so the second read adds five more stories and
        // index 5 + 1 = 6 is the second of those.
        xml.ReadGuShi(ref stories);
        Assert.Equal("塞翁失马", stories[6].Title);
    }

    [Fact]
    public void LanguageButtonSwitchesTerms()
    {
        Play.Start();
        Play.Click("繁體");
        Assert.Equal("Chinese (Traditional)", LocalizationManager.CurrentLanguage);
        Assert.Equal("下一關", ScriptLocalization.Get("Next"));
        SetLanguage unknown = new GameObject("unknown").AddComponent<SetLanguage>();
        // An unknown language name leaves the current terms in traditional Chinese.
        unknown._Language = "Klingon";
        unknown.ApplyLanguage();
        Assert.Equal("下一關", ScriptLocalization.Get("Next"));
        Play.Click("简体");
        Assert.Equal("下一关", ScriptLocalization.Get("Next"));
    }

    [Fact]
    public void CanvasFitsWiderAndNarrowerScreens()
    {
        Play.Start();
        RectTransform canvas = (RectTransform)GameObject.Find("Canvas").transform;
        Assert.Equal(new[] { 720f, 1280f }, new[] { canvas.sizeDelta.x, canvas.sizeDelta.y });
        // The design size is 720 × 1280; at 1200 × 1600 the screen is wider than 0.5625, so the
        // width grows to 1280 × 1200 / 1600 = 960 and the height stays 1280.
        Screen.width = 1200;
        Screen.height = 1600;
        RectTransform wide = (RectTransform)new GameObject("wide").AddComponent<ScreenExpand>().transform;
        Engine.Step();
        // At 720 × 1600 the screen is narrower, so the width stays 720 and the height grows to 720
        // × 1600 / 720 = 1600.
        Screen.width = 720;
        Screen.height = 1600;
        RectTransform narrow = (RectTransform)new GameObject("narrow").AddComponent<ScreenExpand>().transform;
        Engine.Step();
        Assert.Equal(new[] { 960f, 1280f, 720f, 1600f }, new[] { wide.sizeDelta.x, wide.sizeDelta.y, narrow.sizeDelta.x, narrow.sizeDelta.y });
    }

    [Fact]
    public void RadialBarClampsMovesAndCompletesOnce()
    {
        Play.Start();
        GameObject go = new GameObject("radial");
        go.AddComponent<Image>();
        ProgressRadialBehaviour bar = go.AddComponent<ProgressRadialBehaviour>();
        Text label = new GameObject("label").AddComponent<Text>();
        Counter counter = go.AddComponent<Counter>();
        ProgressBar.Utils.OnCompleteEvent done = new ProgressBar.Utils.OnCompleteEvent();
        done.AddPersistentListener(counter, "Hit");
        Scenes.Set(bar, "OnCompleteMethods", done);
        Scenes.Set(bar, "m_AttachedText", label);
        bar.TriggerOnComplete = true;
        bar.ProgressSpeed = 2;
        Engine.Step();
        // A value of 150 is clamped to 100, and with ProgressSpeed 2 the shown value is partway
        // after one step and reaches 1 within a second.
        bar.Value = 150;
        Assert.Equal(100, bar.Value);
        Engine.Step();
        Assert.True(bar.TransitoryValue > 0 && bar.TransitoryValue < 1);
        Play.Do("wait 1");
        Assert.Equal(1, bar.TransitoryValue);
        Assert.Equal("100 %", label.text);
        // Another second passes to show that the complete event fired once, not once per frame.
        Play.Do("wait 1");
        Assert.Equal(1, counter.hits);
        // Starting from 100, 100 − 30 + 10 = 80; a negative value is then clamped to 0.
        bar.DecrementValue(30);
        bar.IncrementValue(10);
        Assert.Equal(80, bar.Value);
        bar.Value = -20;
        Assert.Equal(0, bar.Value);
        // For 30 of 120: 30 / 120 = 0.25, or 25 percent; after setting 31.1, the int value is 31
        // and 31.1 / 120 ≈ 25.9 percent gives 25.
        ProgressBar.Utils.ProgressValue value = new ProgressBar.Utils.ProgressValue(30, 120);
        Assert.Equal(new[] { 0.25f, 25f, 30f }, new[] { value.Normalized, value.PercentAsFloat, value.AsFloat });
        value.Set(31.1f);
        Assert.Equal(31, value.AsInt);
        Assert.Equal(25, value.PercentAsInt);
    }

    [Fact]
    public void MusicSoundsAndAds()
    {
        Play.Start();
        Play.Enter("找成语");
        Assert.Contains("music: gm (loop)", Play.Reports);
        Assert.Contains("ad: interstitial loaded", Play.Reports);
        Play.Do("click " + Play.Tiles("box0")[0].n);
        // A tile click must leave the button sound as the latest report.
        Assert.Equal("sound: btn_click", Play.Reports.Last());
        Play.Click("提示");
        Play.Click("提示");
        // Two hints in a row show only one interstitial.
        Assert.Single(Play.Reports, "ad: interstitial shown");
        Play.Reports.Clear();
        Play.Open("gs");
        Assert.Contains("music: gm3 (loop)", Play.Reports);
    }
}
