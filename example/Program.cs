// Starts the game at LoadingScene and runs the commands typed on standard input, one a line.
using System;

var host = new Host(Console.Out);
string line;
while ((line = Console.ReadLine()) != null && host.Run(line)) { }
