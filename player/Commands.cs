// A person's input, one command a line: each runs frames of the stand-in engine and prints what it did.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// Splits on spaces and drops empty words, so a run of spaces counts as one. A missing argument
	/// throws IndexOutOfRangeException from words[1] or words[2], and a bad number throws
	/// FormatException. Do catches neither.
	/// </summary>
	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// An object's name may hold spaces: the touch commands and show take the rest of the line.
		string name = string.Join(" ", words, 1, words.Length - 1);
		switch (words[0])
		{
			case "wait":
				// Run rounds seconds over frame time to whole frames: "wait 1" at the 0.02 s
				// default runs 50 frames, and stops early if the game quits.
				Engine.Run(Number(words[1]));
				Say("waited " + words[1] + " s, time " + Time.time.ToString("0.##", CultureInfo.InvariantCulture));
				break;
			case "tap":
				Input.mouseDown = true;
				// x is a fraction of the screen width and y is mid height: "tap 0.25" on a 1920 x
				// 1080 screen gives (480, 540). Frame clears mouseDown at its end, so the tap
				// lasts one frame.
				Input.mousePosition = new Vector3(Number(words[1]) * Screen.width, Screen.height / 2, 0);
				Engine.Frame();
				Say("tapped at x " + Input.mousePosition.x);
				break;
			case "click":
				// Each Touch runs its own frame, so down and up arrive one frame apart.
				Touch(name, "OnMouseDown");
				Touch(name, "OnMouseUp");
				break;
			case "press":
				Touch(name, "OnMouseDown");
				break;
			case "release":
				Touch(name, "OnMouseUp");
				break;
			case "leave":
				Touch(name, "OnMouseExit");
				break;
			case "key":
				// An unknown key name throws ArgumentException. Down and up fall in two separate
				// frames, since Frame clears both at its end.
				KeyCode key = Enum.Parse<KeyCode>(words[1]);
				Input.keyDown = key;
				Engine.Frame();
				Input.keyUp = key;
				Engine.Frame();
				Say("key " + key + " down and up");
				break;
			case "pause":
				// Only live objects get the message, and only with true; no command here sends
				// false.
				foreach (GameObject go in Engine.Live()) Engine.Send(go, "OnApplicationPause", true);
				Engine.Frame();
				Say("application paused");
				break;
			case "send":
				GameObject target = GameObject.Find(words[1]);
				if (target == null) Say("no active object " + words[1]);
				else
				{
					Say("sent " + words[2] + " to " + words[1]);
					// Sent at once, outside any frame, with the optional fourth word as a string
					// argument, or null.
					Engine.Send(target, words[2], words.Length > 3 ? words[3] : null);
				}
				break;
			case "fps":
				// "fps 50" gives a frame time of 0.02 s; later waits run more or fewer frames for
				// the same seconds.
				Engine.frameTime = 1f / Number(words[1]);
				Say("frame time " + Engine.frameTime + " s");
				break;
			case "screen":
				// The casts truncate, so 1280.9 becomes 1280.
				Screen.SetResolution((int)Number(words[1]), (int)Number(words[2]), true);
				Say("screen " + Screen.width + " x " + Screen.height);
				break;
			case "show":
				if (name.Length > 0) ShowObject(name);
				else Show();
				break;
			default:
				Say("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// Invariant culture reads "0.5" the same in every locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Say(string text) { Engine.Print("> " + text); }

	// A touch reaches only an active object with an enabled collider.
	static void Touch(string name, string message)
	{
		// An unknown name, an object with no collider and one with a disabled collider are all
		// refused without running a frame.
		GameObject go = GameObject.Find(name);
		Collider collider = go == null ? null : go.GetComponent<Collider>();
		if (collider == null || !collider.enabled)
		{
			Say(name + " can't be touched");
			return;
		}
		// The next Frame sends this after physics and before Update, then clears it.
		Engine.touch = (go, message);
		Engine.Frame();
		Say(message + " on " + name);
	}

	static void Show()
	{
		// The scene name comes from Engine.scenes at the loaded build index.
		Say("scene " + Engine.scenes[Application.loadedLevel].name + ", time " + Time.time.ToString("0.##", CultureInfo.InvariantCulture) + ", screen " + Screen.width + " x " + Screen.height);
		string roots = "";
		// Only root objects are listed; ShowObject lists an object's children.
		foreach (GameObject go in Engine.Live()) if (go.transform.parent == null) roots += " " + go.name + ",";
		Say("objects:" + roots.TrimEnd(','));
		foreach (Type type in new[] { typeof(GlobalVariables), typeof(SoundManager) })
		{
			string fields = "";
			// Every public static field of the two classes is read by reflection, so a field added
			// there shows up here without changes.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Static)) fields += " " + f.Name + "=" + f.GetValue(null) + ",";
			Say(type.Name + ":" + fields.TrimEnd(','));
		}
		string prefs = "";
		foreach (var pref in PlayerPrefs.prefs) prefs += " " + pref.Key + "=" + pref.Value + ",";
		Say("PlayerPrefs:" + prefs.TrimEnd(','));
	}

	static void ShowObject(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Say("no active object " + name);
			return;
		}
		Say(name + " active, tag " + go.tag + ", position " + go.transform.position + ", scale " + go.transform.localScale);
		foreach (Component c in go.components)
		{
			if (c is Transform) continue;
			// A script shows its type, a disabled mark and its own public instance fields
			// (DeclaredOnly leaves out inherited ones); any other component prints through its
			// ToString.
			string state = c is MonoBehaviour ? c.GetType().Name + (((Behaviour)c).enabled ? "" : " disabled") : c.ToString();
			if (c is MonoBehaviour)
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) state += " " + f.Name + "=" + f.GetValue(c);
			Say("  " + state);
		}
		string children = "";
		// Inactive children are listed too, marked as such.
		foreach (Transform child in go.transform.children) children += " " + child.name + (child.gameObject.activeSelf ? "," : " (inactive),");
		Say("  children:" + children.TrimEnd(','));
	}
}
