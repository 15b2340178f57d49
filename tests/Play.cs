using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The start's scenes, and an empty one for a typewriter alone, with the objects found by name.
static class Play {

	static Play ()
	{
		Scenes.Register ();
		SceneManager.Register ("Empty", () => {});
	}

	public static void Load (string scene)
	{
		SceneManager.LoadScene (scene);
	}

	public static GameObject Find (string name)
	{
		return Frames.Objects.Find (o => o.name == name);
	}

	public static string TextOf (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}

	public static bool Shown (string name)
	{
		return Find (name).activeInHierarchy;
	}
}
