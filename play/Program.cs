using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Loads scene 0, then reads commands, one a line, from standard
/// input until quit or its end.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Host.LoadScene ("Start");
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Execute (line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine ("Can't do '" + line.Trim () + "': " + (e.InnerException ?? e).Message);
			}
		}
	}

	public static void Execute (string[] words)
	{
		if (words.Length == 0 || words[0].StartsWith ("#"))
			return;
		switch (words[0]) {
		case "load":
			Host.LoadScene (words[1]);
			break;
		case "wait":
			Host.Run (float.Parse (words[1]));
			break;
		case "key":
			KeyCode key = Enum.Parse<KeyCode> (words[1]);
			Host.Hold (key);
			Host.Run (float.Parse (words[2]));
			Host.Release (key);
			break;
		case "click":
			Click (words[1], words.Skip (2).Select (int.Parse).Cast<object> ().ToArray ());
			break;
		case "show":
		case "hide":
			Find (words[1]).SetActive (words[0] == "show");
			break;
		case "state":
			State ();
			break;
		default:
			throw new ArgumentException ("unknown command " + words[0]);
		}
	}

	/// <summary>Calls a public method on the scene's component of that type, as a button's onClick does.</summary>
	static void Click (string target, object[] arguments)
	{
		string[] parts = target.Split ('.');
		Type type = typeof (GameManager).Assembly.GetType (parts[0]) ?? throw new ArgumentException ("no script named " + parts[0]);
		MethodInfo method = type.GetMethod (parts[1], BindingFlags.Public | BindingFlags.Instance, null, arguments.Select (a => a.GetType ()).ToArray (), null)
			?? throw new ArgumentException ("no public method " + target + " taking " + arguments.Length + " number(s)");
		UnityEngine.Object component = UnityEngine.Object.FindObjectsOfType (type, true).FirstOrDefault ()
			?? throw new ArgumentException ("no " + parts[0] + " in scene " + Application.loadedLevelName);
		method.Invoke (component, arguments);
		Host.Frame ();
	}

	static GameObject Find (string name)
	{
		return UnityEngine.Object.FindObjectsOfType (typeof (GameObject), true).Cast<GameObject> ().FirstOrDefault (g => g.name == name)
			?? throw new ArgumentException ("no object named " + name);
	}

	static void State ()
	{
		Console.WriteLine ("scene: " + Application.loadedLevelName + ", time scale " + Time.timeScale + (Camera.main == null ? "" : ", camera " + (Vector2)Camera.main.transform.position));
		foreach (Text text in UnityEngine.Object.FindObjectsOfType (typeof (Text)))
			Console.WriteLine ("  " + text.name + ": " + text.text);
		Plane[] view = Camera.main == null ? null : GeometryUtility.CalculateFrustumPlanes (Camera.main);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType (typeof (GameObject))) {
			Collider2D box = go.GetComponent<Collider2D> ();
			bool seen = box != null ? GeometryUtility.TestPlanesAABB (view, box.bounds) : go.GetComponent<Renderer> () is Renderer shape && shape.isVisible;
			if (view != null && seen)
				Console.WriteLine ("  " + go.name + " " + (Vector2)go.transform.position + (go.GetComponent<SpriteRenderer> ()?.sprite is Sprite look ? " " + look.name : ""));
		}
		if (File.Exists ("PlayerPrefs.txt"))
			Console.WriteLine ("  prefs: " + string.Join (" ", File.ReadAllLines ("PlayerPrefs.txt")));
	}
}
