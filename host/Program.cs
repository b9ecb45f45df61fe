// The start: dotnet run --project host -- [--save DIR] [--seed N] SCENE, then one command a line.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		string save = "save", scene = null;
		int? seed = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--save") save = args[++i];
			else if (args[i] == "--seed") seed = int.Parse(args[++i]);
			else scene = args[i];
		}
		if (scene == null)
		{
			Console.Error.WriteLine("usage: host [--save DIR] [--seed N] SCENE");
			return 2;
		}
		GameHost.Boot(save, seed, scene);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!GameHost.Execute(line)) break;
		return 0;
	}
}
