// Drives the game the way a player does, through the host's scenes and typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TimeForDB;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static readonly List<string> Reports = new List<string>();

    static Play()
    {
        Engine.reported += m => Reports.Add(m);
    }

    /// <summary>A fresh persistent folder, Global loaded from it as on a first launch, and selectLevel.</summary>
    public static string Start(LanguageType? language = LanguageType.CHN)
    {
        string dir = Path.Combine(Path.GetTempPath(), "idiom-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        Relaunch();
        if (language != null)
            Global.g_languageType = language.Value;
        Reports.Clear();
        Host.Start(dir);
        return dir;
    }

    /// <summary>Loads Global again from the saved PlayerPrefs, as a restart does.</summary>
    public static void Relaunch()
    {
        // Runs Global's static constructor once more, which reflection alone won't do.
        System.Reflection.Emit.DynamicMethod load = new System.Reflection.Emit.DynamicMethod("relaunch", null, Type.EmptyTypes, typeof(Global).Module, true);
        System.Reflection.Emit.ILGenerator il = load.GetILGenerator();
        il.Emit(System.Reflection.Emit.OpCodes.Call, typeof(Global).TypeInitializer);
        il.Emit(System.Reflection.Emit.OpCodes.Ret);
        load.Invoke(null, null);
    }

    public static string Do(string command) { return Host.Command(command); }

    public static string Show() { return Do("show"); }

    public class Btn
    {
        public int n;
        public string text;
        public string sprite;
        public float y;
    }

    public static List<Btn> Buttons()
    {
        List<Btn> list = new List<Btn>();
        foreach (string line in Show().Split('\n'))
        {
            Match m = Regex.Match(line, @"^\[(\d+)\] (.*?)(?: \{(\S+)\})? \((-?\d+), (-?\d+), -?\d+\)$");
            if (m.Success)
                list.Add(new Btn { n = int.Parse(m.Groups[1].Value), text = m.Groups[2].Value, sprite = m.Groups[3].Value, y = float.Parse(m.Groups[5].Value) });
        }
        return list;
    }

    public static void Click(string text)
    {
        Do("click " + Buttons().First(b => b.text == text).n);
    }

    /// <summary>From selectLevel: waits for the books, clicks one and waits for its game.</summary>
    public static void Enter(string book)
    {
        Do("wait 2");
        Click(book);
        Do("wait 3");
    }

    /// <summary>Goes to a mode through the loading scene, as a book or Next does.</summary>
    public static void Open(string mode)
    {
        Global.g_gmName = mode;
        UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
        Do("wait 3");
    }

    public static List<Btn> Tiles(string sprite)
    {
        return Buttons().Where(b => b.sprite.StartsWith(sprite)).ToList();
    }

    /// <summary>Picks the xxl tiles of an idiom, trying the hidden ones in turn; true once solved.</summary>
    public static bool SolveXxl(string idiom)
    {
        for (int attempt = 0; attempt < 2; attempt++)
        {
            List<Btn> tiles = Tiles("box0");
            List<Btn> hidden = tiles.Where(t => t.text == "?").ToList();
            List<int> picked = new List<int>();
            int k = attempt;
            foreach (char c in idiom)
            {
                Btn t = tiles.FirstOrDefault(b => b.text == c.ToString() && !picked.Contains(b.n));
                picked.Add(t != null ? t.n : hidden[k++ % hidden.Count].n);
            }
            foreach (int n in picked)
                Do("click " + n);
            Do("wait 1");
            if (Tiles("box0").Count == tiles.Count - 4)
                return true;
        }
        return false;
    }

    /// <summary>Fills the answer slots of jl or gs with the option tiles of these characters.</summary>
    public static void Answer(string chars, string optSprite)
    {
        foreach (char c in chars)
            Do("click " + Tiles(optSprite).First(b => b.text == c.ToString()).n);
    }

    public static string[] Pass(string table, int pass)
    {
        DBHandler.openDB();
        string cy = table == "cyxx_tb" ? DBHandler.searchCyForCyxx(pass) : table == "cyjl_tb" ? DBHandler.searchCyForCyjl(pass) : DBHandler.searchCyForCygs(pass);
        DBHandler.closeDB();
        return cy.Split(',', '|');
    }

    public static CiTiao Entry(string idiom)
    {
        DBHandler.openDB();
        CiTiao entry = DBHandler.searchCiTiao(idiom);
        DBHandler.closeDB();
        return entry;
    }

    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);
    }

    public static string Prefs(string dir)
    {
        return File.ReadAllText(Path.Combine(dir, "playerprefs.txt"));
    }
}
