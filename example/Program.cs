// The start: does Unity's part, building the world and running one frame for each typed line of keys.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        World.Build();
        Console.WriteLine("One line a frame: a d w s move, e acts, i inventory, q quest log, esc closes a list or quits.");
        Console.Write(World.Play(""));
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Console.Write(World.Play(line));
        if (Engine.QuitRequested)
            Console.WriteLine("Application.Quit: the game has stopped.");
    }
}
