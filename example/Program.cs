// Starts the host: the first argument, if given, names the persistent folder. Commands are read
// from standard input; what the engine's stand-ins report is printed as it happens.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Engine.reported += message => Console.WriteLine("* " + message);
        Host.Start(args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "idiom-game"));
        Console.Write(Host.Command("show"));
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length > 0)
                Console.Write(Host.Command(line));
        }
    }
}
