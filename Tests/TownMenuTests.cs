/*
 * Town menu tests load TownMap1, open the menu with a right click and press its buttons for
 * status, items, equipment, skills and the title. Shop flags in WorldMap decide which gear and
 * items appear, CardinalCommon holds the item counts, and PlayerStatus holds the stats the asserts
 * read.
 */
using System;
using Player;
using Xunit;

public class TownMenuTests : Play {

	[Fact]
	public void StatusShowsMoneyLevelExpAndTotalsWithGear () {
		PlayerStatus.yen = 150;
		PlayerStatus.Level = 3;
		PlayerStatus.EXP = 10;
		WorldMap.flg_Shop_ShortSword = WorldMap.flg_Shop_IronHelm = true;
		// Equips the short sword and then the iron helm before the status is shown, so its totals
		// include both.
		Do ("load TownMap1", "rclick", "press OnEquipmentButton", "press OnWeaponButton", "press OnShortSword");
		Do ("rclick", "press OnEquipmentButton", "press OnHeadButton", "press OnIronHelm", "rclick");
		Do ("press OnStatusButton");
		// Tabs and escaped newlines are part of the expected text.
		Assert.Contains ("StatusImage/Text : 所持金\t\t: 150yen\\nレベル\t\t: 3\\n経験値\t\t: 10\\n攻撃力\t\t: 6\\n防御力\t\t: 9\\n魔法攻撃\t: 3\\n魔法防御\t: 8", Screen);
		Assert.Contains ("PlayerStatus/HP : HP : 20 / 20", Screen);
		Assert.Contains ("PlayerStatus/MP : MP : 10 / 10", Screen);
	}

	[Fact]
	public void EachItemHealsAndSpendsOne () {
		// Each getter lines up with the handler at the same index in items.
		Func<int>[] counts = { () => CardinalCommon.CountHerb, () => CardinalCommon.CountDistilledWater, () => CardinalCommon.CountLifePotion,
			() => CardinalCommon.CountManaPotion, () => CardinalCommon.CountElixir, () => CardinalCommon.CountNektar };
		string[] items = { "OnHerb", "OnDistilledWater", "OnLifePotion", "OnManaPotion", "OnElixir", "OnNektar" };
		CardinalCommon.CountHerb = CardinalCommon.CountDistilledWater = CardinalCommon.CountLifePotion = 1;
		CardinalCommon.CountManaPotion = CardinalCommon.CountElixir = CardinalCommon.CountNektar = 1;
		WorldMap.flg_Shop_Herb = WorldMap.flg_Shop_Nektar = true;
		Do ("load TownMap1", "rclick");
		Assert.Contains ("Herb/Text (1) : 1個  HPを40回復する", Do ("press OnItemButton"));
		for (int i = 0; i < items.Length; i++) {
			// Both bars are set to 1 before each item, so any heal shows as a rise.
			PlayerStatus.HP = PlayerStatus.MP = 1;
			Do ("press " + items [i], "wait 1");
			Assert.Equal (0, counts [i] ());
			Assert.True (PlayerStatus.HP > 1 || PlayerStatus.MP > 1, items [i]);
		}
		// After all six items, HP is back at the maximum of 20.
		Assert.Equal (20, PlayerStatus.HP);
		Assert.Contains ("Nektar/Text (1) : 0個", Screen);
	}

	[Fact]
	public void ItemsRefuseWhenNoneAreLeftOrTheBarIsFull_SiftsCannotBeUsedHere () {
		CardinalCommon.CountHerb = CardinalCommon.CountElixir = CardinalCommon.CountMaterialSift = CardinalCommon.CountNektar = 1;
		Do ("load TownMap1", "rclick", "press OnItemButton");
		Assert.Contains ("TalkText : 既にHPが満タンです", Do ("press OnHerb"));
		Assert.Contains ("TalkText : 既にHPが満タンです", Do ("wait 1", "press OnElixir"));
		Assert.Contains ("TalkText : ここでは使えません", Do ("wait 1", "press OnMaterialSift"));
		// Refusals spend nothing: the three counts still add up to 3.
		Assert.Equal (3, CardinalCommon.CountHerb + CardinalCommon.CountElixir + CardinalCommon.CountMaterialSift);
		PlayerStatus.MP = 0;
		// Two presses with one elixir spend it once, and MP goes from 0 to 5.
		Do ("wait 1", "press OnElixir", "press OnElixir", "wait 1");
		Assert.Equal (0, CardinalCommon.CountElixir);
		Assert.Equal (5, PlayerStatus.MP);
		Do ("press OnNektar", "press OnNektar", "wait 1");
		Assert.Equal (0, CardinalCommon.CountNektar);
		// No distilled water is held, so the press is refused.
		Assert.Contains ("TalkText : もう持っていません", Do ("press OnDistilledWater"));
	}

	[Fact]
	public void EquipmentShowsBoughtGearAndEquipsIt_EachAccessoryTakesTheLastOnesBonusOff () {
		WorldMap.flg_Shop_ShortSword = WorldMap.flg_Shop_OldCloak = WorldMap.flg_Shop_VitalityPierce = WorldMap.flg_Shop_Brisingamen = true;
		WorldMap.flg_Shop_CriticalRing = true;
		Do ("load TownMap1", "rclick", "press OnEquipmentButton");
		string printed = Do ("press OnWeaponButton");
		Assert.Contains ("WeaponWindow/ShortSword\n", printed);
		Assert.DoesNotContain ("WeaponWindow/Cudgel", printed);
		Assert.Contains ("ShortSword/Text : E.ショートソード", Do ("press OnShortSword"));
		Assert.Equal (3, PlayerStatus.MaterialWeapon);
		// The VitalityPierce raises MaxHP from 20 to 70; the OldCloak then replaces it, MaxHP
		// falls back to 20 and MaterialArmor3 becomes 2.
		Do ("rclick", "press OnEquipmentButton", "press OnAccessoryButton", "press OnVitalityPierce");
		Assert.Equal (70, PlayerStatus.MaxHP);
		Do ("press OnOldCloak");
		Assert.Equal (20, PlayerStatus.MaxHP);
		Assert.Equal (2, PlayerStatus.MaterialArmor3);
		Assert.Contains ("OldCloak/Text : E.古びたマント", Screen);
		// The CriticalRing takes the cloak's 2 off and sets RingEffect to 50, and the Brisingamen
		// takes that off in turn.
		Do ("press OnCriticalRing");
		Assert.Equal (0, PlayerStatus.MaterialArmor3);
		Assert.Equal (50, PlayerStatus.RingEffect);
		Do ("press OnBrisingamen");
		Assert.Equal (0, PlayerStatus.RingEffect);
		Assert.True (Common.flg_NewEvent);
	}

	[Fact]
	public void SkillsShowByLevel_TitleAsksFirst () {
		PlayerStatus.Level = 7;
		Do ("load TownMap1", "rclick");
		string printed = Do ("press OnSkillButton");
		// At Level 7 the list shows PetitThunder but not ContinuosSlash.
		Assert.Contains ("SkillImage/PetitThunder", printed);
		Assert.DoesNotContain ("ContinuosSlash", printed);
		Do ("rclick", "press OnTitleButton", "press OnTitleNo");
		// Session.Screen lines are matched whole here, so the menu image line must carry no text.
		Assert.Contains ("MenuWindow/MenuImage", Session.Screen ());
		// Yes after the second title press returns to start,g.
		Do ("press OnTitleButton", "press OnTileYes");
		Assert.Equal ("start,g", Scene);
	}

	[Fact]
	public void AfterTheTitleTheNextTownStartsWithTheMenuClosed () {
		// Goes back to the title, starts a new game from it and clicks through the talk until the
		// world map appears.
		Do ("load TownMap1", "rclick", "press OnTitleButton", "press OnTileYes", "press OnstartButton");
		ClickUntil (() => Scene == "WorldMap");
		// In the next town, pressing town 1 and then the headman reaches the headman's talk at
		// once.
		Assert.Contains ("NameImage/Text : 村長", Do ("press OnTown1", "press OnVillageHeadman"));
	}
}
