// The servers' stand-in as a program: Server [--root DIR] [--port N]. The folder defaults to
// GAME_SERVER_ROOT, else the www folder beside the program (stubs/server/www, copied by the build);
// the port to GAME_SERVER_PORT, else 80, since the game's URLs name no port. Runs until Ctrl+C.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		string root = Environment.GetEnvironmentVariable("GAME_SERVER_ROOT");
		string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--root") root = args[i + 1];
			else if (args[i] == "--port") port = args[i + 1];
		}
		if (string.IsNullOrEmpty(root)) root = Path.Combine(AppContext.BaseDirectory, "www");
		int portNumber = string.IsNullOrEmpty(port) ? 80 : int.Parse(port);
		using (var server = new GameServer())
		{
			server.Start(root, portNumber);
			Console.WriteLine("serving " + Path.GetFullPath(root) + " on http://127.0.0.1:" + portNumber + "/");
			server.WaitForShutdown();
		}
		return 0;
	}
}
