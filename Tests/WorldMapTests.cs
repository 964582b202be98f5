/*
 * Covers the title and prologue, the world map's town buttons and town icons, and the right-click
 * menu's save, load and title flows, checking the scene names, the printed screen text and the
 * PlayerPrefs save flag.
 */
using UnityEngine;
using Xunit;

public class WorldMapTests : Play {

	[Fact]
	public void PrologueTurnsAPageAClickThenOpensTheWorldMap () {
		Do ("press OnstartButton");
		Assert.Contains ("TalkText : 転生って言葉で", Do ("click"));
		// Four more clicks still leave the prologue showing; the fifth opens the world map.
		Clicks (4);
		Assert.Equal ("Prologue", Scene);
		Clicks (1);
		Assert.Equal ("WorldMap", Scene);
	}

	[Fact]
	public void EachTownButtonOpensItsTownAndProgressSwitchesItsIconOn () {
		// The world map is loaded again before each button, since each press leaves for that town.
		for (int town = 1; town <= 6; town++) {
			Do ("load WorldMap", "press OnTown" + town);
			Assert.Equal ("TownMap" + town, Scene);
		}
		Do ("load WorldMap");
		// Town5's icon is drawn with its image off until flg_Town5 is set; a click then runs a
		// frame that shows it.
		Assert.Contains ("Towns/Town5 (image off)", Screen);
		WorldMap.flg_Town5 = true;
		Do ("click");
		Assert.Contains ("Towns/Town5", Player.Session.Screen ());
	}

	[Fact]
	public void MenuSavesTheSlotAndLoadsItBack () {
		Do ("press OnstartButton", "load WorldMap");
		PlayerStatus.yen = 250;
		WorldMap.flg_Town6_VillageHeadman6_Dead = true;
		Assert.Contains ("+ MenuWindow/MenuImage", Do ("rclick"));
		Do ("press OnSaveButton", "press OnSave");
		string printed = Do ("press OnSaveYes");
		// The save slot's label shows the saved money, level and experience.
		Assert.Contains ("SaveButton/Text :  所持金 : 250\\n Level　: 1\\n EXP　 : 0", printed);
		Assert.Contains ("+ MenuWindow/Finish/Text : セーブしました。", printed);
		// The "saved" note is hidden again after two seconds.
		Assert.Contains ("- MenuWindow/Finish", Do ("wait 2"));
		// Money and the flag are cleared so that the load below has to bring them back.
		PlayerStatus.yen = 0;
		WorldMap.flg_Town6_VillageHeadman6_Dead = false;
		Do ("rclick", "press OnLoadButton", "press OnLoad", "press OnLoadYes");
		Assert.Equal (250, PlayerStatus.yen);
		Assert.True (WorldMap.flg_Town6_VillageHeadman6_Dead);
		Assert.Contains ("Finish/Text : ロードしました。", Screen);
	}

	[Fact]
	public void MenuToggles_LoadWithoutASaveSaysNoData_AndNoButtonsGoBack () {
		Do ("load WorldMap");
		Do ("rclick");
		// Each right click toggles the menu, first closing it and then opening it again.
		Assert.Contains ("- MenuWindow/MenuImage", Do ("rclick"));
		Assert.Contains ("+ MenuWindow/MenuImage", Do ("rclick"));
		// Loading with nothing saved shows the NoData note.
		Do ("press OnLoadButton", "press OnLoad", "press OnLoadYes");
		Assert.Contains ("MenuWindow/NoData", Screen);
		Do ("rclick", "press OnSaveButton", "press OnSave", "press OnSaveNo");
		Assert.Contains ("MenuWindow/SaveImage", Screen);
		// Answering no to saving leaves flg_SaveLoad at 0, which is also what GetInt gives for a
		// missing key.
		Assert.Equal (0, PlayerPrefs.GetInt ("flg_SaveLoad"));
		Do ("rclick", "press OnTitleButton", "press OnTitleNo");
		Assert.Contains ("MenuWindow/MenuImage", Screen);
		Do ("press OnTitleButton", "press OnTitleYes");
		// Confirming a return to the title loads the scene named "start,g".
		Assert.Equal ("start,g", Scene);
	}
}
