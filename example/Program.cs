// Starts the game in the example host and answers one command a line from standard input.
using System;

Host host = new Host();
Console.WriteLine("main menu open; commands: tap, key escape, wait, show, ads, play, fight, quit");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    try
    {
        Console.WriteLine(host.Run(line));
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
}
Console.WriteLine("quit");
