// The start: plays the cow barn from typed lines, one per click, wait or key, and prints the screen
// after each. A first argument "Android" plays as on Android, where the back key (Escape) quits.
using System;
using UnityEngine;

Player.Start(args.Length > 0 && args[0] == "Android");
Console.Write(Player.Screen());
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    if (line.Trim() == "")
    {
        continue;
    }
    Console.WriteLine("> " + line.Trim());
    string said = Player.Do(line);
    if (said != null)
    {
        Console.WriteLine(said);
    }
    if (!Application.hasQuit)
    {
        Console.Write(Player.Screen());
    }
}
Console.WriteLine(Application.hasQuit ? "The game has quit." : "End of input.");
