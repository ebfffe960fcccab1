using System;
using UnityEngine;

// L'hôte : il démarre à la scène intro et lit une commande par ligne jusqu'à la fin de l'entrée
// ou Application.Quit.
Host.Start("intro");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        foreach (var s in Host.Command(line)) Console.WriteLine(s);
    }
    catch (FormatException) { Console.WriteLine("bad command: " + line); }
    catch (IndexOutOfRangeException) { Console.WriteLine("bad command: " + line); }
}
