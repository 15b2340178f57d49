/*
 * Runs a store screen that pages through a row of weapon objects with left and right buttons. It
 * shows one gun, its stats panel, its name and its description at a time, and lets the player buy
 * or equip that item. Coins and ownership live in PlayerPrefs: "Coin" holds the balance, and "Gun"
 * plus an index marks indices 0 to 3 as owned, while higher indices always show a price. right and
 * left keep _current and the active objects in step and drive the description's typewriter
 * component. select stores the chosen weapon and opens level selection, and Level_Select stores
 * the level and loads the gameplay scene.
 */
using UnityEngine;

using System.Collections;



using UnityEngine.UI;
using System.Collections.Generic;

using System;










public class GunSelection : MonoBehaviour {

	
	public GameObject guns,Store;


	/// <summary>
	/// Static, so the value select writes stays readable by other classes after this object is
	/// deactivated.
	/// </summary>
	public static int y;


	public bl_SceneLoader _loading_Penal;
	[Header("Main Menu")]
	public GameObject mainMenu;

	[Header("Level Selection Panel")]
	public GameObject levelSelectionPanel;

	/// <summary>
	/// _guns, _itemCharacteristics, _pricesGUN, gunNames and gunsAndPropsDescriptions are all read
	/// with the same index, so each needs at least as many entries as _guns.
	/// </summary>
	[Header("Guns")]
	public GameObject[] _guns;      

	[Header("Gun Prices")][Tooltip("Gun prices index wise")]
	public int[] _pricesGUN;




	[Header("Weapon Orders")]
	public int[] weaponOrder = new int[]{4,3,6,7};


	[HideInInspector]
	public string[] gunNames=new string[]{"MP5","SHOTGUN","SNIPER","M4","M1911","GRENADE"};

	public string[] gunsAndPropsDescriptions=new string[]{"Quick, Fast and Lethal.. Good for close Combats.", 
		"Powerfull, Lethal, High Damge To Opponent Targets.", 
		"Quick with more Ammo and More Weapon Range.", 
		"For Long Distance Targets and High Damage.",
		"Good for Destroying multiple targets.", 
		"Heals You To Maximize Your Strenght."};

	[Header("Item Characteristics")]

	public GameObject[] _itemCharacteristics;  // Assigna All The item scrinhoy with naming mp5 to grenade as in item list


	[Header("Canvas UI Buttons")]      
	public GameObject _leftButton;       

	public GameObject _rightButton;

	public GameObject _notEnoughPanel;
	public GameObject _select;

	public GameObject _buy;


	public RectTransform _priceButton;

	public Text _coins,_gunNames,_gunsAndPropsDescription;

	/// <summary>
	/// _current is the index of the visible item and the only paging state, kept between 0 and
	/// _guns.Length - 1 by right and left.
	/// </summary>
	int _current,_prev;
	int _coinsCash;

	Transform[] _carsTranforms;



	bool True;

	void Start()
	{
		
		Debug.Log ("-->> OnStart Method of GunSelection is Called\n\n");
		_leftButton.SetActive (false);
		_rightButton.SetActive (true);


		_current = 0;

		// GetInt returns 0 when the key has never been saved, so a first run starts with no coins.
		_coinsCash = PlayerPrefs.GetInt ("Coin");


		_coins.text = " " + _coinsCash.ToString ();





		foreach(GameObject _gun in _guns)
		{
			_gun.SetActive (false);   //Initially Deactivated.So
		}

		_guns [0].SetActive (true);     //Currently Activated

		_priceButton.gameObject.SetActive (false);
		_buy.SetActive (false);
		_select.SetActive (true);

		// Index 0 is marked owned on every start, so the first gun always shows Select instead of
		// a price.
		PlayerPrefs.SetInt ("Gun0", 1);

		Debug.Log ("CurrentGunIndex-->>: " + _current + " Price--->> " + 0);



	}


	/// <summary>
	/// After 0.1 s it hides the gun row, shows the main menu and deactivates this store object.
	/// </summary>
	IEnumerator wait(){

		yield return new WaitForSeconds (.1f);
		guns.SetActive (false);
		mainMenu.SetActive (true);
		this.gameObject.SetActive (false);
	}


	/// <summary>
	/// Moves only when a next item exists. It deactivates the current gun and stats panel before
	/// activating the next, and calls NextString so the typewriter's string index advances along
	/// with _current.
	/// </summary>
	public void right()
	{

		
		buttonClicked ();
		if (_current < _guns.Length - 1)     
		{         
			_guns [(_current)].SetActive (false);
			_guns [_current + 1].SetActive (true);


			_itemCharacteristics [(_current)].SetActive (false);
			_itemCharacteristics [_current + 1].SetActive (true);

			_gunNames.text=gunNames[_current+1];
			_gunsAndPropsDescription.text=gunsAndPropsDescriptions[_current+1];
			// The typewriter draws from its own MultiStrings list and replaces the text set above
			// on its next frame, so that list must follow the order of gunsAndPropsDescriptions
			// for the shown description to match the gun.
			_gunsAndPropsDescription.gameObject.GetComponent<TW_MultiStrings_All>().NextString ();



			_current += 1;        

			if (_current > 0) 
			{               
				_leftButton.SetActive (true);
				_rightButton.SetActive (true);


			}          
			// Hiding the right button at the last index keeps right from being pressed past the
			// end.
			if (_current == _guns.Length-1)
			{

				_rightButton.SetActive (false);

			}


			// Indices 0 to 3 check a saved ownership flag. For example, moving to index 2 with
			// Gun2 unset writes _pricesGUN[2] into the price button's second child and swaps
			// Select for Buy.
			if(_current>=0 && _current<=3)
			{
				if (PlayerPrefs.GetInt ("Gun" + _current) > 0)
				{
					_priceButton.gameObject.SetActive (false);
					_buy.SetActive (false);
					_select.SetActive (true);
				}
				else
				{
					_priceButton.gameObject.SetActive (true);

					_priceButton.transform.GetChild (1).GetComponent<Text> ().text = _pricesGUN [_current].ToString ();
					_select.SetActive (false);
					_buy.SetActive (true);
				}
			}
			else
			{
				// Indices above 3 never read an ownership key, so they always show their price and
				// Buy.
				_priceButton.gameObject.SetActive (true);

				_priceButton.transform.GetChild (1).GetComponent<Text> ().text = _pricesGUN [_current].ToString ();
				_buy.SetActive (true);
				_select.SetActive (false);
			}



		}                   






		// This runs even when no move happened, so _pricesGUN must cover every value _current can
		// hold.
		Debug.Log ("CurrentGunIndex-->>: " + _current + " Price--->> " + _pricesGUN [_current]);

	}

	/// <summary>
	/// Mirrors right, one index back. LastString makes the typewriter jump to its last string with
	/// only the final character left to type.
	/// </summary>
	public void left()
	{

		buttonClicked ();
		if (_current >= 1)                
		{                    

			_guns [_current].SetActive (false);    
			

			_guns [(_current - 1)].SetActive (true);   


			_itemCharacteristics [(_current)].SetActive (false);
			_itemCharacteristics [_current - 1].SetActive (true);



			_gunNames.text=gunNames[_current-1];

			_gunsAndPropsDescription.text=gunsAndPropsDescriptions[_current-1];
			_gunsAndPropsDescription.gameObject.GetComponent<TW_MultiStrings_All>().LastString();


			_current -= 1;

			if (_current > 0)      
			{
				_leftButton.SetActive (true);

				_rightButton.SetActive (true);


			}            

			// At index 0 the left button is hidden, which matches the state Start sets up.
			if (_current == 0)
			{

				_leftButton.SetActive (false);

			}








			if(_current>=0 && _current<=3)
			{
				if (PlayerPrefs.GetInt ("Gun" + _current) > 0)
				{
					_priceButton.gameObject.SetActive (false);
					_buy.SetActive (false);
					_select.SetActive (true);
				}
				else
				{
					_priceButton.gameObject.SetActive (true);
					_priceButton.transform.GetChild (1).GetComponent<Text> ().text = _pricesGUN [_current].ToString ();
					_select.SetActive (false);
					_buy.SetActive (true);
				}
			}
			else
			{
				_priceButton.gameObject.SetActive (true);

				_priceButton.transform.GetChild (1).GetComponent<Text> ().text = _pricesGUN [_current].ToString ();
				_buy.SetActive (true);
				_select.SetActive (false);
			}









		}                    





		Debug.Log ("CurrentGunIndex-->>: " + _current + " Price--->> " + _pricesGUN [_current]);

	}





	public  void  Level_Back()
	{
		Store.SetActive (true);
		levelSelectionPanel.SetActive (false);
	}



	/// <summary>
	/// Both branches charge _pricesGUN[_current] only when the balance covers it, and they save the
	/// new balance under Coin. For example, 500 coins and a price of 300 leave 200. Only indices 0
	/// to 3 also write a Gun key, so revisiting them shows Select.
	/// </summary>
	public void buy()
	{


		if(_current>=0 && _current<=3)
		{

			if (_coinsCash >= _pricesGUN [_current])            
			{
				_buy.SetActive (false);
				_select.SetActive (true);

				_priceButton.gameObject.SetActive (false);

				_coinsCash -=_pricesGUN [_current];        
				_coins.text = _coinsCash.ToString();           
				Debug.Log ("The Gun Index: "+_current +" Price: "+_pricesGUN [_current]+"IsPurchased");

				PlayerPrefs.SetInt ("Coin", _coinsCash);

				Debug.Log ("Now TotalCash is: " + PlayerPrefs.GetInt("Coin"));
				PlayerPrefs.SetInt("Gun" + _current, 1);

			}

			else
			{
				//Insufficient Balance Panel
				_notEnoughPanel.SetActive(true);
			}

		}
		else//GRENADE
		{
			if (_coinsCash >= _pricesGUN [_current])            
			{
				_buy.SetActive (false);
				_select.SetActive (true);

				_priceButton.gameObject.SetActive (false);

				_coinsCash -=_pricesGUN [_current];        
				_coins.text = _coinsCash.ToString();           
				Debug.Log ("(Gernade Or Firsdt Aid Kit)Index: "+_current +" Price: "+_pricesGUN [_current]+"IsPurchased");

				PlayerPrefs.SetInt ("Coin", _coinsCash);

				Debug.Log ("Now TotalCash is: " + PlayerPrefs.GetInt("Coin"));


			}
			else
			{
				//Insufficient Balance Panel
				_notEnoughPanel.SetActive(true);
			}


		}




	}
	public void exitNotEnough()
	{
		_notEnoughPanel.SetActive (false);
	}

	public void back()
	{
		
		this.gameObject.SetActive (false);
		mainMenu.SetActive (true);
	}

	/////////////////////////////////////////////////      select button code       /////////////////////////////////



	//On Select Button of Store

	public void select()
	{

		buttonClicked();
		Debug.Log ("Gun " + _current + " Selected ");



		// Stores the mapped weaponOrder value, not the store index; with the defaults, selecting
		// index 0 stores 4.
		PlayerPrefs.SetInt ("EquipeItem", weaponOrder [_current]);

		Debug.Log("SelectedGun Player pref value: " + _current);




		levelSelectionPanel.SetActive (true);
		this.gameObject.SetActive (false);
		y=1;




	}
	//Audio

	public void buttonClicked()
	{
		// right, left and select all call this, so this object needs an AudioSource component.
		this.gameObject.GetComponent<AudioSource> ().Play ();
	}



	/// <summary>
	/// The level is saved under Levels, which objectiveScript reads in Awake to pick its objective
	/// text, before the loader is asked for the Game_Play scene.
	/// </summary>
	public void Level_Select(int level)
	{
		PlayerPrefs.SetInt ("Levels", level);
		levelSelectionPanel.SetActive (false);
		_loading_Penal.LoadLevel ("Game_Play");

	}


	IEnumerator Waitload()
	{
		yield return new WaitForSeconds (3f);
	}










}
