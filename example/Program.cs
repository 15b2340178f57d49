// The start: plays the host's part for the scripts on the engine stand-in. It loads the menu, then
// reads lines of "Object method [int]" from standard input, calls them as a button's click would,
// runs the frames and prints what is on screen.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	// Enough of the loop's clock for the longest typing to finish.
	public const float TypingSeconds = 10;

	static bool quit;

	public static void Main (string[] args)
	{
		Application.quitting += () => quit = true;
		PlayerPrefs.SetInt ("Coin", args.Length > 0 ? int.Parse (args [0]) : 0);
		Scenes.Register ();
		SceneManager.LoadScene ("Menu");
		Frames.Run (TypingSeconds);
		Print ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			Click (line);
			if (quit) break;
			Frames.Run (TypingSeconds);
			Print ();
		}
	}

	// Calls a public method of the object's script, with an int argument where it takes one.
	public static void Click (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length > 1 ? Frames.Objects.Find (o => o.name == words [0]) : null;
		MonoBehaviour script = target == null ? null : target.GetComponent<MonoBehaviour> ();
		MethodInfo method = script == null ? null : script.GetType ().GetMethod (words [1], BindingFlags.Instance | BindingFlags.Public);
		if (method == null) {
			Console.WriteLine ("No such object or method: " + line);
			return;
		}
		try {
			object[] arguments = method.GetParameters ().Length == 1 ? new object[]{ int.Parse (words [2]) } : null;
			method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		} catch (Exception e) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
		}
	}

	static void Print ()
	{
		Console.WriteLine ("--- screen");
		foreach (GameObject o in Frames.Objects) {
			if (!o.activeInHierarchy) continue;
			Text text = o.GetComponent<Text> ();
			Button button = o.GetComponent<Button> ();
			Console.WriteLine (o.name + (text == null ? "" : ": " + text.text)
				+ (button == null ? "" : button.interactable ? " (interactable)" : " (not interactable)"));
		}
	}
}
