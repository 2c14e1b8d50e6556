// The player: the engine's part of the game. It builds the scene named on its command line, and
// each scene that a script loads, runs it at 60 frames a second and reads the user's input from
// standard input, one command a line (README.md). "ranking-server PORT" serves the ranking instead.
using UnityEngine;

if (args.Length > 1 && args[0] == "ranking-server")
{
	RankingServer.Start(int.Parse(args[1]), Path.Combine(AppContext.BaseDirectory, "ranking.txt"));
	Console.WriteLine("ranking on http://127.0.0.1:" + args[1] + "/ext/grillo/save.php");
	Thread.Sleep(Timeout.Infinite);
}
var jugador = new Jugador(args.Length > 0 ? args[0] : "criki");
for (string linea; (linea = Console.ReadLine()) != null;) jugador.ejecutar(linea);
jugador.ejecutar("wait 0");
