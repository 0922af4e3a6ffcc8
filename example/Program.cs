using System;
using UnityEngine;

/// <summary>
/// Starts the game at the home scene and plays it from commands on standard input, one a line.
/// The first argument is the folder that keeps progress; it is "progress" by default.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        GameHost game = new GameHost(args.Length > 0 ? args[0] : "progress");
        Console.Write(game.Start());
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            Console.Write(game.Run(line));
        }
    }
}
