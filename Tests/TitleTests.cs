/*
 * Title tests press the title screen's handlers for new game, continue, quit and delete, and check
 * statics, PlayerPrefs keys and the continue button's height. A save is set up with
 * PlayerPrefs.SetInt and then start,g is loaded again, so the title reads it on that load. The
 * last class checks that bad commands answer in one line and let no game time pass.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Play {

	[Fact]
	public void NewGameResetsTheAdventureAndOpensThePrologue () {
		// These are values a new game must put back to their start-up ones.
		PlayerStatus.Level = 9;
		PlayerStatus.yen = 500;
		WorldMap.flg_Town4 = true;
		Town1.flg_Town1_VillageHeadman = true;
		string printed = Do ("press OnstartButton");
		Assert.Contains ("== Prologue ==", printed);
		Assert.Contains ("TalkText : 俺の名はティーダ", printed);
		Assert.Equal (1, PlayerStatus.Level);
		Assert.Equal (0, PlayerStatus.yen);
		Assert.Equal (20, PlayerStatus.HP);
		Assert.Equal (20, PlayerStatus.MaxHP);
		Assert.False (WorldMap.flg_Town4);
		Assert.False (Town1.flg_Town1_VillageHeadman);
	}
}

public class ContinueTests : Play {

	[Fact]
	public void ContinueRestoresTheSaveAndOpensTheWorldMapOnlyWithASave () {
		// With no save, pressing continue leaves the title scene as it is.
		Do ("press OncontinueButton");
		Assert.Equal ("start,g", Scene);
		PlayerPrefs.SetInt ("flg_SaveLoad", 1);
		PlayerPrefs.SetInt ("yen", 777);
		PlayerPrefs.SetInt ("Level", 4);
		PlayerPrefs.SetInt ("flg_Town3", 1);
		PlayerPrefs.SetInt ("flg_Shop_Herb", 1);
		// Reloading the title makes it read the keys just stored.
		Do ("load start,g");
		// With a save the button sits at y 190; after a delete the delete test expects 1190.
		Assert.Equal (190, start.CountinueButton.transform.position.y);
		Do ("press OncontinueButton");
		Assert.Equal ("WorldMap", Scene);
		Assert.Equal (777, PlayerStatus.yen);
		Assert.Equal (4, PlayerStatus.Level);
		Assert.True (WorldMap.flg_Town3);
		Assert.True (WorldMap.flg_Shop_Herb);
		// Scenes.Load switches off the icons of towns 2 to 6 on the world map, so the icon of town
		// 3 was switched back on after the load.
		Assert.DoesNotContain ("Towns/Town3 (image off)", Screen);
	}

	[Fact]
	public void ContinueBringsBackWhatTheWorldMapSaved () {
		Do ("press OnstartButton", "load WorldMap");
		WorldMap.flg_Shop_CriticalRing = WorldMap.flg_Shop_VitalityPierce = WorldMap.flg_Shop_MaterialSift = true;
		WorldMap.flg_Town2_Shop = WorldMap.flg_Town4_VillageHeadman4_Dead = WorldMap.flg_Town6_VillageHeadman6_Dead = true;
		// Saves through the world map's menu and returns to the title; the flags are then cleared,
		// so continue must bring them back from the save.
		Do ("rclick", "press OnSaveButton", "press OnSave", "press OnSaveYes", "rclick", "press OnTitleButton", "press OnTitleYes");
		WorldMap.flg_Shop_CriticalRing = WorldMap.flg_Shop_VitalityPierce = WorldMap.flg_Shop_MaterialSift = false;
		WorldMap.flg_Town2_Shop = WorldMap.flg_Town4_VillageHeadman4_Dead = WorldMap.flg_Town6_VillageHeadman6_Dead = false;
		Do ("press OncontinueButton");
		Assert.Equal ("WorldMap", Scene);
		Assert.True (WorldMap.flg_Shop_CriticalRing);
		Assert.True (WorldMap.flg_Shop_VitalityPierce);
		Assert.True (WorldMap.flg_Shop_MaterialSift);
		Assert.True (WorldMap.flg_Town2_Shop);
		Assert.True (WorldMap.flg_Town4_VillageHeadman4_Dead);
		Assert.True (WorldMap.flg_Town6_VillageHeadman6_Dead);
	}
}

public class QuitAndDeleteTests : Play {

	[Fact]
	public void QuitAsksFirstAndEndsTheGameOnYes () {
		Assert.Contains ("+ aoriImage", Do ("press OnendButton"));
		Assert.Contains ("- aoriImage", Do ("press OnnoButton"));
		Do ("press OnendButton", "press OnyesButton");
		// Engine.Ended also ends the read loop in Session.Main.
		Assert.True (Engine.Ended);
	}

	[Fact]
	public void DeleteAsksThenClearsTheSaveAndClosesTwoSecondsLater () {
		Assert.Contains ("+ CheckImage", Do ("press OnDeleteButton"));
		Assert.Contains ("- CheckImage", Do ("press OnDeleteNo"));
		PlayerPrefs.SetInt ("flg_SaveLoad", 1);
		PlayerPrefs.SetInt ("yen", 300);
		// The reload makes the title see the save just written.
		Do ("load start,g", "press OnDeleteButton");
		Assert.Contains ("+ FinishImage", Do ("press OnDeleteYes"));
		Assert.Equal (0, PlayerPrefs.GetInt ("flg_SaveLoad"));
		Assert.Equal (0, PlayerPrefs.GetInt ("yen"));
		Assert.Equal (1190, start.CountinueButton.transform.position.y);
		// With the Yes press's 0.1 s, 1.6 s have passed and the finish image still shows; by 2.1 s
		// it and the check image are gone.
		Do ("wait 1.5");
		Assert.Contains ("FinishImage", Screen);
		Do ("wait 0.5");
		Assert.DoesNotContain ("FinishImage", Screen);
		Assert.DoesNotContain ("CheckImage", Screen);
	}
}

public class CommandTests : Play {

	[Fact]
	public void UnknownCommandsHandlersAndScenesSaySoInOneLineAndChangeNothing () {
		// Session.Run returns these answers before Engine.Run, so the clock must not move.
		double time = Engine.Now;
		Assert.Equal ("unknown command: jump\n", Do ("jump"));
		Assert.Equal ("no handler OnTown1 in start,g\n", Do ("press OnTown1"));
		Assert.Equal ("no scene Nowhere\n", Do ("load Nowhere"));
		Assert.Equal (time, Engine.Now);
		Assert.Equal ("start,g", Scene);
	}
}
