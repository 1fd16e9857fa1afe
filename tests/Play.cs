using System;
using System.IO;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// A host on a fresh data folder, driven by typed commands as a user would.
public class Play
{
	public readonly GameHost host;
	public readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public Play() { host = new GameHost(folder); }

	public string Do(params string[] commands)
	{
		string printed = "";
		foreach (string c in commands) printed += host.Command(c);
		return printed;
	}

	public string Show() { return Do("show"); }

	public static int Int(string key) { return PlayerPrefs.GetInt(key); }

	/// Whether the named object shows.
	public static bool Active(string name) { GameObject go = GameHost.Named(name); return go && go.activeInHierarchy; }

	/// One member through the four creation screens, leaving New4Guilds open.
	public void Member(string name, string race = "1HumanQuad", string alignment = "NeutralQuad", string guild = "NomadQuad")
	{
		Do("type NameInputField " + name, "click " + alignment, "click NextQuad", "click " + race, "click NextQuad", "click NextQuad", "click " + guild);
	}

	/// A party of the given members, made from the main menu and taken on to Town, its help panel closed.
	public static Play Party(params string[] names)
	{
		Play p = new Play();
		p.Do("click NewQuad");
		for (int i = 0; i < names.Length; i++) {
			p.Member(names[i]);
			if (i < names.Length - 1) p.Do("click AddNewCharQuad");
		}
		p.Do("click DoneQuad");
		if (names.Length < 4) p.Do("click YesConfirmationButton");
		p.Do("key Escape");
		return p;
	}
}
