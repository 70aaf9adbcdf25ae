// The start: does the engine's part. It loads NewMenu, then reads the player's commands from the
// file named on the command line, or from stdin, and runs the frames they need.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		bool echo = args.Length > 0 || Console.IsInputRedirected;
		Player player = new Player(Console.Out);
		Console.WriteLine("Type commands; help lists them.");
		player.Start();
		while (true)
		{
			if (!echo)
				Console.Write("> ");
			string line = input.ReadLine();
			if (line == null)
				break;
			if (echo)
				Console.WriteLine("> " + line);
			if (!player.Run(line))
				break;
		}
	}
}
