// Stand-in for the bl_SceneLoader store asset, not the real one: it loads the scene at once.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour {

	public void LoadLevel (string scene)
	{
		SceneManager.LoadScene (scene);
	}
}
