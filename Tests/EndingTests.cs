/*
 * Ending tests play the epilogue, both credit scenes and the last save, and check the scene
 * changes, the camera's height, the music and what LastSave writes to PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class EndingTests : Play {

	/// <summary>
	/// The tests start this AudioSource by hand before they wait, so that its stop can be checked.
	/// </summary>
	static AudioSource Music () {
		return GameObject.Find ("BGM").GetComponent<AudioSource> ();
	}

	static float Camera () {
		return GameObject.Find ("maincamera").transform.position.y;
	}

	[Fact]
	public void EpilogueTurnsAPageAClickThenOpensTheEnding () {
		Assert.Contains ("TalkText : こうして無事ティーダはお米を得ることができた", Do ("load Epilogue"));
		// Three clicks stay in the epilogue; the fourth opens the ending.
		Clicks (3);
		Assert.Equal ("Epilogue", Scene);
		Clicks (1);
		Assert.Equal ("Ending", Scene);
	}

	[Fact]
	public void CreditsScrollHoldStopTheMusicThenOpenTheLastSave () {
		Do ("load Ending");
		Music ().Play ();
		Do ("wait 1.5");
		// With the load's 0.1 s, 1.6 s have passed and the camera is at 1870.
		Assert.Equal (1870, Camera ());
		Do ("wait 10");
		Assert.InRange (Camera (), -500, 1000);
		Do ("wait 15");
		// By 26.6 s in all the camera has stopped at -500 and the music is off, but the scene
		// changes only two seconds later.
		Assert.Equal (-500, Camera ());
		Assert.False (Music ().isPlaying);
		Assert.Equal ("Ending", Scene);
		Do ("wait 2");
		Assert.Equal ("LastSave", Scene);
		// A right click during the credits goes straight to the title.
		Do ("load Ending", "rclick");
		Assert.Equal ("start,g", Scene);
	}

	[Fact]
	public void LastSaveSavesShowsTheSummaryAndAClickGoesToTheTitle () {
		PlayerStatus.yen = 321;
		WorldMap.flg_Town6 = WorldMap.flg_Town6_VillageHeadman6_Dead = true;
		// The save must clear this flag: afterwards both the static and the stored key read false
		// or 0.
		PlayerPrefs.SetInt ("flg_Town6_VillageHeadman6_Dead", 1);
		Do ("load LastSave");
		string printed = Do ("press OnSaveYes");
		Assert.Contains ("SaveImage/Text :  所持金 : 321\\n Level　: 1\\n EXP　 : 0", printed);
		Assert.Contains ("Finish/Text : セーブしました。", printed);
		Assert.Equal (1, PlayerPrefs.GetInt ("flg_SaveLoad"));
		Assert.Equal (321, PlayerPrefs.GetInt ("yen"));
		Assert.Equal (1, PlayerPrefs.GetInt ("flg_Town6"));
		Assert.False (WorldMap.flg_Town6_VillageHeadman6_Dead);
		Assert.Equal (0, PlayerPrefs.GetInt ("flg_Town6_VillageHeadman6_Dead"));
		Do ("click");
		Assert.Equal ("start,g", Scene);
	}

	[Fact]
	public void LastSaveNoReturnsToTheTitleAfterASecondWithoutSaving () {
		// Pressing Yes after No saves nothing, and the title follows a second later.
		Do ("load LastSave", "press OnSaveNo", "press OnSaveYes");
		Assert.Equal ("LastSave", Scene);
		Do ("wait 1");
		Assert.Equal ("start,g", Scene);
		Assert.Equal (0, PlayerPrefs.GetInt ("flg_SaveLoad"));
	}

	[Fact]
	public void SecondCreditsScrollHoldStopTheMusicThenOpenTheTitle () {
		Do ("load ending");
		Music ().Play ();
		Do ("wait 28");
		// About 28.1 s after the load the camera rests at 600.
		Assert.Equal (600, Camera ());
		Assert.False (Music ().isPlaying);
		Assert.Equal ("ending", Scene);
		Do ("wait 2");
		Assert.Equal ("start,g", Scene);
		Do ("load ending", "rclick");
		Assert.Equal ("start,g", Scene);
	}
}
