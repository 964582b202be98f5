/*
 * Drives each town scene through the commands of the Play base class (load a scene, press a
 * handler, wait, click, right-click) and checks the printed screen text, the scene name, the
 * talking state and the static game flags and money. Tests set WorldMap and CardinalCommon flags
 * and PlayerStatus.yen directly to skip earlier story steps, and they mark foes dead by setting
 * their flags instead of winning the battles. Each town test walks one chain: the talks that must
 * happen first, the talk that opens the next town, then a shop purchase whose price is worked out
 * from the money before and after.
 */
using Xunit;

public class Town1Tests : Play {

	[Fact]
	public void TheEldersTalkPaysOnceAndOpensTownTwo_OthersCloseAfterTwoSeconds () {
		Do ("load TownMap1");
		Assert.Contains ("NameImage/Text : 村長", Do ("press OnVillageHeadman"));
		// The elder's talk is clicked through until the world map is loaded.
		ClickUntil (() => Scene == "WorldMap");
		// Yen is checked at 200 here and again after the second talk below, which shows that the
		// second talk pays nothing.
		Assert.Equal (200, PlayerStatus.yen);
		Assert.Contains ("Towns/Town2", Player.Session.Screen ());
		// Goes back into Town1 and speaks to the elder again, now with his talk already done.
		Do ("press OnTown1", "press OnVillageHeadman");
		ClickUntil (() => !Talking);
		Assert.Equal ("TownMap1", Scene);
		Assert.Equal (200, PlayerStatus.yen);
		Assert.Contains ("NameImage/Text : 犬獣人のおっちゃん", Do ("press OnDogMan"));
		// A villager's single line closes by itself after two seconds, so no click is needed
		// before Talking is false.
		Do ("wait 2");
		Assert.False (Talking);
		Do ("press OnBearWoman", "wait 2", "press OnExit");
		Assert.Equal ("WorldMap", Scene);
	}
}

public class Town2Tests : Play {

	[Fact]
	public void TheJobsPayForTheCloakAndTheCloakGetsOnTheShip () {
		// Starts at 200 so that the two paid jobs below bring the purse to 400.
		PlayerStatus.yen = 200;
		Do ("load TownMap2");
		// A first talk with the sparrow man before the shop intro gives only a timed line.
		Assert.Contains ("TalkText : はぁ仕事辛い", Do ("press OnSparowMan", "wait 2"));
		Do ("press OnShop");
		ClickUntil (() => !Talking);
		// The shop's intro talk sets flg_Town2_Shop, which the jobs below depend on.
		Assert.True (WorldMap.flg_Town2_Shop);
		Do ("press OnSparowMan");
		ClickUntil (() => !Talking);
		Do ("press OnFrogWoman");
		ClickUntil (() => !Talking);
		// The second talks close after two seconds each, and by now the purse has reached 400.
		Do ("press OnSparowMan", "wait 2", "press OnFrogWoman", "wait 2");
		Assert.Equal (400, PlayerStatus.yen);
		Do ("press OnPenguinMan", "wait 2", "press OnOgre");
		ClickUntil (() => !Talking);
		// The shop window appears only after the 1.5 second greeting has passed.
		Assert.Contains ("+ ShopWindow", Do ("press OnShop", "wait 1.5"));
		Do ("press OnButtonOldCloak", "wait 1", "press OnLeave");
		Assert.True (WorldMap.flg_Shop_OldCloak);
		// Buying the cloak with 400 yen leaves 0.
		Assert.Equal (0, PlayerStatus.yen);
		Do ("press OnShip");
		// Taking the ship ends on the world map with Town3 opened.
		ClickUntil (() => Scene == "WorldMap");
		Assert.True (WorldMap.flg_Town3);
	}

	[Fact]
	public void TheShopSellsTheCloakFirstRefusesShortMoneyAndOwnedGearAndStacksHerbs () {
		// Presetting flg_Town2_Shop skips the shop's intro talk, so pressing OnShop opens the shop
		// itself.
		WorldMap.flg_Town2_Shop = true;
		PlayerStatus.yen = 300;
		Do ("load TownMap2", "press OnShop", "wait 1.5");
		// While the cloak is not owned, other gear is refused with a line asking for the cloak
		// first.
		Assert.Contains ("TalkText : まずはマントを買わなきゃ", Do ("press OnButtonShortSword"));
		// Each one-second wait lets the previous line close on its timer before the next button
		// press.
		Assert.Contains ("TalkText : お金が足りません", Do ("wait 1", "press OnButtonOldCloak"));
		// 300 yen is too little for the cloak; with 1000, buying the cloak and two herbs leaves
		// 300, so together they cost 700.
		PlayerStatus.yen = 1000;
		Do ("wait 1", "press OnButtonOldCloak", "wait 1");
		// A second press on an owned item is refused and takes no money.
		Assert.Contains ("TalkText : 既に持っています", Do ("press OnButtonOldCloak"));
		Do ("wait 1", "press OnButtonHerb", "wait 1", "press OnButtonHerb", "wait 1");
		// Herbs stack: two purchases give a count of 2.
		Assert.Equal (2, CardinalCommon.CountHerb);
		Assert.Equal (300, PlayerStatus.yen);
	}

	[Fact]
	public void TheShopIntroNamesTheShopkeeperOnHerLines () {
		// Without flg_Town2_Shop the shop opens an intro talk, and the second click shows the
		// shopkeeper's name.
		Do ("load TownMap2", "press OnShop", "click");
		Assert.Contains ("NameImage/Text : 店員さん", Do ("click"));
	}

	[Fact]
	public void TheShopGreetsInTheTalkWindowBeforeTheShopOpens () {
		WorldMap.flg_Town2_Shop = true;
		Do ("load TownMap2");
		string printed = Do ("press OnShop");
		// The greeting is printed in the talk window, and no shop window is shown yet.
		Assert.Contains ("+ TalkWindow/TalkImage/TalkText : いらっしゃいませ", printed);
		Assert.DoesNotContain ("ShopWindow", printed);
		// After 1.5 seconds the shop window appears and the talk no longer counts as Talking.
		Assert.Contains ("+ ShopWindow", Do ("wait 1.5"));
		Assert.False (Talking);
	}
}

public class Town3Tests : Play {

	[Fact]
	public void TheFortuneTellerOpensTownFour_VillagersTalk_TheShopSells () {
		Do ("load TownMap3");
		Assert.Contains ("NameImage/Text : シスター", Do ("press OnCleric"));
		// Three villagers each get a two-second line before the fortune teller's talk is clicked
		// through to the world map.
		Do ("wait 2", "press OnHoodlum", "wait 2", "press OnGirl", "wait 2", "press OnFortuneTeller");
		ClickUntil (() => Scene == "WorldMap");
		Assert.True (WorldMap.flg_Town4);
		// 1300 yen minus the cudgel leaves 100, so the cudgel costs 1200.
		PlayerStatus.yen = 1300;
		Do ("press OnTown3", "press OnShop", "wait 1.5", "press OnButtonCudgel");
		Assert.True (WorldMap.flg_Shop_Cudgel);
		Assert.Equal (100, PlayerStatus.yen);
	}
}

public class Town4Tests : Play {

	[Fact]
	public void CarpenterAndYouthFight_TheHeadmanOnlyAfterBoth_HisLastTalkOpensTownFive_TheShopSells () {
		Do ("load TownMap4");
		// Before either fight the headman only gives a timed refusal.
		Assert.Contains ("TalkText : この村では米など育てておらんぞ", Do ("press OnVillageHeadman4", "wait 2"));
		Do ("press OnCarpenter");
		ClickUntil (() => Scene == "BattleScene");
		Assert.True (Town4.flg_Battle_Carpenter);
		// Each fight loads BattleScene, so the town is loaded again before the next talk.
		Do ("load TownMap4", "press OnYouth");
		ClickUntil (() => Scene == "BattleScene");
		Assert.True (Town4.flg_Battle_Youth);
		// Both foes are marked dead directly, which unlocks the headman's fight.
		WorldMap.flg_Town4_Carpenter_Dead = WorldMap.flg_Town4_Youth_Dead = true;
		Do ("load TownMap4", "press OnVillageHeadman4");
		ClickUntil (() => Scene == "BattleScene");
		Assert.True (Town4.flg_Battle_VillageHeadman4);
		WorldMap.flg_Town4_VillageHeadman4_Dead = true;
		// With the headman also dead, his last talk returns to the world map and opens Town5.
		Do ("load TownMap4", "press OnVillageHeadman4");
		ClickUntil (() => Scene == "WorldMap");
		Assert.True (WorldMap.flg_Town5);
		// 750 yen buys one life potion and one mana potion and leaves 0, so the two cost 750
		// together.
		PlayerStatus.yen = 750;
		Assert.Contains ("NameImage/Text : 女性", Do ("press OnTown4", "press OnWoman"));
		Do ("wait 2", "press OnShop", "wait 1.5", "press OnButtonLifePotion", "wait 1", "press OnButtonManaPotion");
		Assert.Equal (1, CardinalCommon.CountLifePotion);
		Assert.Equal (1, CardinalCommon.CountManaPotion);
		Assert.Equal (0, PlayerStatus.yen);
	}

	[Fact]
	public void TheGeneralsMailIsSoldHereAndShowsInTheArmourWindow () {
		// With barbarian armor already owned, the same button buys the general's mail for all 1700
		// yen.
		WorldMap.flg_Shop_BarbarianArmor = true;
		PlayerStatus.yen = 1700;
		Do ("load TownMap4", "press OnShop", "wait 1.5", "press OnButtonBarbarianArmor", "wait 1", "press OnLeave");
		Assert.True (WorldMap.flg_Shop_GeneralMail);
		Assert.True (WorldMap.flg_Shop_BarbarianArmor);
		Assert.Equal (0, PlayerStatus.yen);
		// A right click opens the menu, and the armor window then lists GeneralMail.
		Assert.Contains ("ArmorWindow/GeneralMail\n", Do ("rclick", "press OnEquipmentButton", "press OnArmorButton"));
	}
}

public class Town5Tests : Play {

	[Fact]
	public void FishermanAndBoyFight_TheHeadmanAfterBoth_HisLastTalkOpensTownSix_TheShopSells () {
		// The headman and the woman each give a two-second line first, then the fisherman's
		// eight-line talk is clicked through into a battle.
		Do ("load TownMap5", "press OnVillageHeadman5", "wait 2", "press OnWoman2", "wait 2", "press OnFisherman");
		ClickUntil (() => Scene == "BattleScene");
		Assert.True (Town5.flg_Battle_Fisherman);
		Do ("load TownMap5", "press OnBoy");
		ClickUntil (() => Scene == "BattleScene");
		Assert.True (Town5.flg_Battle_Boy);
		// Both foes are marked dead directly, so the headman's talk runs his fight script.
		WorldMap.flg_Town5_Fisherman_Dead = WorldMap.flg_Town5_Boy_Dead = true;
		Do ("load TownMap5", "press OnVillageHeadman5");
		ClickUntil (() => Scene == "BattleScene");
		Assert.True (Town5.flg_Battle_VillageHeadman5);
		WorldMap.flg_Town5_VillageHeadman5_Dead = true;
		// With the headman dead, his second script ends on the world map and sets flg_Town6.
		Do ("load TownMap5", "press OnVillageHeadman5");
		ClickUntil (() => Scene == "WorldMap");
		Assert.True (WorldMap.flg_Town6);
		// 4300 is exactly the wand's price, which is enough because the shop only refuses when yen
		// is below it.
		PlayerStatus.yen = 4300;
		Do ("press OnTown5", "press OnShop", "wait 1.5", "press OnButtonMithrilWand");
		Assert.True (WorldMap.flg_Shop_MithrilWand);
	}
}

public class Town6Tests : Play {

	[Fact]
	public void ThreeFight_TheHeadmanAfterThem_InHisTrueFormWithBrisingamen_HisLastTalkEndsTheStory () {
		Do ("load TownMap6");
		Assert.Contains ("TalkText : 近寄るんじゃない！", Do ("press OnVillageHeadman6", "wait 2"));
		// The town is loaded again before each foe because each talk ends by loading BattleScene.
		foreach (string foe in new[] { "OnMachoMan", "OnMachoWoman", "OnWitch" }) {
			Do ("load TownMap6", "press " + foe);
			ClickUntil (() => Scene == "BattleScene");
		}
		Assert.True (Town6.flg_Battle_MachoMan && Town6.flg_Battle_MachoWoman && Town6.flg_Battle_Witch);
		WorldMap.flg_Town6_MachoMan_Dead = WorldMap.flg_Town6_MachoWoman_Dead = WorldMap.flg_Town6_Witch_Dead = true;
		// Owning Brisingamen changes the headman's opening line and leads to his true-form fight.
		CardinalCommon.flg_Accessory_Brisingamen = true;
		Assert.Contains ("TalkText : うわー！ こ、この光は！？", Do ("load TownMap6", "press OnVillageHeadman6"));
		Assert.Contains ("TalkText : な、なんだ！？", Do ("click"));
		ClickUntil (() => Scene == "BattleScene");
		Assert.True (Town6.flg_Battle_VillageHeadman6_truth);
		WorldMap.flg_Town6_VillageHeadman6_Dead = true;
		Do ("load TownMap6", "press OnVillageHeadman6");
		// With the true form dead, his final talk leads to the Epilogue scene instead of the world
		// map.
		ClickUntil (() => Scene == "Epilogue");
		PlayerStatus.yen = 9999;
		Do ("load TownMap6", "press OnShop", "wait 1.5", "press OnButtonBrisingamen");
		Assert.True (WorldMap.flg_Shop_Brisingamen);
	}
}
