using System;
using System.IO;

/// <summary>
/// The game's start: "Host [--data FOLDER] [COMMANDS-FILE]". Reads one command a line from the file or
/// standard input and prints what happens.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string data = "save", file = null;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else file = args[i];
		}
		TextReader input = file != null ? new StreamReader(file) : Console.In;
		GameHost host = new GameHost(data);
		Console.Write(host.output.ToString());
		string line;
		while (!host.quit && (line = input.ReadLine()) != null) Console.Write(host.Command(line));
		if (!host.quit) Console.Write(host.Command("quit"));
		return 0;
	}
}
