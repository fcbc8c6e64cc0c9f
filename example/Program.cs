// The console host: plays the Unity player's part. Reads commands, one a line, from standard input or a file.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start();
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		if (args.Length == 0) Console.WriteLine("Type 'help' for the commands.");
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string output = Host.Run(line);
			if (output.Length > 0) Console.WriteLine(output);
		}
	}
}
