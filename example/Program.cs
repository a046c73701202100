// The host's part: loads a scene, then runs the commands read from standard input.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(Console.Out);
		host.Start(args.Length > 0 ? args[0] : "SplashScreen");
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null) host.Run(line);
	}
}
