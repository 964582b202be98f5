/*
 * Battle tests start a fight either through a town's talk or by setting one foe flag and loading
 * BattleScene. They drive it with clicks, handler presses and waits, then read the outcome from
 * the printed screen and from the statics of PlayerStatus, WorldMap and the towns. Rolls fixes
 * every random roll, so damage, escapes and swings come out the same on each run. Timing matters:
 * each command lets 0.1 s pass and wait lets its own seconds pass, so the waits give each turn's
 * text time to appear.
 */
using Xunit;

public class BattleTests : Play {

	// The battle of the foe this town flag names, with the commands open.
	void Fight (ref bool foe) {
		foe = true;
		Do ("load BattleScene", "click");
	}

	[Fact]
	public void AWonBattlePaysRecordsTheFallenLevelsUpAndReturnsToTheTown () {
		// With Str 100 the single normal attack fells the carpenter's 30 HP, so one wait of 3 s
		// reaches the victory text.
		PlayerStatus.Str = 100;
		Do ("load TownMap4", "press OnCarpenter");
		// ClickUntil clicks at most 60 times, so the carpenter's talk must lead into the battle
		// within that many clicks.
		ClickUntil (() => Scene == "BattleScene");
		Assert.Contains ("TalkText : 大工さんが現れた", Screen);
		Assert.Contains ("Enemy/HP : 30/30", Screen);
		Assert.Contains ("+ ControlButtons", Do ("click"));
		Do ("press OnBattleButton", "press OnNormalAttack", "wait 3");
		Assert.Contains ("TalkText : 大工さんを倒した12の経験値を得た　130yenのお金を手に入れた　レベルアップ!!", Screen);
		Assert.Equal (130, PlayerStatus.yen);
		Assert.Equal (2, PlayerStatus.Level);
		Assert.Equal (45, PlayerStatus.HP);
		Assert.True (WorldMap.flg_Town4_Carpenter_Dead);
		Do ("click");
		Assert.Equal ("TownMap4", Scene);
	}

	[Fact]
	public void AfterTheAttackTheNextClickIsTheFoesTurnThenTheCommandsOpenAgain () {
		Fight (ref Town4.flg_Battle_Youth);
		Do ("press OnBattleButton", "press OnNormalAttack", "wait 1.5");
		// The youth starts at 15 HP, so 13/15 means the attack did 2 under the default rolls of 5
		// and fraction 0.5.
		Assert.Contains ("Enemy/HP : 13/15", Screen);
		Do ("click", "wait 1.5");
		Assert.Contains ("TalkText : 敵のターン　通常攻撃!!　3のダメージ", Screen);
		// 17 is the start-up HP of 20 less the foe's 3.
		Assert.Equal (17, PlayerStatus.HP);
		Assert.Contains ("+ ControlButtons", Do ("click"));
	}

	[Fact]
	public void AFoeThatHasJustFallenStrikesNoMore () {
		PlayerStatus.Str = 100;
		PlayerStatus.Level = 5;
		// With HP at 900 any strike would show; HP still 900 afterwards proves the fallen youth
		// did not strike on the next click.
		PlayerStatus.HP = PlayerStatus.MaxHP = 900;
		Fight (ref Town4.flg_Battle_Youth);
		Do ("press OnBattleButton", "press OnNormalAttack", "wait 1.5", "click", "wait 3");
		// The trailing \n is the separator Screen puts between lines, so the talk text must end
		// right after its last space.
		Assert.Contains ("TalkText : 青年を倒した10の経験値を得た　80yenのお金を手に入れた　\n", Screen);
		Assert.Equal (900, PlayerStatus.HP);
	}

	[Fact]
	public void SkillsSpendMpAndRefuseWhenItIsShort () {
		PlayerStatus.Level = 3;
		Fight (ref Town4.flg_Battle_Youth);
		// The newline right after WaterCutter means that line carries no text and no off mark.
		Assert.Contains ("BattleImage/WaterCutter\n", Do ("press OnBattleButton"));
		Do ("press OnWaterCutter", "wait 1.5");
		Assert.Equal (5, PlayerStatus.MP);
		// 11/15 is 4 damage from the skill, and MP 5 records what the cast spent.
		Assert.Contains ("Enemy/HP : 11/15", Screen);
		// MP is put below the cost just paid, and the turn flag is set by hand before the next
		// click and command.
		PlayerStatus.MP = 4;
		Battle.flg_turn = false;
		Do ("click", "press OnBattleButton");
		Assert.Contains ("TalkText : MPが足りません", Do ("press OnWaterCutter"));
		// The refusal leaves MP at 4.
		Assert.Equal (4, PlayerStatus.MP);
	}

	[Fact]
	public void ItemsShowTheirCountsHealAndRefuseWhenNoneOrFull () {
		CardinalCommon.CountHerb = 2;
		WorldMap.flg_Shop_Herb = true;
		Fight (ref Town4.flg_Battle_Youth);
		// With two herbs and the shop flag set, the battle's item list shows the herb with its
		// count.
		Assert.Contains ("Herb/Text (1) : 2個  HPを40回復する", Do ("press OnToolButton"));
		Assert.Contains ("TalkText : 既にHPが満タンです", Do ("press OnHerb"));
		Assert.Contains ("TalkText : もう持っていません", Do ("wait 1", "press OnLifePotion"));
		PlayerStatus.HP = 5;
		Do ("wait 1", "press OnHerb", "wait 1.5");
		// 5 + 40 would pass the maximum of 20, so HP stops there, and one herb is spent.
		Assert.Equal (20, PlayerStatus.HP);
		Assert.Equal (1, CardinalCommon.CountHerb);
		Assert.Contains ("TalkText : こちらのターン  薬草を使った  HPが40回復", Screen);
	}

	[Fact]
	public void EscapeLeavesForTheWorldMapOrFailsAndTheFoeStrikes () {
		// Every whole roll is 0, clamped up to each range's minimum; under it the escape fails and
		// the foe hits for 3, taking HP from 20 to 17.
		UnityEngine.Random.Source = new Rolls (0);
		Fight (ref Town4.flg_Battle_Youth);
		Do ("press OnEscapeButton");
		// No commands come back after the click, because the failed escape gives the turn to the
		// foe.
		Assert.DoesNotContain ("+ ControlButtons", Do ("click", "wait 1"));
		Assert.Contains ("TalkText : 主人公は逃げ出した\t\tしかし敵に回り込まれてしまった", Screen);
		Do ("click", "wait 1.5");
		Assert.Equal (17, PlayerStatus.HP);
		// With every roll 9, or the top of the range if that is lower, the next escape succeeds
		// and clears the youth's flag.
		UnityEngine.Random.Source = new Rolls (9);
		Do ("click", "press OnEscapeButton", "wait 1");
		Assert.Equal ("WorldMap", Scene);
		Assert.False (Town4.flg_Battle_Youth);
		Fight (ref Town4.flg_Battle_Youth);
		// The Escape key also leaves the battle for the world map.
		Do ("key Escape");
		Assert.Equal ("WorldMap", Scene);
	}

	[Fact]
	public void DefeatHealsTheHeroOnTheWorldMapAndClearsEveryBattleFlag () {
		// At 1 HP the foe's first strike fells the hero.
		PlayerStatus.HP = 1;
		Fight (ref Town6.flg_Battle_VillageHeadman6_truth);
		Do ("press OnBattleButton", "press OnNormalAttack", "wait 1.5", "click", "wait 3");
		// The \\n here is a newline in the talk text, escaped in Session's screen lines.
		Assert.Contains ("TalkText : ティーダは力尽きた\\n村から叩き出された", Screen);
		Do ("click");
		Assert.Equal ("WorldMap", Scene);
		Assert.Equal (20, PlayerStatus.HP);
		Assert.False (Town6.flg_Battle_VillageHeadman6_truth);
	}

	[Fact]
	public void TheWitchsSpaceCutUsesHerMagicAttack () {
		// Every whole roll is 8: 500 HP less the 132 of the space cut leaves 368.
		UnityEngine.Random.Source = new Rolls (8);
		PlayerStatus.HP = PlayerStatus.MaxHP = 500;
		Fight (ref Town6.flg_Battle_Witch);
		Do ("press OnBattleButton", "press OnNormalAttack", "wait 1.5", "click", "wait 1.5");
		Assert.Contains ("空間切断!!　132のダメージ", Screen);
		Assert.Equal (368, PlayerStatus.HP);
	}

	[Fact]
	public void AbsorptionsDamageFollowsTheSwing () {
		// Whole rolls are 5 and every fraction is 0 instead of the default 0.5; the foe's 100 HP
		// down to 84 is the 16 that follows from that swing.
		UnityEngine.Random.Source = new Rolls (5, 0);
		PlayerStatus.Int = 20;
		PlayerStatus.MP = 30;
		Fight (ref Town4.flg_Battle_VillageHeadman4);
		Do ("press OnBattleButton", "press OnAbsorption", "wait 2.5");
		Assert.Contains ("Enemy/HP : 84/100", Screen);
	}

	[Fact]
	public void ASiftUsedAfterAnEarlierEscapeLastsUntilItsBattleEnds () {
		UnityEngine.Random.Source = new Rolls (9);
		CardinalCommon.CountMaterialSift = 1;
		Fight (ref Town4.flg_Battle_Youth);
		// The first fight ends in an escape before the sift is used in the second fight.
		Do ("press OnEscapeButton", "wait 1");
		Fight (ref Town4.flg_Battle_Youth);
		Do ("press OnToolButton", "press OnMaterialSift", "wait 2.5");
		// The sift lifts Str from 3 to 4.5 while that battle lasts; the later escape ends it and
		// brings Str back to 3.
		Assert.Equal (4.5f, PlayerStatus.Str);
		Do ("click", "wait 1.5", "click", "press OnEscapeButton", "wait 1");
		Assert.Equal ("WorldMap", Scene);
		Assert.Equal (3f, PlayerStatus.Str);
	}
}

/// <summary>
/// Builds a battle from four script classes named in the load, with EnemyStatus2 as the foe, since
/// Scenes.Load takes a list of MonoBehaviour class names when the name is not in its table.
/// </summary>
public class EarlyFoeTests : Play {

	[Fact]
	public void OnARollOfNineTheFoeStrikesOnce () {
		UnityEngine.Random.Source = new Rolls (9);
		PlayerStatus.HP = PlayerStatus.MaxHP = 100;
		Do ("load Battle PlayerStatus EnemyStatus EnemyStatus2", "click", "press OnBattleButton", "press OnNormalAttack", "wait 1.5", "click", "wait 1");
		Assert.Contains ("TalkText : 敵のターン\t\t杖を振る\t\t22のダメージ", Screen);
		// 100 HP less the 22 of one swing leaves 78.
		Assert.Equal (78, PlayerStatus.HP);
	}
}
