// Starts the game at MainMenu and plays the commands read from standard input, one a line.
using System;
using UnityEngine;

Host.Start();
var host = new Host(Console.Out);
string line;
while ((line = Console.ReadLine()) != null)
{
    host.Run(line);
}
Console.WriteLine("errors in the log: " + Engine.Errors);
