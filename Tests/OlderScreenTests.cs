/*
 * Covers scenes that are not in Scenes' table. Each is built from the script classes its name
 * lists, such as TownMap1 with Story, so the scene's name is that list. Each test presses handlers
 * and clicks, then checks the scene it ends in or the screen lines that come and go, which Session
 * prints as + and - lines.
 */
using Xunit;

public class OlderScreenTests : Play {

	[Fact]
	public void DemoOpensTheSecondCreditsOnALeftClickAndTheTitleOnARightClick () {
		// From Demo a left click opens ending and a right click opens the title.
		Do ("load Demo", "click");
		Assert.Equal ("ending", Scene);
		Do ("load Demo", "rclick");
		Assert.Equal ("start,g", Scene);
	}

	[Fact]
	public void TestTownsManTalks_AfterTheCatHisTalkStartsABattle () {
		Do ("load TownMap1 Story");
		Assert.Contains ("NameImage/Text : おっちゃん", Do ("press OnTown1_Human1"));
		Assert.Contains ("TalkText : やばしやばしやばし", Do ("click"));
		// Talking holds while some screen line is exactly TalkWindow, so the clicks go on until
		// that window closes.
		ClickUntil (() => !Talking);
		Assert.Equal ("TownMap1 Story", Scene);
		Assert.Contains ("TalkText : よゆー?", Do ("press OnTown1_Cat1"));
		ClickUntil (() => !Talking);
		// After the cat's talk, the man's talk now ends in a battle.
		Do ("press OnTown1_Human1");
		ClickUntil (() => Scene == "BattleScene");
	}

	[Fact]
	public void TestTownsMenuShowsStatusUsesItemsEquipsWeaponsAndGoesBack () {
		CardinalCommon.CountHerb = CardinalCommon.CountDistilledWater = 1;
		PlayerStatus.HP = PlayerStatus.MP = 1;
		Do ("load TownMap1 Story", "rclick");
		Assert.Contains ("StatusImage/Text : 所持金\t\t: 0yen", Do ("press OnStatusButton"));
		Assert.Contains ("Herb/Text :   ◇薬草\t\t1個", Do ("rclick", "press OnItemButton"));
		// Each item is pressed and followed by a 1 s wait; HP and MP rise from 1 to 20 and 10, and
		// both counts reach 0.
		Do ("press OnHerb", "wait 1", "press OnDistilledWater", "wait 1");
		Assert.Equal (20, PlayerStatus.HP);
		Assert.Equal (10, PlayerStatus.MP);
		Assert.Equal (0, CardinalCommon.CountHerb + CardinalCommon.CountDistilledWater);
		Do ("rclick", "press OnEquipmentButton", "press OnWeaponButton");
		Assert.Contains ("Cudgel/Text : E.棍棒", Do ("press OnCudgel"));
		Do ("press OnClaymore");
		Assert.Equal (15, PlayerStatus.MaterialWeapon);
		// The title button asks first: No, then Title again and Yes, which lands on the Prologue.
		Do ("rclick", "press OnSkillButton", "rclick", "press OnTitleButton", "press OnNo", "press OnTitleButton", "press OnYes");
		Assert.Equal ("Prologue", Scene);
	}

	[Fact]
	public void VillagerTalksALineAClickThenTheBattle () {
		// TownMap_1 is a script class name, not a table entry.
		Do ("load TownMap_1");
		Assert.Contains ("TalkText : 2DRPG", Do ("press OnHuman"));
		Assert.Contains ("TalkText : ゲーム制作中", Do ("click"));
		Clicks (2);
		Assert.Equal ("TownMap_1", Scene);
		Clicks (1);
		Assert.Equal ("BattleScene", Scene);
	}

	[Fact]
	public void ScenarioWithoutLinesGoesStraightToTheBattle () {
		// The ax scene moves to BattleScene within the load's 0.1 s, so the load's own answer
		// already carries the new scene's header.
		Assert.Contains ("== BattleScene ==", Do ("load ax"));
	}

	[Fact]
	public void InProgressScreenCyclesTheMessagesShorterTheSecondTime_ARightClickHidesTheButton () {
		Do ("load NewBehaviourScript");
		Assert.Contains ("Canvas/Text : 2DRPG", Do ("press OnButtonClick"));
		// After three clicks the text is the progress question; the next two clicks show the
		// second, shorter round.
		Clicks (3);
		Assert.Contains ("Canvas/Text : 進捗どうですか!?", Screen);
		Assert.Contains ("Canvas/Text : RPG", Do ("click"));
		Assert.Contains ("Canvas/Text : 制作中", Do ("click"));
		Assert.Contains ("- Canvas/Button", Do ("rclick"));
	}

	[Fact]
	public void ButtonScreenHidesTheButton () {
		Do ("load NewBehaviourScript1");
		Assert.Contains ("- Canvas/Button", Do ("press OnButtonClick"));
	}

	[Fact]
	public void BattleTextPanelHidesOnACommandAndShowsOnAClick () {
		Do ("load BattleTextController");
		// No active path contains Canvas until the first click.
		Assert.DoesNotContain ("Canvas", Screen);
		Assert.Contains ("+ Canvas", Do ("click"));
		Assert.Contains ("- Canvas", Do ("press OnBattleButton"));
		Assert.Contains ("+ Canvas", Do ("click"));
		Assert.Contains ("- Canvas", Do ("press OnToolButton"));
		Assert.Contains ("+ Canvas", Do ("rclick"));
		Assert.Contains ("- Canvas", Do ("press OnEscapeButton"));
	}

	[Fact]
	public void AttackEffectFlipsOnEachAnimate () {
		Do ("load hoge");
		// Each press toggles the sprite, first off and then on; the line ending right after hoge
		// shows that it is on.
		Assert.Contains ("+ hoge (sprite off)", Do ("press animate"));
		Assert.Contains ("+ hoge\n", Do ("press animate"));
	}

	[Fact]
	public void BattleStatusShowsFixedValuesAndTheHerbStopsAtTheMaximum () {
		Do ("load Status");
		Assert.Contains ("MyStatus/HP : HP : 210", Screen);
		Assert.Contains ("EnemyStatus/HP : 100/100", Screen);
		Do ("press OnHerb", "press OnHerb");
		// After three herb presses HP reads 320.
		Assert.Contains ("MyStatus/HP : HP : 320", Do ("press OnHerb"));
	}

	[Fact]
	public void EarlyFoesStrikeOnTheirTurnAndPayWhenTheyFall () {
		foreach (string foe in new[] { "EnemyStatus2", "EnemyStatus3", "EnemyStatus4" }) {
			// The loop runs all three foes in one test, so the player's state is reset for each
			// foe.
			PlayerStatus.HP = PlayerStatus.MaxHP = 100;
			PlayerStatus.Str = 3;
			PlayerStatus.EXP = PlayerStatus.yen = 0;
			// Str 3 leaves the foe standing, so its strike on the following click can be seen.
			Do ("load Battle PlayerStatus EnemyStatus " + foe, "click", "press OnBattleButton", "press OnNormalAttack", "wait 1.5", "click", "wait 1");
			Assert.True (PlayerStatus.HP < 100, foe);
			// Str 100 then fells the foe with the next attack, and each foe pays 10 EXP and 5 yen.
			PlayerStatus.Str = 100;
			Do ("click", "press OnBattleButton", "press OnNormalAttack", "wait 3");
			Assert.Equal (10, PlayerStatus.EXP);
			Assert.Equal (5, PlayerStatus.yen);
			Assert.Contains ("TalkText : 赤騎士は倒れた\t\t10の経験値を得た\t\t5yenのお金を手に入れた", Screen);
		}
	}

	[Fact]
	public void PanelLookupsFindThePanelsAndHideThem () {
		Do ("load Find_Set");
		// Find_Set leaves both panels hidden once the scene has started.
		Assert.DoesNotContain ("TalkWindow", Screen);
		Assert.DoesNotContain ("MenuWindow", Screen);
		Assert.Contains ("PlayerStatus/HP", Screen);
		Do ("load Initialize");
		Assert.Contains ("+ MenuWindow/SaveImage/SaveButton/Text", Do ("press FindObj"));
		// The class prefix sends the press to the Initialize script's SetObj.
		string printed = Do ("press Initialize.SetObj");
		Assert.Contains ("- TalkWindow", printed);
		Assert.Contains ("- MenuWindow", printed);
		Assert.Contains ("DetailWindow/StatusDetail", Screen);
	}
}
