using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using StandIn;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: builds the scene that Application.LoadLevel names, runs frames,
/// carries out the commands listed in README.md and prints what the last frame drew.
/// </summary>
public class Host
{
	readonly TextWriter output;
	readonly Stack<NetworkPlayer> peers = new Stack<NetworkPlayer>();
	public string Scene { get; private set; }

	public Host(TextWriter output, bool log)
	{
		this.output = output;
		Engine.OnLog = log ? new Action<string>(Console.Error.WriteLine) : null;
	}

	public void Start(string scene, int width, int height, string dataPath)
	{
		Engine.Reset();
		Screen.SetResolution(width, height, true);
		Application.persistentDataPath = dataPath;
		Open(scene);
		Step();
	}

	void Open(string scene)
	{
		// An unknown name prints a message and keeps the current scene and its objects, because
		// Engine.Clear runs only after this check.
		if (!Scenes.Exists(scene))
		{
			output.WriteLine("no scene " + scene);
			return;
		}
		Engine.Clear();
		Scene = scene;
		Scenes.Build(scene);
	}

	void Step()
	{
		Engine.Frame();
		Settle();
	}

	/// <summary>Loads the scene asked for at the end of the frame, and draws its first frame.</summary>
	void Settle()
	{
		// Allows at most ten loads in a row, so scenes that keep asking for another level cannot
		// loop forever. PendingLevel wins over Scenes.Next.
		for (int guard = 0; guard < 10; guard++)
		{
			string next = Engine.PendingLevel ?? Scenes.Next(Scene);
			// Cleared here too because Open leaves it set when the scene does not exist, and the
			// next pass would ask for that scene again.
			Engine.PendingLevel = null;
			if (next == null) return;
			Open(next);
			Engine.Frame();
		}
	}

	void Run(float seconds)
	{
		// For example, 1.5 s / (1/30) gives 45 frames; anything under half a frame gives none.
		int frames = (int)Math.Round(seconds / Engine.Step);
		for (int i = 0; i < frames; i++) Step();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public void Execute(string line)
	{
		try { Command(line.Trim()); }
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			output.WriteLine("bad command: " + line);
		}
	}

	void Command(string line)
	{
		if (line.Length == 0 || line.StartsWith("#")) return;
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		int last = rest.LastIndexOf(' ');
		switch (command)
		{
			case "screen":
				Print();
				break;
			case "click":
				int hash = rest.LastIndexOf('#');
				int nth;
				// "click Play#2" presses the second control showing "Play". A '#' at position 0,
				// or a suffix that is not a number, stays part of the text, and nth defaults to 1.
				if (hash > 0 && int.TryParse(rest.Substring(hash + 1), out nth)) rest = rest.Substring(0, hash);
				else nth = 1;
				GUI.QueueClick(rest, nth);
				// The pressing frame must run before ClickMissed is read; the second Step lets the
				// screen show the click's result.
				Step();
				if (GUI.ClickMissed) output.WriteLine("no control \"" + rest + "\" on screen");
				Step();
				break;
			case "hold":
				// The last space splits the control text from the seconds. With no space, last is
				// -1, Substring throws ArgumentException, and Execute prints "bad command".
				GUI.Hold(rest.Substring(0, last), Number(rest.Substring(last + 1)));
				Run(Number(rest.Substring(last + 1)));
				break;
			case "type":
				GUI.Type(rest);
				Step();
				Step();
				break;
			case "key":
				string[] parts = rest.Split(' ');
				Input.Press(parts[0], Number(parts[1]), Number(parts[2]));
				Run(Number(parts[2]));
				break;
			case "wait":
				Run(Number(rest));
				break;
			case "load":
				Engine.PendingLevel = rest;
				Settle();
				break;
			case "peer":
				if (rest == "join") peers.Push(Network.Join());
				else if (peers.Count > 0) Network.Leave(peers.Pop());
				Step();
				break;
			default:
				output.WriteLine("unknown command: " + line);
				break;
		}
	}

	public void Print()
	{
		List<GUI.Control> drawn = GUI.Drawn;
		string skin = drawn.Count > 0 ? drawn[0].skin : string.Empty;
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "== {0}  skin: {1}  time: {2:0.0}s", Scene, skin, Engine.time));
		foreach (GUI.Control c in drawn)
		{
			string color = ColorName(c.color);
			output.WriteLine("  " + c.kind.PadRight(9) + " \"" + c.text + "\" " + c.rect
				+ (color == "white" ? string.Empty : " " + color) + (c.skin == skin ? string.Empty : " skin " + c.skin));
		}
		string view = Scenes.View();
		if (view != null) output.WriteLine("  view: " + view);
	}

	static string ColorName(Color c)
	{
		// Exact matches except yellow, which tolerates small drift in green and blue; anything
		// else prints as rgb.
		if (c.r == 1 && c.g == 1 && c.b == 1) return "white";
		if (c.r == 0 && c.g == 1 && c.b == 0) return "green";
		if (c.r == 0 && c.g == 0 && c.b == 0) return "black";
		if (c.r == 1 && c.b < 0.1f && c.g > 0.9f) return "yellow";
		return string.Format(CultureInfo.InvariantCulture, "rgb({0:0.##},{1:0.##},{2:0.##})", c.r, c.g, c.b);
	}
}
