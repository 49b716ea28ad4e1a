// The host's part of the game: in Unity's place it builds the scenes (Scenes.cs), runs the frames and
// takes the user's input as typed commands, one a line, on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const string PrefsFile = "prefs.txt";

	public static int Main(string[] args)
	{
		// Prefs are read before any scene is built, so scripts see stored values from their first
		// Awake. They are written back only when the input loop ends normally.
		EngineHost.LoadPrefs(PrefsFile);
		Scenes.Register();
		// The first argument picks the starting scene by its registered name, for example "Game";
		// with no argument the run begins at Boot.
		EngineHost.LoadScene(args.Length > 0 ? args[0] : "Boot");
		string line;
		// Reading stops at end of input or at a line that is just quit, with spaces allowed around
		// it.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
		EngineHost.SavePrefs(PrefsFile);
		return 0;
	}

	static void Say(string line) { EngineHost.Output.WriteLine(line); }

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) EngineHost.Frame();
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command; a malformed one prints an error line and is skipped.</summary>
	public static void Run(string line)
	{
		// Splitting on spaces and tabs with empty entries dropped makes repeated blanks count as
		// one, and a blank line does nothing.
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Everything after the command word, rejoined with single spaces; it serves as the frame
		// count or the key name.
		string rest = string.Join(" ", words.Skip(1));
		try {
			switch (words[0]) {
			case "frames": Frames(int.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "hold": EngineHost.Hold(Key(rest)); break;
			case "release": EngineHost.Release(Key(rest)); break;
			// press is hold, one frame, release: that frame sees the key both go down and held,
			// and the release shows as key-up only on the frame after.
			case "press": EngineHost.Hold(Key(rest)); Frames(1); EngineHost.Release(rest); break;
			case "mouse": EngineHost.SetMouse(Number(words[1]), Number(words[2])); break;
			// Clicks and scrolls are only taken up by the next frame's input step, so each runs
			// one frame to deliver them; mouse moves the pointer at once without a frame.
			case "click": EngineHost.Click(Number(words[1]), Number(words[2])); Frames(1); break;
			case "scroll": EngineHost.Scroll(Number(words[1])); Frames(1); break;
			case "stick": Stick(int.Parse(words[1], CultureInfo.InvariantCulture), Number(words[2]), Number(words[3])); break;
			// All words between the command and the last one form the object name, so "send Main
			// Camera Reset" finds "Main Camera" and calls Reset on it.
			case "send": Send(string.Join(" ", words.Skip(1).Take(words.Length - 2)), words[words.Length - 1]); break;
			case "look": Look(); break;
			default: throw new FormatException("unknown command");
			}
		} catch (Exception e) {
			Say("error: " + e.Message + ": " + line.Trim());
		}
	}

	static string Key(string key)
	{
		if (key.Length == 0) throw new FormatException("no key given");
		return key;
	}

	static void Stick(int index, float x, float y)
	{
		// The stick object is found by the name Scenes.Game gives it; ThirdPerson builds none, so
		// stick fails there.
		GameObject go = GameObject.Find("TouchController");
		if (go == null) throw new ArgumentException("no touch sticks in this scene");
		TouchStick stick = go.GetComponent<TouchController>().GetStick(index);
		stick.x = x;
		stick.y = y;
	}

	/// <summary>What an NGUI button does: sends the message to the named object.</summary>
	static void Send(string objectName, string method)
	{
		GameObject go = GameObject.Find(objectName);
		if (go == null) throw new ArgumentException("no active object named '" + objectName + "'");
		go.SendMessage(method);
	}

	static void Look()
	{
		Say("scene " + EngineHost.SceneName + " frame " + EngineHost.FrameCount + " timeScale " + Time.timeScale.ToString("0.##", CultureInfo.InvariantCulture));
		foreach (DrawnControl c in EngineHost.Controls) Say("  " + c);
		foreach (GameObject go in EngineHost.ActiveObjects) {
			UISprite sprite = go.GetComponent<UISprite>();
			// The sprite name is added only for objects with a UISprite, such as the Start scene's
			// menu buttons.
			Say("  " + go.name + " " + go.transform.position + (sprite ? " " + sprite.spriteName : ""));
		}
	}
}
