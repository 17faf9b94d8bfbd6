using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One run of the player, as a person starts it, with its own save folder.</summary>
public sealed class Session
{
	public readonly StringWriter Out = new StringWriter();
	public readonly Host Host;
	public readonly string Dir;

	public Session(string scene = "Scene_Entering", int width = 1024, int height = 768, string dir = null, Action save = null)
	{
		GameData.Instance = null;
		GameNetwork.Instance = null;
		IABControl.showMenu = true;
		Dir = dir ?? Path.Combine(Path.GetTempPath(), "showjumping-" + Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = Dir;
		if (save != null) save();
		Host = new Host(Out, false);
		Host.Start(scene, width, height, Dir);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>A save with this cash and these horses, and the full version when asked for.</summary>
	public static Session With(float cash, bool full, params int[] horses)
	{
		return new Session(save: () =>
		{
			PlayerPrefs.SetFloat("cash", cash);
			for (int i = 0; i < horses.Length; i++) PlayerPrefs.SetInt("idCavalo" + (i + 1), horses[i]);
			if (full) PlayerPrefs.SetInt(GameData.JUMPPACK, 1);
		});
	}

	/// <summary>The next start of the program on the same save.</summary>
	public Session Restart() { return new Session(dir: Dir); }

	public Session Do(params string[] commands)
	{
		foreach (string command in commands) Host.Execute(command);
		Assert.Empty(Engine.Errors);
		return this;
	}

	/// <summary>Title, profile, menu.</summary>
	public Session Menu() { return Do("click Start", "click ok"); }

	public static PlayerData Player { get { return GameData.Instance.userData.playerData; } }

	public static GUI.Control Shown(string text) { return GUI.Drawn.Find(c => c.text == text); }

	public static bool Shows(string text) { return Shown(text) != null; }

	public static T Find<T>() where T : Component { return (T)UnityEngine.Object.FindObjectsOfType(typeof(T))[0]; }

	/// <summary>Runs until the condition holds, for at most that much game time.</summary>
	public Session Until(Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition(); t += 0.5f) Do("wait 0.5");
		Assert.True(condition());
		return this;
	}
}
