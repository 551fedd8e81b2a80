// The start: the stand-in for the phone. It opens the game's Start screen and takes the player's
// actions from standard input, one a line (see Player.Do).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Player.Begin();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) Player.Do(line);
    }
}
