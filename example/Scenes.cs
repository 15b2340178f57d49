// The host's part of the scenes: their objects, built with the fields that Unity's inspector holds.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Program.Main and Play's static constructor call this before loading a scene. LoadScene looks
	/// the name up in a dictionary, so an unregistered name throws KeyNotFoundException.
	/// </summary>
	public static void Register ()
	{
		SceneManager.Register ("Menu", Menu);
		SceneManager.Register ("Game_Play", GamePlay);
	}

	/// <summary>
	/// The GameObject constructor adds the object to Frames.Objects, which is how the loop, Print
	/// and the tests find it by name.
	/// </summary>
	static GameObject Make (string name, GameObject parent, bool active = true)
	{
		GameObject o = new GameObject (name);
		if (parent != null) o.transform.SetParent (parent.transform);
		o.SetActive (active);
		return o;
	}

	static Text Label (string name, GameObject parent, string text)
	{
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static void Menu ()
	{
		// MainMenu starts inactive, so the loop gives its Title and Close scripts no Awake, Start
		// or Update until it is activated.
		GameObject mainMenu = Make ("MainMenu", null, false);
		Label ("Title", mainMenu, "MAIN MENU").gameObject.AddComponent<TW_MultiStrings_RandomPointer> ();
		Make ("Close", mainMenu).AddComponent<closedemo> ();

		GameObject store = Make ("Store", null);
		GunSelection shop = store.AddComponent<GunSelection> ();
		store.AddComponent<AudioSource> ();
		shop.Store = store;
		shop.mainMenu = mainMenu;
		shop.guns = Make ("Guns", store);
		shop._guns = new GameObject[6];
		shop._itemCharacteristics = new GameObject[6];
		// Index n ties _guns, _itemCharacteristics and _pricesGUN together, all six long. Only
		// Item0 starts active.
		for (int n = 0; n < 6; n++) {
			shop._guns [n] = Make ("Gun" + n, shop.guns);
			shop._itemCharacteristics [n] = Make ("Item" + n, store, n == 0);
		}
		shop._pricesGUN = new int[]{ 0, 300, 600, 900, 100, 50 };
		shop._leftButton = Make ("Left", store);
		shop._rightButton = Make ("Right", store);
		shop._select = Make ("Select", store);
		shop._buy = Make ("Buy", store);
		shop._notEnoughPanel = Make ("NotEnough", store, false);
		// AddComponent<RectTransform> replaces the default Transform, so parenting it parents
		// Price itself. PriceText becomes child 1, after PriceIcon.
		GameObject price = new GameObject ("Price");
		shop._priceButton = price.AddComponent<RectTransform> ();
		shop._priceButton.SetParent (store.transform);
		Make ("PriceIcon", price);
		Label ("PriceText", price, "");
		shop._coins = Label ("Coins", store, "");
		shop._gunNames = Label ("GunName", store, "MP5");
		shop._gunsAndPropsDescription = Label ("Description", store, shop.gunsAndPropsDescriptions [0]);
		// The array is cloned, so the typewriter's strings are a separate array.
		shop._gunsAndPropsDescription.gameObject.AddComponent<TW_MultiStrings_All> ().MultiStrings = (string[])shop.gunsAndPropsDescriptions.Clone ();

		// These sit at the top level, not under Store, so hiding Store leaves their state
		// unchanged.
		shop.levelSelectionPanel = Make ("LevelPanel", null, false);
		shop._loading_Penal = Make ("Loading", null, false).AddComponent<bl_SceneLoader> ();
	}

	static void GamePlay ()
	{
		GameObject objective = Make ("Objective", null);
		objectiveScript script = objective.AddComponent<objectiveScript> ();
		// The typewriter test expects okButton to raise this volume to 1.
		objective.AddComponent<AudioSource> ().volume = 0;
		script.objectivePanel = Make ("ObjectivePanel", objective, false);
		script.textComp = Label ("ObjectiveText", script.objectivePanel, "");
		script.ok = Make ("OK", script.objectivePanel).AddComponent<Button> ();
		script.ok.interactable = false;
		script.typingSound = Make ("TypingSound", objective, false);
		script.cfPanel = Make ("CfPanel", objective, false);
		Make ("Close", null).AddComponent<closedemo> ();
	}
}
