using System.IO;
using System.Linq;
using com.games.apps.main;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene of the player's own in a fresh world and drives it with the player's commands.</summary>
static class Play
{
	public static StringWriter Out;

	public static void Start(string scene, string prefsFile = null, MainPanelActivity activity = null)
	{
		EngineHost.Reset();
		EngineHost.Seed(7);
		if (prefsFile != null) EngineHost.LoadPrefs(prefsFile);
		gamelogic_engine.full_ads_counter = gamelogic_engine.show_fulladscounter = gamelogic_engine._CheckSound = 0;
		gamelogic_engine.is_active_menu = gamelogic_engine.is_show_prompt = false;
		MainPanelActivity.ctx = activity ?? new MainPanelActivity();
		Out = new StringWriter();
		EngineHost.Output = Out;
		Scenes.Register();
		EngineHost.LoadScene(scene);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>What was printed since the last call.</summary>
	public static string Printed()
	{
		string text = Out.ToString();
		Out.GetStringBuilder().Clear();
		return text;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static int Count(string name) { return EngineHost.ActiveObjects.Count(go => go.name == name); }
	public static bool Drawn(string kind, string text) { return EngineHost.Controls.Any(c => c.kind == kind && c.text == text); }
}
