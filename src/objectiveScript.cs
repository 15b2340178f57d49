/*
 * Shows a mission objective panel that types its text one letter at a time while a typing-sound
 * object is active. Awake picks the objective from the level number saved under Levels. Start
 * copies that text into message and clears the label before TypeText types it back, and Update
 * unlocks the OK button once every letter is in. okButton hides the panel and sets this object's
 * AudioSource volume to 1.
 */
using UnityEngine;

using System.Collections;



using UnityEngine.UI;

using System.Collections.Generic;



public class objectiveScript : MonoBehaviour {

	
	private string message;
	public Text textComp;

	public  float letterPause=0.05f;

	private int letterCount;

	public  int i;
	public bool flag;
	public Button ok;
	public GameObject objectivePanel,typingSound,cfPanel;
	int  level;

	public static int z;



	void Awake()
	{

		// Awake runs before Start, so the text chosen here is what Start copies into message; a
		// level outside 1 to 10 keeps the label's authored text.
		level=PlayerPrefs.GetInt("Levels");

		if (level == 1) {

			textComp.text="ZOMBIES ATTACKED THE CITY AND THEY ARE HARMING THE INNOCENT PEOPLE, " +
			"KILL THEM ALL BEFORE THEY HURT PEOPLE";
		}
		if (level == 2) {
			textComp.text="They robbed a bank and now they are planning to deliver all the money " +
				"to their Boss. Find, and kill them before they leave the city.";
		}
		if (level == 3) {
			textComp.text="Their boss is about to takeoff on his helicopter, kill him before he escapes.";
		}
		if (level == 4) {
			textComp.text="Criminals are going to kidnap a little girl, go the crime spot and " +
				"save the girl from kidnappers.";
		}
		if (level == 5) {
			textComp.text="Criminals are standing outside the bank and planning to robbed this bank, " +
				"use your super power and save the bank from robbery.";
		}
		if (level == 6) {
			textComp.text="They robbed the bank and now they are ready to escape by their car. " +
				"Stop and fight with them to get money back from them.";
		}
		if (level == 7) {
			textComp.text="Fortunately a citizen stopped their way, now go to that place and save the citizen.";
		}
		if (level == 8) {
			textComp.text="ZOMBIES ATTACKED THE CITY AND THEY ARE HARMING THE INNOCENT PEOPLE, " +
				"KILL THEM ALL BEFORE THEY HURT PEOPLE";
		}
		if (level == 9) {
			textComp.text="They got fear and now they are planning to escape from the city.";
		}
		if (level == 10) {
			textComp.text="ZOMBIES ATTACKED THE CITY AND THEY ARE HARMING THE INNOCENT PEOPLE, " +
				"KILL THEM ALL BEFORE THEY HURT PEOPLE";

		}


	}






	void  Start ()
	{
		
		objectivePanel.SetActive (true);
		typingSound.SetActive (true);
		// Resetting i and setting flag arm the one-time unlock that Update performs.
		this.i = 0;
		this.flag = true;
		this.message = this.textComp.text;
		this.textComp.text = string.Empty;  
		letterCount = this.message.Length;
		StartCoroutine(TypeText());


	}

	void  Update ()
	{
		
		
		// i reaches letterCount once the last letter is added (at once for an empty message), so
		// the OK button unlocks when typing ends.
		if (flag && i == letterCount) {
			typingSound.SetActive (false);
			ok.interactable=true;
			
			flag = false;
		}


	}

	IEnumerator TypeText()
	{
		// Each step appends one letter to the label, so the visible text grows from the first
		// character to the whole message.
		foreach (char letter in this.message.ToCharArray())  
		{  
			
			this.textComp.text += letter;
			i++;
			yield return 0;  
			// Each letter waits one frame plus letterPause seconds.
			yield return new WaitForSeconds (letterPause);  
		}
	}



	public void okButton(){
		
		objectivePanel.SetActive (false);

		// Requires an AudioSource on this object; its volume is set to full once the panel closes.
		this.gameObject.GetComponent<AudioSource>().volume=1;
	}


}
