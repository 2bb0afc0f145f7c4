/*
 * Plays each console line as player input on the selection scene, echoing the line first and
 * printing what is shown after it.
 */
using System;
using UnityEngine;

Scenes.Register();
Application.LoadLevel("BusSelection");
Engine.Tick(0);
Player.Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    Console.WriteLine("> " + line);
    try
    {
        Player.Do(line);
    }
    catch (Exception e)
    {
        Console.WriteLine((e.InnerException ?? e).Message);
    }
    Player.Show();
}
