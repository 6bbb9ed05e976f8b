// The rules the game rests on, each a path that no player test takes.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RuleTests
{
    [Fact]
    public void MapsHoldTheirCells()
    {
        GameCtrl ctrl = new GameObject("ctrl").AddComponent<GameCtrl>();
        MethodInfo getMapData = typeof(GameCtrl).GetMethod("getMapData", BindingFlags.Instance | BindingFlags.NonPublic);
        int[] cells = { 20, 28, 28, 28, 24, 24, 32, 32, 32, 36 };
        for (int mode = 1; mode <= 10; mode++)
        {
            MapData map = (MapData)getMapData.Invoke(ctrl, new object[] { mode });
            Assert.Equal(cells[mode - 1], map.validNum);
            Assert.Equal(cells[mode - 1], map.dataPotList.Count);
        }
        // Mode 10 starts at (-281, -251) and ends at (279, 309).
        MapData full = (MapData)getMapData.Invoke(ctrl, new object[] { 10 });
        Assert.Equal(new[] { -281f, -251f, 279f, 309f }, new[] { full.dataPotList[0].x, full.dataPotList[0].y, full.dataPotList[35].x, full.dataPotList[35].y });
        Object.Destroy(ctrl.gameObject);
    }

    [Fact]
    public void OptionTilesHoldTheIdiomAndFillers()
    {
        // The filler string must hold at least 2000 + 27 characters.
        Assert.True(Global.g_confuseStr.Length >= 2000 + 27);
        // Across 20 seeds, 28 options always contain the four idiom characters, and every other
        // character comes from the filler string.
        for (int seed = 0; seed < 20; seed++)
        {
            UnityEngine.Random.seed = seed;
            string options = new ChengYu { Name = "画蛇添足" }.genOptStrs(28);
            Assert.Equal(28, options.Length);
            Assert.All("画蛇添足", c => Assert.Contains(c, options));
            Assert.All(options, c => Assert.True("画蛇添足".IndexOf(c) >= 0 || Global.g_confuseStr.IndexOf(c) >= 0));
        }
        int[] arr = Enumerable.Range(0, 10).ToArray();
        // Shuffling with count 6 only reorders the first six entries, leaving 6 to 9 in place.
        Global.g_randomArr(ref arr, 6);
        Assert.Equal(Enumerable.Range(0, 6), arr.Take(6).OrderBy(x => x));
        Assert.Equal(new[] { 6, 7, 8, 9 }, arr.Skip(6));
    }

    [Theory]
    [InlineData(1, "grade0_dis_btn", "grade1_dis_btn", "grade2_dis_btn", false, false)]
    [InlineData(2, "grade0_btn1", "grade1_dis_btn", "grade2_dis_btn", true, false)]
    [InlineData(3, "grade0_btn1", "grade1_btn1", "grade2_dis_btn", true, true)]
    [InlineData(4, "grade0_btn1", "grade1_btn1", "grade2_btn1", true, true)]
    public void BooksLockBySmallPass(int small, string book1, string book2, string book3, bool jlOpens, bool gsOpens)
    {
        Play.Start();
        Global.g_currEnableSmallPassNum = small;
        foreach (string book in new[] { "成语接龙", "成语故事" })
        {
            SceneManager.LoadScene("selectLevel");
            Play.Do("wait 2");
            Assert.Equal(new[] { book1, book2, book3 }, Play.Buttons().Take(3).Select(b => b.sprite));
            // The game name is set to "none" so a click that opens a mode can be told apart from
            // one that shows the lock tip.
            Global.g_gmName = "none";
            Play.Click(book);
            bool opened = Global.g_gmName != "none";
            Assert.Equal(book == "成语接龙" ? jlOpens : gsOpens, opened);
            Assert.Equal(!opened, Play.Show().Contains("tipText"));
            Play.Do("wait 1");
        }
    }

    [Fact]
    public void FurthestLevelKeepsItsSavedSmallPass()
    {
        Play.Start();
        Global.g_currEnablePassNum = 302;
        Global.g_currEnableSmallPassNum = 3;
        Global.g_saveUserData();
        Play.Enter("选关");
        Play.Do("click " + Play.Buttons().First(b => b.text == "302").n);
        Assert.Equal(302, Global.g_currPassNum);
        Assert.Equal(3, Global.g_currEnableSmallPassNum);
        Play.Do("wait 2");
        Assert.Contains("成语故事 {grade2_dis_btn}", Play.Show());
    }
}
