// The host plays the Unity player's part: it registers the scenes and prefabs, starts the game
// at scene 0 and turns each command line into input, frames and printed state.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>Seconds of play after each input command, so that its effects show.</summary>
	const float Settle = 0.1f;

	public static void Start(string prefsPath)
	{
		Screen.SetResolution(640, 960, true);
		Engine.RegisterScene("Menu", Scenes.Menu);
		for (int level = 1; level <= 60; level++)
			Engine.RegisterScene("Level" + level.ToString("00"), Scenes.Level);
		Engine.RegisterScene("LevelSelection", Scenes.LevelSelection);
		Engine.RegisterScene("Valut", Scenes.Valut);
		Prefabs.Register();
		Engine.Reset(prefsPath);
		Engine.LoadNow("Menu");
		Engine.Run(1);
	}

	/// <summary>Runs one command line; a wrong one prints a line saying so and nothing else happens.</summary>
	public static void Execute(string line)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		float x, y;
		switch (words[0])
		{
			case "tap":
				if (!Point(words, out x, out y)) break;
				Engine.Tap(x, y);
				Engine.Run(Settle);
				return;
			case "touch":
				if (!Point(words, out x, out y)) break;
				Engine.Touch(x, y);
				Engine.Run(Settle);
				return;
			case "move":
				if (!Point(words, out x, out y)) break;
				if (!Engine.Move(x, y)) { Engine.Log("no finger is down"); return; }
				Engine.Run(Settle);
				return;
			case "release":
				if (words.Length != 1) break;
				if (!Engine.Release()) { Engine.Log("no finger is down"); return; }
				Engine.Run(Settle);
				return;
			case "back":
				if (words.Length != 1) break;
				Engine.Back();
				Engine.Run(Settle);
				return;
			case "wait":
				if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || x < 0) break;
				Engine.Run(x);
				return;
			case "hit":
				if (words.Length < 2) break;
				Hit(string.Join(" ", words.Skip(1)));
				return;
			case "load":
				if (words.Length < 2) break;
				string scene = string.Join(" ", words.Skip(1));
				if (!Engine.Scenes.Contains(scene)) { Engine.Log("no scene named " + scene); return; }
				Engine.LoadNow(scene);
				Engine.Run(Settle);
				return;
			case "screen":
				if (words.Length != 1) break;
				Engine.Log("screen: " + GameManager.currentScreen + " scene: " + Application.loadedLevelName);
				foreach (GUI.Drawn drawn in Engine.DrawList) Engine.Log("  " + drawn);
				// The GUITextures and GUITexts that show, with their rects in the same pixels (origin top left).
				foreach (GUIElement element in Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<GUIElement>()).Where(e => e.enabled))
				{
					string shown = element is GUITexture texture ? texture.texture?.name : ((GUIText)element).text;
					Rect rect = element.GetScreenRect();
					rect.y = Screen.height - rect.y - rect.height;
					if (!string.IsNullOrEmpty(shown)) Engine.Log("  " + element.GetType().Name.ToLowerInvariant() + " " + element.name + " " + shown + " " + rect);
				}
				return;
			case "prefs":
				if (words.Length != 1) break;
				foreach (var pair in PlayerPrefs.All)
					Engine.Log("  " + pair.Key + " = " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
				return;
			case "background":
				if (words.Length != 1) break;
				Engine.Pause(true);
				Engine.Run(Settle);
				return;
			case "foreground":
				if (words.Length != 1) break;
				Engine.Pause(false);
				Engine.Run(Settle);
				return;
			case "quit":
				if (words.Length != 1) break;
				Application.Quit();
				return;
		}
		Engine.Log("unknown command or wrong arguments: " + line.Trim());
	}

	static bool Point(string[] words, out float x, out float y)
	{
		x = y = 0;
		return words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
	}

	/// <summary>The flying ball strikes the named object: the ball comes to rest against it and both get the collision.</summary>
	static void Hit(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) { Engine.Log("no object named " + name); return; }
		var balls = Engine.Objects.Where(go => go.activeInHierarchy && go.GetComponent<fireBallScript>() != null).ToList();
		GameObject ball = balls.LastOrDefault(go => go.rigidbody != null && !go.rigidbody.IsSleeping()) ?? balls.LastOrDefault();
		if (ball == null) { Engine.Log("no ball in flight"); return; }
		// As in Unity, a new ball meets nothing before its scripts have started.
		if (!Engine.Started(ball)) Engine.Frame();
		if (ball.rigidbody != null) ball.rigidbody.Sleep();
		ball.transform.position = target.transform.position;
		Engine.Collide(ball, target);
		Engine.Run(Settle);
	}
}
