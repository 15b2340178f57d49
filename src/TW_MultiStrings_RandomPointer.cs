/*
 * Reveals a UI Text one character at a time with a random character at the cursor. It uses the
 * same frame chaining as TW_MultiStrings_All's style 1, but has no style or pointer choice and
 * defaults to uppercase letters. While start is true, Update launches a frame coroutine that
 * clears start, draws, waits 0.01 s, advances charIndex every timeOut frames and then sets start
 * again, until charIndex passes the text's length. NextString cycles through MultiStrings, whose
 * slot 0 is taken from the Text at Start.
 */
using UnityEngine;

using System;

using System.Collections;

using System.Collections.Generic;

using System.Linq;

using UnityEngine.UI;



public class TW_MultiStrings_RandomPointer : MonoBehaviour {
	public enum RandomCharsType{LowerCase,UpperCase,LowerUpperCase,Digits,Symbols,All}; // Тип случайного набора символов

	public RandomCharsType Charstype = RandomCharsType.UpperCase; // Выбор случайного набора символов

	public bool LaunchOnStart=true;

	public int timeOut=1;
	public  string[] MultiStrings = new string[1];
	public string ORIGINAL_TEXT;
	float time;

	private int charIndex, index_of_string;

	private  bool start;

	private List<int> n_l_list;

	static System.Random random = new System.Random();
	static string lowerCase = "abcdefghijklmnopqrstuvwxyz";
	static string upperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	static string lowerupperCase = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
	static string digits = "0123456789";
	static string symbols = "#@$^*?~&";
	static string all = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789#@$^*?~&";

	void Start ()
	{
		// This write needs MultiStrings to have at least one entry.
		MultiStrings [0] = gameObject.GetComponent<UnityEngine.UI.Text>().text;

		ORIGINAL_TEXT = gameObject.GetComponent<UnityEngine.UI.Text>().text;

		gameObject.GetComponent<UnityEngine.UI.Text>().text = string.Empty;

		if (LaunchOnStart) {
			StartTypewriter();
		}
	}

	void Update ()
	{
		if(start)NewLineCheck  (ORIGINAL_TEXT);
	}

	public void StartTypewriter () {
		start = true;
		charIndex = 0;
		time = 0;
	}
	

	public void SkipTypewriter () {
		// Jumps to the last character so the next advance finishes typing.
		charIndex = ORIGINAL_TEXT.Length-1;
	}

	public void NextString () {
		start = true;
		charIndex = 0;
		time = 0;
		if (index_of_string+1 < MultiStrings.Length) {
			index_of_string++;
		} else {
			index_of_string = 0;
		}

		ORIGINAL_TEXT = MultiStrings [index_of_string];
	}

	public void LastString () {
		start = true;
		index_of_string = MultiStrings.Length-1;
		ORIGINAL_TEXT = MultiStrings [index_of_string];
		charIndex = Math.Max (0, ORIGINAL_TEXT.Length-1);

	}

	void  NewLineCheck  ( string  S )
	{

		// Text containing newlines takes the variant that reinserts line breaks the cursor has not
		// yet reached into the padded tail.
		if (S.Contains ("\n")) {
			StartCoroutine(MakeRandomTypewriterTextWithNewLine (S,MakeList(S)));

		} else {
			StartCoroutine(MakeRandomTypewriterText (S));
		}
	}


	IEnumerator MakeRandomTypewriterText (String ORIGINAL)
	{
		start = false;
		if(charIndex != ORIGINAL.Length+1)
		{
			string emptyString = new string (' ', Math.Max (0, ORIGINAL.Length-1));

			// For ABC at charIndex 1 this gives A, one random character, then one space, keeping
			// the length at three.
			string TEXT = ORIGINAL.Substring (0, charIndex)+RandomChar (ORIGINAL, charIndex);

			if(charIndex < ORIGINAL.Length)
			{
				TEXT += emptyString.Substring (charIndex);
			}

			gameObject.GetComponent<Text>().text = TEXT;

			time++;
			yield return new WaitForSeconds (0.01f);
			CharIndexPlus ();
			start = true;
		}
	}

	IEnumerator MakeRandomTypewriterTextWithNewLine (String ORIGINAL,List<int> List)
	{
		start = false;
		if(charIndex != ORIGINAL.Length+1)
		{
			string emptyString = new string (' ', ORIGINAL.Length-1);

			string TEXT = ORIGINAL.Substring (0, charIndex)+RandomChar (ORIGINAL, charIndex);

			if(charIndex < ORIGINAL.Length)
			{
				TEXT += emptyString.Substring (charIndex);
			}

			TEXT = InsertNewLine (TEXT, List);

			gameObject.GetComponent<Text>().text = TEXT;

			time++;
			yield return new WaitForSeconds (0.01f);
			CharIndexPlus ();
			start = true;
		}
	}




	string RandomChar (String ORIGINAL, int currentCharIndex)
	{
		// When the index equals the length, no random character is added, so the last frame drawn
		// is the plain text.
		return currentCharIndex != ORIGINAL.Length ? 
			new string(GetCharsType(Charstype)[random.Next(0, GetCharsType(Charstype).Length)], 1) 
			: string.Empty;
	}

	List<int> MakeList (string S)
	{
		n_l_list = new List<int>();

		for (int i = 0; i < S.Length; i++) {
			if(S[i] == '\n')
			{
				n_l_list.Add (i);
			}
		}

		return n_l_list;
	}

	string InsertNewLine (String _TEXT,List<int> _List)
	{
		for(int i = 0; i < _List.Count;i++)
		{
			if (charIndex - 1 < _List [i]) {
				_TEXT =	_TEXT.Insert (_List [i], "\n");
			}
		}

		return _TEXT;
	}

	string GetCharsType (RandomCharsType T)
	{
		string s = string.Empty;
		if (T == RandomCharsType.LowerCase) {
			s = lowerCase;
		}
		if (T == RandomCharsType.UpperCase) {
			s = upperCase;
		}
		if (T == RandomCharsType.LowerUpperCase) {
			s = lowerupperCase;
		}
		if (T == RandomCharsType.Digits) {
			s = digits;
		}
		if (T == RandomCharsType.Symbols) {
			s = symbols;
		}
		if (T == RandomCharsType.All) {
			s = all;
		}

		return s;
	}

	void CharIndexPlus ()
	{
		// time counts frames since the last advance; with timeOut 2, each character takes two
		// frames.
		if (time == timeOut) {
			time = 0;
			charIndex++;
		}
	}
}
