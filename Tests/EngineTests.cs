/*
 * Drives Engine directly, without Session: it loads the Prologue script, runs single frames and
 * reads the talk text before and after a click.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineTests : Play {

	[Fact]
	public void PrologueShowsItsFirstPageOnStartAndTheNextOnAClick () {
		Engine.Load ("Prologue", typeof (Prologue));
		Engine.Frame ();
		Text page = GameObject.Find ("TalkWindow/TalkImage/TalkText").GetComponent<Text> ();
		Assert.StartsWith ("俺の名はティーダ", page.text);
		Engine.Click (0);
		Engine.Frame ();
		Assert.StartsWith ("転生って言葉で", page.text);
	}
}
