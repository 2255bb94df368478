// Starts the game: `dotnet run --project player [SAVES]` reads one command a line from standard input.
using System;

Player.Start(args.Length > 0 ? args[0] : "saves");
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.Write(Player.Run(line));
}
