using System;
using System.IO;

/// <summary>
/// The start: plays the game as the Unity player would, reading one command a line from standard
/// input. Usage: Player [--screen WxH] [--log] [SCENE]
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "Scene_Entering";
		int width = 1024, height = 768;
		bool log = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--screen" && i + 1 < args.Length)
			{
				string[] size = args[++i].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			}
			else if (args[i] == "--log") log = true;
			else scene = args[i];
		}
		Host host = new Host(Console.Out, log);
		host.Start(scene, width, height, DataPath());
		string line;
		while ((line = Console.ReadLine()) != null) host.Execute(line);
		return 0;
	}

	/// <summary>The save folder named in settings.txt beside the program.</summary>
	static string DataPath()
	{
		string path = "save";
		string settings = Path.Combine(AppContext.BaseDirectory, "settings.txt");
		if (File.Exists(settings))
			foreach (string line in File.ReadAllLines(settings))
				if (line.StartsWith("dataPath=")) path = line.Substring("dataPath=".Length).Trim();
		return Path.GetFullPath(path);
	}
}
