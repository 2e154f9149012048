// Stand-in for the game's backend, one program:
//   dotnet run --project stubs/Server [-- --api-port 5198 --game-port 3001 --admin <email> --token-lifetime <seconds>]
// It serves the account API on http://localhost:<api-port>/ and the game server on
// localhost:<game-port>, keeping accounts, characters and the world in memory. The accounts
// named by --admin (repeatable) get the admin role in the game.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Server;

public static class Program
{
    public static int Main(string[] args)
    {
        var apiPort = 5198;
        var gamePort = 3001;
        var admins = new List<string>();
        var tokenLifetime = TimeSpan.FromHours(1);
        for (var i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--api-port": apiPort = int.Parse(args[++i]); break;
                case "--game-port": gamePort = int.Parse(args[++i]); break;
                case "--admin": admins.Add(args[++i]); break;
                case "--token-lifetime": tokenLifetime = TimeSpan.FromSeconds(double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture)); break;
            }
        }

        var store = new Store(admins, tokenLifetime);
        new AccountApi(store, apiPort, gamePort).Start();
        Console.WriteLine($"Account API on http://localhost:{apiPort}/");

        var world = new World(store, gamePort);
        Console.WriteLine($"Game server on localhost:{gamePort}");
        world.Run();
        return 0;
    }
}
