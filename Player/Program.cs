// The start: plays the host's part of the engine, building the scene table and running frames on typed commands.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start();
        Engine.Run(1);
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null) Commands.Run(line);
    }
}
