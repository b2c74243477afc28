using System;
using UnityEngine;

/// <summary>
/// The start: `dotnet run --project host`, then one command a line (click NAME, hold NAME,
/// release NAME, key K, wait S, quit), typed or piped. The screen is printed after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Game.Start();
        Console.Write(Game.Show());
        string line;
        while (Engine.Running && (line = Console.ReadLine()) != null)
        {
            string error = Game.Command(line);
            if (error.Length > 0)
            {
                Console.WriteLine(error);
            }
            Console.Write(Game.Show());
        }
        if (Engine.Running)
        {
            Application.Quit();
        }
    }
}
