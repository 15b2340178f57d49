/*
 * Animates a UI Text by revealing a string one character at a time. The unrevealed part is shown
 * as a pointer and spaces, as a random character at the cursor, or as random fill, chosen by
 * style. Update starts one coroutine whenever start is true. That coroutine clears start, draws
 * one frame, waits 0.01 s, advances charIndex through CharIndexPlus and sets start again, so
 * frames chain one at a time until charIndex passes the string's length. NextString and LastString
 * switch ORIGINAL_TEXT to another entry of MultiStrings and restart or nearly finish the
 * animation.
 */
using UnityEngine;

using System;

using System.Collections;

using System.Collections.Generic;

using System.Linq;

using UnityEngine.UI;



public class TW_MultiStrings_All : MonoBehaviour {


	public enum RandomCharsType{LowerCase,UpperCase,LowerUpperCase,Digits,Symbols,All}; // Тип случайного набора символов
	public RandomCharsType Charstype; // Выбор случайного набора символов

	/// <summary>
	/// style picks the renderer in NewLineCheck (0 pointer, 1 random cursor, 2 random fill), and
	/// pointer indexes PointerSymbols, where 0 means no pointer.
	/// </summary>
	[HideInInspector]
	public int pointer,style;

	public bool LaunchOnStart=true;

	/// <summary>
	/// Frames per revealed character; must be at least 1, since time is incremented before
	/// CharIndexPlus compares it, so 0 or less never matches and charIndex never moves.
	/// </summary>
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

	static string[] PointerSymbols = new string[]{ "None", "<", "_", "|", ">" };

	void Start ()
	{
		// Slot 0 is overwritten with the Text's authored text, so MultiStrings needs at least one
		// entry; the Text is then cleared so typing starts from blank.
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
		charIndex = ORIGINAL_TEXT.Length-1;
	}

	public void NextString () {
		start = true;
		charIndex = 0;
		time = 0;
		// Wraps after the last entry; with three strings, index 2 goes back to 0.
		if (index_of_string+1 < MultiStrings.Length) {
			index_of_string++;
		} else {
			index_of_string = 0;
		}

		ORIGINAL_TEXT = MultiStrings [index_of_string];
	}

	void  NewLineCheck  ( string  S )
	{

		// StartCoroutine runs the coroutine up to its first yield immediately, so start is already
		// false when this returns and only one frame coroutine runs at a time. A style outside 0
		// to 2 starts nothing.
		if (S.Contains ("\n")) {

			switch (style) {
			case 0: StartCoroutine(MakeTypewriterTextWithNewLine (S,GetPointerSymbol(),MakeList(S)));
				break;
			case 1: StartCoroutine(MakeRandomTypewriterTextWithNewLine (S,MakeList(S)));
				break;
			case 2: StartCoroutine(MakeRandomTextWithNewLine (S,MakeList(S)));
				break;
			default:
				break;
			}

		} else {

			switch (style) {
			case 0: StartCoroutine(MakeTypewriterText (S,GetPointerSymbol()));
				break;
			case 1: StartCoroutine(MakeRandomTypewriterText (S));
				break;
			case 2: StartCoroutine(MakeRandomText (S));
				break;
			default:
				break;
			}
		}
	}

	public void LastString () {
		start = true;
		index_of_string = MultiStrings.Length-1;
		ORIGINAL_TEXT = MultiStrings [index_of_string];
		// Placing charIndex on the last character leaves a single step to type, so the last string
		// appears almost at once.
		charIndex = Math.Max (0, ORIGINAL_TEXT.Length-1);

	}

	IEnumerator MakeTypewriterText (String ORIGINAL,String POINTER)
	{
		start = false;
		// Once charIndex reaches Length + 1 the body is skipped and start stays false, which ends
		// the animation; at Length itself the full text is drawn with no pointer.
		if(charIndex != ORIGINAL.Length+1)
		{
			// Space padding keeps the width constant: for HELLO with pointer _, the frame at
			// charIndex 2 is HE, then _, then two spaces, five characters in all.
			string emptyString = new string (' ', Math.Max (0, ORIGINAL.Length-POINTER.Length));

			string TEXT = ORIGINAL.Substring (0, charIndex);

			if(charIndex < ORIGINAL.Length)
			{
				TEXT = TEXT + POINTER + emptyString.Substring (charIndex);
			}

			gameObject.GetComponent<Text>().text = TEXT;

			time++;
			yield return new WaitForSeconds (0.01f);
			CharIndexPlus ();
			start = true;
		}
	}

	IEnumerator MakeTypewriterTextWithNewLine (String ORIGINAL,String POINTER,List<int> List)
	{
		start = false;
		if(charIndex != ORIGINAL.Length+1)
		{
			string emptyString = new string (' ', ORIGINAL.Length-POINTER.Length);

			string TEXT = ORIGINAL.Substring (0, charIndex);

			if(charIndex < ORIGINAL.Length)
			{
				TEXT = TEXT + POINTER + emptyString.Substring (charIndex);
			}

			TEXT = InsertNewLine (TEXT, List);



			gameObject.GetComponent<Text>().text = TEXT;

			time++;
			yield return new WaitForSeconds (0.01f);
			CharIndexPlus ();
			start = true;
		}
	}

	IEnumerator MakeRandomTypewriterText (String ORIGINAL)
	{
		start = false;
		if(charIndex != ORIGINAL.Length+1)
		{
			string emptyString = new string (' ', Math.Max (0, ORIGINAL.Length-1));

			// For HELLO at charIndex 2 this gives HE, one random character and then two spaces;
			// RandomChar adds nothing once the whole string is shown.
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

	IEnumerator MakeRandomText (String ORIGINAL)
	{
		start = false;
		if(charIndex != ORIGINAL.Length+1)
		{
			string chars = GetCharsType (Charstype);

			// A new random string of the full text length is built each frame, so unrevealed
			// characters change every tick while the revealed prefix stays fixed.
			var randomString = new string(Enumerable.Repeat (chars, ORIGINAL.Length)
				.Select(s => s[random.Next(s.Length)]).ToArray());

			gameObject.GetComponent<Text>().text = ORIGINAL.Substring(0, charIndex)+randomString.Substring(charIndex);

			time++;
			yield return new WaitForSeconds (0.01f);
			CharIndexPlus ();
			start = true;
		}
	}

	IEnumerator MakeRandomTextWithNewLine (String ORIGINAL,List<int> List)
	{
		start = false;
		if(charIndex != ORIGINAL.Length+1)
		{
			string chars = GetCharsType (Charstype);

			var randomString = new string(Enumerable.Repeat (chars, ORIGINAL.Length)
				.Select(s => s[random.Next(s.Length)]).ToArray());

			string TEXT = ORIGINAL.Substring(0, charIndex)+randomString.Substring(charIndex);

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
			// Only breaks the cursor has not reached are inserted, since revealed ones are already
			// in the prefix: for AB, newline, CD, a break is added at 2 when charIndex is 1 but
			// not when it is 3.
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

	string GetPointerSymbol () {
		// 0 yields no pointer and any other value indexes PointerSymbols directly, so pointer must
		// lie between 0 and 4.
		if (pointer == 0) {
			return string.Empty;
		}	return PointerSymbols [pointer];
	}

	void CharIndexPlus ()
	{
		// With timeOut 3, charIndex advances on every third frame and time restarts from 0.
		if (time == timeOut) {
			time = 0;
			charIndex++;
		}
	}
}
