using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TypewriterTests {

	static objectiveScript Objective (int level, string label)
	{
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("Levels", level);
		Play.Load ("Game_Play");
		Play.Find ("ObjectiveText").GetComponent<Text> ().text = label;
		return Play.Find ("Objective").GetComponent<objectiveScript> ();
	}

	[Fact]
	public void ObjectiveTypesAtLetterPauseThenEnablesOk ()
	{
		objectiveScript objective = Objective (0, "ABCDEFGHIJ");
		objective.letterPause = 0.2f;
		// With letterPause 0.2 and Step 0.01, each letter waits 20 frames. One second is 100
		// frames and shows five letters; 0.8 s more shows nine; 0.3 s more finishes all ten.
		Frames.Run (1);
		Assert.Equal ("ABCDE", Play.TextOf ("ObjectiveText"));
		Frames.Run (0.8f);
		Assert.Equal ("ABCDEFGHI", Play.TextOf ("ObjectiveText"));
		Assert.True (Play.Shown ("ObjectivePanel") && Play.Shown ("TypingSound"));
		Assert.False (objective.ok.interactable);
		Frames.Run (0.3f);
		Assert.Equal ("ABCDEFGHIJ", Play.TextOf ("ObjectiveText"));
		Assert.False (Play.Shown ("TypingSound"));
		Assert.True (objective.ok.interactable);

		objective.okButton ();
		Assert.False (Play.Shown ("ObjectivePanel"));
		Assert.Equal (1, objective.GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void EmptyObjectiveEnablesOkOnTheFirstFrame ()
	{
		objectiveScript objective = Objective (0, "");
		// A single frame runs Awake, Start and the first coroutine step.
		Frames.Run (Frames.Step);
		Assert.True (objective.ok.interactable);
	}

	static T Typewriter<T> (string text) where T : MonoBehaviour, new()
	{
		Play.Load ("Empty");
		// The Empty scene builds nothing, so this object is the only one in Frames.Objects.
		GameObject o = new GameObject ("Typewriter");
		o.AddComponent<Text> ().text = text;
		return o.AddComponent<T> ();
	}

	// The text shown at each frame until typing ends.
	static List<string> Typed (Component typewriter)
	{
		List<string> shown = new List<string> ();
		// 100 frames is one second of the loop's clock. The tests expect these short strings to
		// finish typing within it.
		for (int n = 0; n < 100; n++) {
			Frames.Run (Frames.Step);
			shown.Add (typewriter.GetComponent<Text> ().text);
		}
		return shown;
	}

	[Fact]
	public void PointersTypeTowardsTheText ()
	{
		TW_MultiStrings_All typewriter = Typewriter<TW_MultiStrings_All> ("abcd");
		typewriter.pointer = 2;
		List<string> shown = Typed (typewriter);
		// Distinct drops repeated frames, so only the order of the distinct states is compared.
		Assert.Equal (new[]{ "_   ", "a_  ", "ab_ ", "abc_", "abcd" }, shown.Distinct ());

		TW_MultiStrings_RandomPointer title = Typewriter<TW_MultiStrings_RandomPointer> ("abcd");
		shown = Typed (title);
		// Index 2 is the text after the third frame.
		Assert.Matches ("^a[A-Z]  $", shown [2]);
		Assert.Equal ("abcd", shown.Last ());
	}

	// Style 1 shows one character of the set at the cursor; style 2 random ones that settle.
	[Theory]
	[InlineData (1, TW_MultiStrings_All.RandomCharsType.Digits, "^[0-9]   $", "^ab[0-9] $")]
	[InlineData (2, TW_MultiStrings_All.RandomCharsType.UpperCase, "^[A-Z]{4}$", "^ab[A-Z]{2}$")]
	public void RandomStylesSettleIntoTheText (int style, TW_MultiStrings_All.RandomCharsType chars, string first, string third)
	{
		TW_MultiStrings_All typewriter = Typewriter<TW_MultiStrings_All> ("abcd");
		typewriter.style = style;
		typewriter.Charstype = chars;
		List<string> shown = Typed (typewriter);
		Assert.Matches (first, shown [0]);
		// Index 4 is the text after the fifth frame.
		Assert.Matches (third, shown [4]);
		Assert.Equal ("abcd", shown.Last ());
	}

	[Fact]
	public void LineBreaksStayWhileTyping ()
	{
		List<string> shown = Typed (Typewriter<TW_MultiStrings_All> ("ab\ncd"));
		// The line break is expected at index 2 in every frame, never typed over or shifted.
		Assert.All (shown, text => Assert.Equal (2, text.IndexOf ('\n')));
		Assert.Equal ("ab\ncd", shown.Last ());
	}

	[Fact]
	public void StringsMoveOnWrapAndSkip ()
	{
		TW_MultiStrings_All typewriter = Typewriter<TW_MultiStrings_All> ("first");
		// Entry 0 is empty. The test expects that wrapping back to it shows the label's starting
		// text, "first". LastString from entry 0 is expected to move back to "last".
		typewriter.MultiStrings = new[]{ "", "second", "last" };
		Typed (typewriter);
		typewriter.NextString ();
		Assert.Equal ("second", Typed (typewriter).Last ());
		typewriter.NextString ();
		typewriter.NextString ();
		Assert.Equal ("first", Typed (typewriter).Last ());
		typewriter.LastString ();
		Assert.Equal ("last", Typed (typewriter).Last ());

		// The test skips after a single frame of typing and expects the full text within three
		// frames.
		typewriter.StartTypewriter ();
		Frames.Run (Frames.Step);
		typewriter.SkipTypewriter ();
		Frames.Run (3 * Frames.Step);
		Assert.Equal ("last", typewriter.GetComponent<Text> ().text);

		// The random-pointer typewriter is expected to move on to the next string the same way.
		TW_MultiStrings_RandomPointer title = Typewriter<TW_MultiStrings_RandomPointer> ("first");
		title.MultiStrings = new[]{ "", "second" };
		Typed (title);
		title.NextString ();
		Assert.Equal ("second", Typed (title).Last ());
	}
}
