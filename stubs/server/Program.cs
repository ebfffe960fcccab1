using System;
using System.Threading;

// Le stand-in des serveurs du jeu : dotnet run --project stubs/server [-- PORT]
int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
var server = new GameServer(port);
server.Start();
Console.WriteLine("Space X Hunter servers' stand-in on 127.0.0.1:" + port + " (start the game with http_proxy=http://127.0.0.1:" + port + ")");
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
stop.Wait();
server.Stop();
