// The example host: does Unity's part for the game (scenes, frames, input, a text screen); reads commands from stdin.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        var host = new GameHost();
        Console.WriteLine(host.Boot());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string output = host.Run(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
        return 0;
    }
}
