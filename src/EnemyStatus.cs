/*
 * Runs the enemy side of a turn-based battle. Start finds the UI, the sounds and the enemy
 * sprites, then hides every object tagged Enemy. ActiveEnemy then reads the town battle flags,
 * shows one sprite and loads that enemy's stats into static fields. Each Update calls the
 * EnemyTurn method for the active flag. On a mouse click during the enemy's turn, that method
 * rolls a move, sets Damage and starts DmgCalculate, which applies the damage and hands the turn
 * back through Battle.flg_3 and Battle.flg_turn. When the HP slider reaches zero, Dead pays scaled
 * rewards and sets flg_Dead, and the next click loads the town scene and clears that town's battle
 * flags.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Almost every battle number is held in a static field, so it outlives this component and any
/// scene load. Anything ActiveEnemy does not assign, such as the weapon and armor bonuses, keeps
/// the value it last had.
/// </summary>
[Serializable]
public class EnemyStatus : MonoBehaviour
{
	private GameObject mainCamera;

	private int[] numbers;

	/// <summary>
	/// Start fills this with every object tagged Enemy that is active at that moment. Dead,
	/// DmgEffect and the idle moves all loop over the whole array, not only over the sprite that
	/// ActiveEnemy switched on.
	/// </summary>
	[NonSerialized]
	public static GameObject[] AllEnemy;

	/// <summary>
	/// Start looks up these sprite references by path while the sprites are still active, because
	/// GameObject.Find does not return inactive objects.
	/// </summary>
	private GameObject VillageHeadman4;

	private GameObject Carpenter;

	private GameObject Youth;

	private GameObject VillageHeadman5;

	private GameObject Fisherman;

	private GameObject Boy;

	private GameObject VillageHeadman6;

	private GameObject VillageHeadman6_truth;

	private GameObject VillageHeadman6_truth2;

	private GameObject MachoMan;

	private GameObject MachoWoman;

	private GameObject Witch;

	[NonSerialized]
	public static string Name;

	/// <summary>
	/// Enemy HP bar. Its value is the enemy's current HP and its maxValue is the cap. The code in
	/// this class treats a value of 0 or less as the enemy being dead.
	/// </summary>
	[NonSerialized]
	public static Slider HP;

	[NonSerialized]
	public static Slider MP;

	/// <summary>
	/// ActiveEnemy writes these base stats, and Update turns them into attack and defense values
	/// every frame. A change made mid-battle, such as the +5 in EnemyTurn7_2, therefore takes
	/// effect on the next frame.
	/// </summary>
	[NonSerialized]
	public static int Str;

	[NonSerialized]
	public static int Vit;

	[NonSerialized]
	public static int Int;

	[NonSerialized]
	public static int Mdf;

	[NonSerialized]
	public static int Luk;

	/// <summary>
	/// Base rewards. Dead scales both by the same random factor before adding them to the player.
	/// </summary>
	[NonSerialized]
	public static int GetEXP;

	[NonSerialized]
	public static int GetYen;

	/// <summary>
	/// Update adds these bonuses to Str, Vit, Int and Mdf. Nothing in this class assigns them.
	/// </summary>
	[NonSerialized]
	public static int MaterialWeapon;

	[NonSerialized]
	public static int MaterialArmor;

	[NonSerialized]
	public static int MagicWeapon;

	[NonSerialized]
	public static int MagicArmor;

	/// <summary>
	/// Damage of the current enemy move before the random Swing factor. DmgCalculate scales it in
	/// place and subtracts it from the player. Update forces it to 0 on every frame while the
	/// enemy's HP is at or below zero.
	/// </summary>
	[NonSerialized]
	public static int Damage;

	/// <summary>
	/// Update derives these every frame. The EnemyTurn methods read them against the player's
	/// defense values.
	/// </summary>
	[NonSerialized]
	public static int MaterialAttack;

	[NonSerialized]
	public static int MaterialDefense;

	[NonSerialized]
	public static int MagicAttack;

	[NonSerialized]
	public static int MagicDefense;

	[NonSerialized]
	public static int AvoidRate;

	[NonSerialized]
	public static int Critical;

	/// <summary>
	/// Keeps Update from starting the Dead coroutine more than once for this component.
	/// </summary>
	private bool flg_Loop;

	/// <summary>
	/// Dead sets this at its end, and while it is true a click in Update leaves the battle. Start
	/// resets it because the static value survives from the previous battle.
	/// </summary>
	[NonSerialized]
	public static bool flg_Dead;

	/// <summary>
	/// Played at the start of each enemy move. The moves that deal no damage stop it again.
	/// </summary>
	private AudioSource Sound_Enemy_MaterialAttack;

	private AudioSource Sound_EnemyDead;

	private AudioSource Sound_Drink;

	/// <summary>
	/// Random factor between 0.8 and 1.2, redrawn at the end of each Update. DmgCalculate
	/// multiplies Damage by it.
	/// </summary>
	private float Swing;

	private int i;

	/// <summary>
	/// Set by the first transformation in EnemyTurn7_2, so the transformation happens at most once
	/// per component.
	/// </summary>
	private bool flg_once;

	public EnemyStatus()
	{
		numbers = new int[5];
		i = -1;
	}

	public virtual void Start()
	{
		// If a path does not match, Find returns null. The GetComponent lines then throw at once,
		// while a missing sprite fails only when ActiveEnemy or EnemyTurn7_2 later uses it.
		mainCamera = GameObject.Find("Main Camera");
		HP = GameObject.Find("Enemy/HP").GetComponent<Slider>();
		Sound_Enemy_MaterialAttack = GameObject.Find("Sound/Sound_Enemy_MaterialAttack").GetComponent<AudioSource>();
		Sound_EnemyDead = GameObject.Find("Sound/Sound_EnemyDead").GetComponent<AudioSource>();
		Sound_Drink = GameObject.Find("Sound/Sound_Drink").GetComponent<AudioSource>();
		EnemyStatus.AllEnemy = GameObject.FindGameObjectsWithTag("Enemy");
		VillageHeadman4 = GameObject.Find("Sprite/Enemy/VillageHeadman4");
		Carpenter = GameObject.Find("Sprite/Enemy/Carpenter");
		Youth = GameObject.Find("Sprite/Enemy/Youth");
		VillageHeadman5 = GameObject.Find("Sprite/Enemy/VillageHeadman5");
		Fisherman = GameObject.Find("Sprite/Enemy/Fisherman");
		Boy = GameObject.Find("Sprite/Enemy/Boy");
		VillageHeadman6 = GameObject.Find("Sprite/Enemy/VillageHeadman6");
		VillageHeadman6_truth = GameObject.Find("Sprite/Enemy/VillageHeadman6_truth");
		VillageHeadman6_truth2 = GameObject.Find("Sprite/Enemy/VillageHeadman6_truth2");
		MachoMan = GameObject.Find("Sprite/Enemy/MachoMan");
		MachoWoman = GameObject.Find("Sprite/Enemy/MachoWoman");
		Witch = GameObject.Find("Sprite/Enemy/Witch");
		// Hides every enemy sprite so ActiveEnemy can show only the one for this battle. All the
		// Find calls above must stay before this loop, since GameObject.Find skips inactive
		// objects.
		foreach (GameObject enemy in EnemyStatus.AllEnemy)
		{
			enemy.SetActive(false);
		}
		// Both statics keep their values from the last battle, so they are cleared before the new
		// one starts.
		flg_Dead = false;
		Battle.flg_Escape = false;
		ActiveEnemy();
		// Runs after ActiveEnemy so the bar starts full at the new cap. For the carpenter, for
		// example, maxValue is 30 and value becomes 30.
		HP.value = HP.maxValue;
	}

	/// <summary>
	/// Each town flag is tested on its own rather than with else. If several flags are true, all of
	/// their sprites are shown and the last matching block's values win. Only Name, the talk text,
	/// the HP cap, Str, Vit, Int, Mdf and the two rewards are set here. Battle.TalkText must
	/// already be assigned when Start calls this.
	/// </summary>
	public virtual void ActiveEnemy()
	{
		if (Town4.flg_Battle_VillageHeadman4)
		{
			VillageHeadman4.SetActive(true);
			EnemyStatus.Name = "村長";
			Battle.TalkText.text = "村長が現れた　";
			HP.maxValue = 100f;
			EnemyStatus.Str = 28;
			EnemyStatus.Vit = 22;
			EnemyStatus.Int = 16;
			EnemyStatus.Mdf = 19;
			EnemyStatus.GetEXP = 50;
			EnemyStatus.GetYen = 1500;
		}
		if (Town4.flg_Battle_Carpenter)
		{
			Carpenter.SetActive(true);
			EnemyStatus.Name = "大工さん";
			Battle.TalkText.text = "大工さんが現れた　";
			HP.maxValue = 30f;
			EnemyStatus.Str = 10;
			EnemyStatus.Vit = 12;
			EnemyStatus.Int = 6;
			EnemyStatus.Mdf = 7;
			EnemyStatus.GetEXP = 12;
			EnemyStatus.GetYen = 130;
		}
		if (Town4.flg_Battle_Youth)
		{
			Youth.SetActive(true);
			EnemyStatus.Name = "青年";
			Battle.TalkText.text = "青年が現れた　";
			HP.maxValue = 15f;
			EnemyStatus.Str = 3;
			EnemyStatus.Vit = 2;
			EnemyStatus.Int = 1;
			EnemyStatus.Mdf = 0;
			EnemyStatus.GetEXP = 10;
			EnemyStatus.GetYen = 80;
		}
		if (Town5.flg_Battle_VillageHeadman5)
		{
			VillageHeadman5.SetActive(true);
			EnemyStatus.Name = "村長";
			Battle.TalkText.text = "村長が現れた　";
			HP.maxValue = 250f;
			EnemyStatus.Str = 50;
			EnemyStatus.Vit = 47;
			EnemyStatus.Int = 44;
			EnemyStatus.Mdf = 37;
			EnemyStatus.GetEXP = 120;
			EnemyStatus.GetYen = 2000;
		}
		if (Town5.flg_Battle_Fisherman)
		{
			Fisherman.SetActive(true);
			EnemyStatus.Name = "釣り人";
			Battle.TalkText.text = "釣り人が現れた　";
			HP.maxValue = 60f;
			EnemyStatus.Str = 22;
			EnemyStatus.Vit = 20;
			EnemyStatus.Int = 14;
			EnemyStatus.Mdf = 16;
			EnemyStatus.GetEXP = 35;
			EnemyStatus.GetYen = 250;
		}
		if (Town5.flg_Battle_Boy)
		{
			Boy.SetActive(true);
			EnemyStatus.Name = "少年";
			Battle.TalkText.text = "少年が現れた　";
			HP.maxValue = 38f;
			EnemyStatus.Str = 10;
			EnemyStatus.Vit = 18;
			EnemyStatus.Int = 22;
			EnemyStatus.Mdf = 18;
			EnemyStatus.GetEXP = 22;
			EnemyStatus.GetYen = 200;
		}
		// If both flags are true, the second block runs last. Its sprite is then shown as well,
		// and its stats replace the first block's.
		if (Town6.flg_Battle_VillageHeadman6 || Town6.flg_Battle_VillageHeadman6_truth)
		{
			if (Town6.flg_Battle_VillageHeadman6)
			{
				VillageHeadman6.SetActive(true);
				EnemyStatus.Name = "村長";
				Battle.TalkText.text = "村長が現れた　";
				HP.maxValue = 2000f;
				EnemyStatus.Str = 70;
				EnemyStatus.Vit = 70;
				EnemyStatus.Int = 60;
				EnemyStatus.Mdf = 65;
				EnemyStatus.GetEXP = 500;
				EnemyStatus.GetYen = 5500;
			}
			if (Town6.flg_Battle_VillageHeadman6_truth)
			{
				VillageHeadman6_truth.SetActive(true);
				EnemyStatus.Name = "真の村長(変態)";
				Battle.TalkText.text = "真の村長(変態)が現れた　";
				HP.maxValue = 3500f;
				EnemyStatus.Str = 85;
				EnemyStatus.Vit = 85;
				EnemyStatus.Int = 75;
				EnemyStatus.Mdf = 80;
				// This form pays no experience and no money when it is beaten.
				EnemyStatus.GetEXP = 0;
				EnemyStatus.GetYen = 0;
			}
		}
		if (Town6.flg_Battle_MachoMan)
		{
			MachoMan.SetActive(true);
			EnemyStatus.Name = "マッチョ(男)";
			Battle.TalkText.text = "マッチョ(男)が現れた　";
			HP.maxValue = 900f;
			EnemyStatus.Str = 65;
			EnemyStatus.Vit = 65;
			EnemyStatus.Int = 10;
			EnemyStatus.Mdf = 40;
			EnemyStatus.GetEXP = 120;
			EnemyStatus.GetYen = 2200;
		}
		if (Town6.flg_Battle_MachoWoman)
		{
			MachoWoman.SetActive(true);
			EnemyStatus.Name = "マッチョ(女)";
			Battle.TalkText.text = "マッチョ(女)が現れた　";
			HP.maxValue = 700f;
			EnemyStatus.Str = 55;
			EnemyStatus.Vit = 45;
			EnemyStatus.Int = 10;
			EnemyStatus.Mdf = 35;
			EnemyStatus.GetEXP = 100;
			EnemyStatus.GetYen = 1800;
		}
		if (Town6.flg_Battle_Witch)
		{
			Witch.SetActive(true);
			EnemyStatus.Name = "魔女";
			Battle.TalkText.text = "魔女が現れた　";
			HP.maxValue = 400f;
			EnemyStatus.Str = 10;
			EnemyStatus.Vit = 50;
			EnemyStatus.Int = 63;
			EnemyStatus.Mdf = 58;
			EnemyStatus.GetEXP = 120;
			EnemyStatus.GetYen = 2000;
		}
	}

	/// <summary>
	/// Runs every frame in this order: the death check, the turn for the active battle, the
	/// recomputation of derived stats, then the leave-battle click. Because the turn methods run
	/// before the recomputation, a move started this frame uses the Swing, MaterialAttack and
	/// MagicAttack values from the previous frame.
	/// </summary>
	public virtual void Update()
	{
		if (HP.value <= 0f)
		{
			EnemyStatus.Damage = 0;
		}
		// HP stays at zero on the following frames, so flg_Loop is what stops Dead from being
		// started again.
		if (HP.value <= 0f && !flg_Loop)
		{
			StartCoroutine(Dead());
			flg_Loop = true;
		}
		if (Town4.flg_Battle_VillageHeadman4)
		{
			EnemyTurn1();
		}
		if (Town4.flg_Battle_Carpenter)
		{
			EnemyTurn2();
		}
		if (Town4.flg_Battle_Youth)
		{
			EnemyTurn3();
		}
		if (Town5.flg_Battle_VillageHeadman5)
		{
			EnemyTurn4();
		}
		// EnemyTurn5 and EnemyTurn7_2 are coroutines because some of their moves wait. A new
		// coroutine is started each frame, but when the click condition is false it ends at once
		// without doing anything.
		if (Town5.flg_Battle_Fisherman)
		{
			StartCoroutine(EnemyTurn5());
		}
		if (Town5.flg_Battle_Boy)
		{
			EnemyTurn6();
		}
		if (Town6.flg_Battle_VillageHeadman6)
		{
			EnemyTurn7();
		}
		if (Town6.flg_Battle_VillageHeadman6_truth)
		{
			StartCoroutine(EnemyTurn7_2());
		}
		if (Town6.flg_Battle_MachoMan)
		{
			EnemyTurn8();
		}
		if (Town6.flg_Battle_MachoWoman)
		{
			EnemyTurn9();
		}
		if (Town6.flg_Battle_Witch)
		{
			EnemyTurn10();
		}
		Swing = UnityEngine.Random.Range(0.8f, 1.2f);
		// Enemy attack grows with the player's level. At Level 10, 1.05^10 ≈ 1.629, so Str 28 with
		// no weapon gives CeilToInt(45.6) = 46. Defense is not scaled and is halved with integer
		// division: Vit 22 gives 11, and Vit 7 gives 3.
		float levelScale = Mathf.Pow(1.05f, PlayerStatus.Level);
		EnemyStatus.MaterialAttack = Mathf.CeilToInt((EnemyStatus.Str + EnemyStatus.MaterialWeapon) * levelScale);
		EnemyStatus.MaterialDefense = (EnemyStatus.Vit + EnemyStatus.MaterialArmor) / 2;
		EnemyStatus.MagicAttack = Mathf.CeilToInt((EnemyStatus.Int + EnemyStatus.MagicWeapon) * levelScale);
		EnemyStatus.MagicDefense = (EnemyStatus.Mdf + EnemyStatus.MagicArmor) / 2;
		// Acts only after Dead has finished. The click loads the town map of the current battle
		// and clears every battle flag of that town.
		if (EnemyStatus.flg_Dead && Input.GetMouseButtonDown(0))
		{
			// The headman's death flag on WorldMap is set here. The other enemies' flags are set
			// in Dead.
			if (Town4.flg_Battle_VillageHeadman4)
			{
				WorldMap.flg_Town4_VillageHeadman4_Dead = true;
				Application.LoadLevel("TownMap4");
				Town4.flg_Battle_VillageHeadman4 = false;
				Town4.flg_Battle_Carpenter = false;
				Town4.flg_Battle_Youth = false;
			}
			else if (Town4.flg_Battle_VillageHeadman4 || Town4.flg_Battle_Carpenter || Town4.flg_Battle_Youth)
			{
				// Reached only for the carpenter or the youth, since the headman case is taken by
				// the branch above.
				Application.LoadLevel("TownMap4");
				Town4.flg_Battle_VillageHeadman4 = false;
				Town4.flg_Battle_Carpenter = false;
				Town4.flg_Battle_Youth = false;
			}
			if (Town5.flg_Battle_VillageHeadman5)
			{
				WorldMap.flg_Town5_VillageHeadman5_Dead = true;
				Application.LoadLevel("TownMap5");
				Town5.flg_Battle_VillageHeadman5 = false;
				Town5.flg_Battle_Fisherman = false;
				Town5.flg_Battle_Boy = false;
			}
			else if (Town5.flg_Battle_VillageHeadman5 || Town5.flg_Battle_Fisherman || Town5.flg_Battle_Boy)
			{
				// Reached only for the fisherman or the boy, since the headman case is taken by
				// the branch above.
				Application.LoadLevel("TownMap5");
				Town5.flg_Battle_VillageHeadman5 = false;
				Town5.flg_Battle_Fisherman = false;
				Town5.flg_Battle_Boy = false;
			}
			if (Town6.flg_Battle_VillageHeadman6 || Town6.flg_Battle_VillageHeadman6_truth)
			{
				WorldMap.flg_Town6_VillageHeadman6_Dead = true;
				Application.LoadLevel("TownMap6");
				Town6.flg_Battle_VillageHeadman6 = false;
				Town6.flg_Battle_VillageHeadman6_truth = false;
				Town6.flg_Battle_MachoMan = false;
				Town6.flg_Battle_MachoWoman = false;
				Town6.flg_Battle_Witch = false;
			}
			else if (Town6.flg_Battle_VillageHeadman6 || Town6.flg_Battle_VillageHeadman6_truth || Town6.flg_Battle_MachoMan || Town6.flg_Battle_MachoWoman || Town6.flg_Battle_Witch)
			{
				// Reached only for the two macho enemies or the witch. The truth flag is already
				// false here because the branch above handles it.
				Application.LoadLevel("TownMap6");
				Town6.flg_Battle_VillageHeadman6 = false;
				Town6.flg_Battle_MachoMan = false;
				Town6.flg_Battle_MachoWoman = false;
				Town6.flg_Battle_Witch = false;
			}
		}
	}

	/// <summary>
	/// Fades every enemy out over 1.5 s and pays the rewards at once. After 1 s it plays the defeat
	/// sound and shows the summary, and after another 0.5 s it clears the turn flags and sets
	/// flg_Dead. Both rewards share one random factor: with swing 0.9, GetYen 1500 gives 1350 and
	/// GetEXP 50 gives 45.
	/// </summary>
	public virtual IEnumerator Dead()
	{
		foreach (GameObject enemy in EnemyStatus.AllEnemy)
		{
			iTween.FadeTo(enemy, iTween.Hash("alpha", 0, "time", 1.5f));
		}
		float swing = UnityEngine.Random.Range(0.8f, 1.2f);
		int getEXP = Mathf.CeilToInt(EnemyStatus.GetEXP * swing);
		int GetMoney = Mathf.CeilToInt(EnemyStatus.GetYen * swing);
		PlayerStatus.EXP += getEXP;
		PlayerStatus.yen += GetMoney;
		yield return new WaitForSeconds(1f);
		Sound_EnemyDead.Play();
		Battle.TalkText.text = EnemyStatus.Name + "を倒した" + getEXP + "の経験値を得た　" + GetMoney + "yenのお金を手に入れた　";
		yield return new WaitForSeconds(0.5f);
		// With these cleared, no further enemy turn can start. flg_Dead then lets Update react to
		// the next click.
		Battle.flg_turn = false;
		Battle.flg_3 = false;
		Battle.flg_turn = false;
		flg_Dead = true;
		// Per-enemy defeat flags for the ordinary enemies. The headmen's flags are set in Update
		// when the player clicks out.
		if (Town4.flg_Battle_Carpenter)
		{
			WorldMap.flg_Town4_Carpenter_Dead = true;
		}
		if (Town4.flg_Battle_Youth)
		{
			WorldMap.flg_Town4_Youth_Dead = true;
		}
		if (Town5.flg_Battle_Fisherman)
		{
			WorldMap.flg_Town5_Fisherman_Dead = true;
		}
		if (Town5.flg_Battle_Boy)
		{
			WorldMap.flg_Town5_Boy_Dead = true;
		}
		if (Town6.flg_Battle_MachoMan)
		{
			WorldMap.flg_Town6_MachoMan_Dead = true;
		}
		if (Town6.flg_Battle_MachoWoman)
		{
			WorldMap.flg_Town6_MachoWoman_Dead = true;
		}
		if (Town6.flg_Battle_Witch)
		{
			WorldMap.flg_Town6_Witch_Dead = true;
		}
	}

	/// <summary>
	/// Applies the pending Damage. It is scaled by Swing and subtracted from PlayerStatus.HP at
	/// once. After 1 s the HP text and the damage message are shown, and after 0.5 s more both
	/// Battle flags are cleared. Example: Damage 20 with Swing 1.13 gives CeilToInt(22.6) = 23. A
	/// Damage of 0 stays 0, which is how the idle moves still pass the turn.
	/// </summary>
	public virtual IEnumerator DmgCalculate()
	{
		// This runs synchronously inside StartCoroutine, so it uses the Swing drawn by the
		// previous Update.
		EnemyStatus.Damage = Mathf.CeilToInt(EnemyStatus.Damage * Swing);
		PlayerStatus.HP -= EnemyStatus.Damage;
		yield return new WaitForSeconds(1f);
		PlayerStatus.HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;
		Battle.TalkText.text += EnemyStatus.Damage + "のダメージ　";
		yield return new WaitForSeconds(0.5f);
		Battle.flg_3 = false;
		Battle.flg_turn = false;
	}

	/// <summary>
	/// Starts every enemy at y 180, lets iTween move it back to its current position over 2 s, and
	/// shakes the camera 0.14 s later. Invoke finds Shake by its name, so renaming Shake silently
	/// stops the shake without a compile error.
	/// </summary>
	public virtual void DmgEffect()
	{
		foreach (GameObject enemy in EnemyStatus.AllEnemy)
		{
			iTween.MoveFrom(enemy, iTween.Hash("y", 180, "time", 2f));
		}
		Invoke("Shake", 0.14f);
	}

	public virtual void Shake()
	{
		// Shakes on x only, by up to 9 units, for 0.5 s.
		iTween.ShakePosition(mainCamera, new Vector2(9f, 0f), 0.5f);
	}

	/// <summary>
	/// Every EnemyTurn method has the same shape: it acts only on a click while Battle.flg_turn is
	/// true and Battle.flg_3 is false. Random.Range(0, 10) returns an integer from 0 to 9, so each
	/// value is a 10% slice, and the branches cover ranges of it. If either side's HP is already
	/// zero, the roll stays -1, no branch matches and flg_3 is not set. Setting flg_3 blocks
	/// another move until DmgCalculate clears it.
	/// </summary>
	public virtual void EnemyTurn1()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rates for this enemy: 40% plain physical attack, 30% magic at ×1.2, 20%
				// depending on HP, and 10% magic at ×1.6.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 3)
			{
				Battle.TalkText.text += "通常攻撃!!　";
				// Every attacking move here and below floors Damage at 1, so an attack never deals
				// 0, however strong the player is.
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (4 <= EnemyTurn && EnemyTurn <= 6)
			{
				Battle.TalkText.text += "杖を振った!!　";
				// The (int) cast truncates toward zero. MagicAttack 30 against MagicDefense 12
				// gives 18 × 1.2 = 21.6, stored as 21. A negative result such as (5 - 10) × 1.2 =
				// -6 falls to the clamp and becomes 1.
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.2f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (7 <= EnemyTurn && EnemyTurn <= 8)
			{
				// A roll of 7 or 8 depends on the enemy's HP. With maxValue 100, HP 50 gets the ×2
				// magic attack, while HP 51 gets the idle move instead.
				if (HP.value <= HP.maxValue / 2f)
				{
					Battle.TalkText.text += "ウィンドボム!!　";
					EnemyStatus.Damage = (EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 2;
					if (EnemyStatus.Damage <= 0)
					{
						EnemyStatus.Damage = 1;
					}
					StartCoroutine(DmgCalculate());
				}
				else
				{
					// Idle move: all enemies jump to y 226 and the attack sound stops.
					// DmgCalculate still runs with Damage 0, so the turn ends through its usual
					// delays.
					Battle.TalkText.text += "箒で空を飛んだ!!　";
					foreach (GameObject enemy in EnemyStatus.AllEnemy)
					{
						Vector3 position = enemy.transform.position;
						position.y = 226f;
						enemy.transform.position = position;
					}
					Sound_Enemy_MaterialAttack.Stop();
					EnemyStatus.Damage = 0;
					StartCoroutine(DmgCalculate());
				}
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "魔術を唱えた!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.6f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	public virtual void EnemyTurn2()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rates: 50% plain attack, 20% physical ×1.2, 20% idle, and 10% physical ×1.4.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 4)
			{
				Battle.TalkText.text += "通常攻撃!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (5 <= EnemyTurn && EnemyTurn <= 6)
			{
				Battle.TalkText.text += "切りつけ!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.2f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (7 <= EnemyTurn && EnemyTurn <= 8)
			{
				Battle.TalkText.text += "双剣をなでた!!　";
				foreach (GameObject enemy in EnemyStatus.AllEnemy)
				{
					Vector3 position = enemy.transform.position;
					position.y = 226f;
					enemy.transform.position = position;
				}
				Sound_Enemy_MaterialAttack.Stop();
				EnemyStatus.Damage = 0;
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "双剣を投げた!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.4f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	public virtual void EnemyTurn3()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rates: 70% plain attack and 30% physical ×1.2.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 6)
			{
				Battle.TalkText.text += "通常攻撃!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (7 <= EnemyTurn && EnemyTurn <= 9)
			{
				Battle.TalkText.text += "体当たり!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.2f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	public virtual void EnemyTurn4()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rates: 40% plain physical attack. The other rolls set magic attack against magic
				// defense at ×1.2 (30%), ×1.6 (20%) and ×2 (10%).
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 3)
			{
				Battle.TalkText.text += "通常攻撃!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (4 <= EnemyTurn && EnemyTurn <= 6)
			{
				Battle.TalkText.text += "ド突き!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.2f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (7 <= EnemyTurn && EnemyTurn <= 8)
			{
				Battle.TalkText.text += "あろーアロー!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.6f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "我が名は村長!!　";
				EnemyStatus.Damage = (EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 2;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	public virtual IEnumerator EnemyTurn5()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rates: 30% plain attack, 30% physical ×1.2, 20% magic ×1.4, 10% heal, and 10%
				// physical ×1.8.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 2)
			{
				Battle.TalkText.text += "通常攻撃!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (3 <= EnemyTurn && EnemyTurn <= 5)
			{
				Battle.TalkText.text += "銛で突く!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.2f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (6 <= EnemyTurn && EnemyTurn <= 7)
			{
				Battle.TalkText.text += "生臭い魚の内蔵を投げてきた!!\t　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.4f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 8)
			{
				// The heal does not go through DmgCalculate, so it clears flg_3 and flg_turn
				// itself after the same 1 s and 0.5 s waits. It restores half the cap and stops at
				// the cap: with maxValue 60, HP 40 rises to 70 and is cut to 60.
				Battle.TalkText.text += "魚を食べ始めた!!　";
				foreach (GameObject enemy in EnemyStatus.AllEnemy)
				{
					Vector3 position = enemy.transform.position;
					position.y = 226f;
					enemy.transform.position = position;
				}
				Sound_Enemy_MaterialAttack.Stop();
				Sound_Drink.Play();
				yield return new WaitForSeconds(1f);
				HP.value = HP.value + HP.maxValue / 2f;
				if (HP.value >= HP.maxValue)
				{
					HP.value = HP.maxValue;
				}
				Battle.TalkText.text += "釣り人のHPが半分回復した!!　";
				yield return new WaitForSeconds(0.5f);
				Battle.flg_3 = false;
				Battle.flg_turn = false;
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "銛を投げた!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.8f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	public virtual void EnemyTurn6()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rates: 40% plain attack, 30% physical ×1.4, and 30% magic ×1.8 spread over the
				// last two branches.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン\t";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 3)
			{
				Battle.TalkText.text += "通常攻撃!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (4 <= EnemyTurn && EnemyTurn <= 6)
			{
				Battle.TalkText.text += "月輪!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.4f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (7 <= EnemyTurn && EnemyTurn <= 8)
			{
				Battle.TalkText.text += "神速の貫き手!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.8f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "ライトニング!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.8f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	public virtual void EnemyTurn7()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rates: 30% plain attack, 20% magic ×1.4, 20% against averaged defense ×1.3, 10%
				// physical ×1.6, 10% physical ×1.8, and 10% based on the player's HP.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 2)
			{
				Battle.TalkText.text += "通常攻撃!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (3 <= EnemyTurn && EnemyTurn <= 4)
			{
				Battle.TalkText.text += "泥を投げてきた!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.4f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (5 <= EnemyTurn && EnemyTurn <= 6)
			{
				Battle.TalkText.text += "米粒を投げてきた!!　";
				// The mixed move averages the player's two defenses with integer division.
				// MaterialDefense 20 and MagicDefense 15 give 17, so MagicAttack 60 deals 43 × 1.3
				// = 55.9, stored as 55.
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - (PlayerStatus.MaterialDefense + PlayerStatus.MagicDefense) / 2) * 1.3f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 7)
			{
				Battle.TalkText.text += "お米をを育てろ!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.6f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 8)
			{
				Battle.TalkText.text += "お米を食べろ!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.8f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "お米を返せ!!　";
				// Ignores both sides' stats and the integer division comes first. Player HP 95
				// gives 9 × 9 = 81, and HP 5 gives 0, which the clamp raises to 1. DmgCalculate
				// still applies Swing, so 81 at 1.2 becomes 98, more than the 95 the player had.
				EnemyStatus.Damage = PlayerStatus.HP / 10 * 9;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	public virtual IEnumerator EnemyTurn7_2()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rolls 0 to 8 match EnemyTurn7's rates and multipliers. The roll of 9 either
				// deals the HP-based attack or, once only, transforms.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 2)
			{
				Battle.TalkText.text += "ぷりぷり攻撃!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (3 <= EnemyTurn && EnemyTurn <= 4)
			{
				Battle.TalkText.text += "キッスを投げてきた!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.4f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (5 <= EnemyTurn && EnemyTurn <= 6)
			{
				Battle.TalkText.text += "抱きつきラリアット!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - (PlayerStatus.MaterialDefense + PlayerStatus.MagicDefense) / 2) * 1.3f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 7)
			{
				Battle.TalkText.text += "愛の抱擁(首絞め)!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.6f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 8)
			{
				Battle.TalkText.text += "胸毛ファイア!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.8f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 9)
			{
				// The transformation needs HP below half and flg_once still false. After it has
				// happened, every roll of 9 is the HP-based attack.
				if (HP.value >= HP.maxValue / 2f || flg_once)
				{
					Battle.TalkText.text += "必殺ミートボール!!　";
					EnemyStatus.Damage = PlayerStatus.HP / 10 * 9;
					if (EnemyStatus.Damage <= 0)
					{
						EnemyStatus.Damage = 1;
					}
					StartCoroutine(DmgCalculate());
				}
				else
				{
					flg_once = true;
					Battle.TalkText.text += "うおぉぉぉぉ変身!!変態化!!　";
					foreach (GameObject enemy in EnemyStatus.AllEnemy)
					{
						Vector3 position = enemy.transform.position;
						position.y = 226f;
						enemy.transform.position = position;
					}
					Sound_Enemy_MaterialAttack.Stop();
					yield return new WaitForSeconds(1f);
					// Crossfade over 3 s: the current sprite fades to alpha 0 while truth2 is
					// switched on and faded in from alpha 0.
					iTween.FadeTo(VillageHeadman6_truth, iTween.Hash("alpha", 0, "time", 3f));
					VillageHeadman6_truth2.SetActive(true);
					iTween.FadeFrom(VillageHeadman6_truth2, iTween.Hash("alpha", 0, "time", 3f));
					// The cap is raised first, then HP is healed by half of the new cap. maxValue
					// 3500 becomes 4000, and HP 1500 rises to 1500 + 2000 = 3500. The +5 stats
					// reach MaterialAttack and MagicAttack on the next Update.
					HP.maxValue += 500f;
					EnemyStatus.Str += 5;
					EnemyStatus.Vit += 5;
					EnemyStatus.Int += 5;
					EnemyStatus.Mdf += 5;
					HP.value = HP.value + HP.maxValue / 2f;
					if (HP.value >= HP.maxValue)
					{
						HP.value = HP.maxValue;
					}
					Battle.TalkText.text += "真の村長(変態)のHPが半分回復しステータスが上がった!!　";
					yield return new WaitForSeconds(0.5f);
					// There is no DmgCalculate call on this path, so the turn is handed back here
					// after the waits.
					Battle.flg_3 = false;
					Battle.flg_turn = false;
				}
			}
		}
	}

	public virtual void EnemyTurn8()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// All moves are physical: 40% plain attack, 20% ×1.4, 20% ×1.6, 10% ×1.8, and 10%
				// ×2.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 3)
			{
				Battle.TalkText.text += "筋トレわっしょい!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (4 <= EnemyTurn && EnemyTurn <= 5)
			{
				Battle.TalkText.text += "腹筋っ腹筋っ!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.4f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (6 <= EnemyTurn && EnemyTurn <= 7)
			{
				Battle.TalkText.text += "スクワット20回!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.6f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 8)
			{
				Battle.TalkText.text += "マッスルゥー!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.8f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "筋肉!!筋肉!!　";
				EnemyStatus.Damage = (EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 2;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	public virtual void EnemyTurn9()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Same rates and multipliers as EnemyTurn8. Only the text of the 6–7 move differs,
				// and the damage comes from this enemy's own stats.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 3)
			{
				Battle.TalkText.text += "筋トレわっしょい!!　";
				EnemyStatus.Damage = EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (4 <= EnemyTurn && EnemyTurn <= 5)
			{
				Battle.TalkText.text += "腹筋っ腹筋っ!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.4f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (6 <= EnemyTurn && EnemyTurn <= 7)
			{
				Battle.TalkText.text += "スクワット30回!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.6f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 8)
			{
				Battle.TalkText.text += "マッスルゥー!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 1.8f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "筋肉!!筋肉!!　";
				EnemyStatus.Damage = (EnemyStatus.MaterialAttack - PlayerStatus.MaterialDefense) * 2;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}

	/// <summary>
	/// This is the turn for the witch. Her moves are magic; the roll of 8 sets magic attack against
	/// magic defense, at ×2.
	/// </summary>
	public virtual void EnemyTurn10()
	{
		int EnemyTurn = -1;
		if (!Battle.flg_3 && Battle.flg_turn && Input.GetMouseButtonDown(0))
		{
			if (PlayerStatus.HP > 0 && HP.value > 0f)
			{
				// Rates: 30% plain magic, 30% magic ×1.6, 20% against averaged defense ×1.6, 10%
				// for the roll of 8, and 10% HP-based.
				EnemyTurn = UnityEngine.Random.Range(0, 10);
				Battle.TalkText.text = "敵のターン　";
				DmgEffect();
				Sound_Enemy_MaterialAttack.Play();
				Battle.flg_3 = true;
			}
			if (0 <= EnemyTurn && EnemyTurn <= 2)
			{
				Battle.TalkText.text += "魔法攻撃!!　";
				EnemyStatus.Damage = EnemyStatus.MagicAttack - PlayerStatus.MagicDefense;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (3 <= EnemyTurn && EnemyTurn <= 5)
			{
				Battle.TalkText.text += "ブラスト!!　";
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 1.6f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (6 <= EnemyTurn && EnemyTurn <= 7)
			{
				Battle.TalkText.text += "イマジンショット!!　";
				// MaterialDefense 20 and MagicDefense 15 average to 17, so MagicAttack 63 deals 46
				// × 1.6 = 73.6, stored as 73.
				EnemyStatus.Damage = (int)((EnemyStatus.MagicAttack - (PlayerStatus.MaterialDefense + PlayerStatus.MagicDefense) / 2) * 1.6f);
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 8)
			{
				Battle.TalkText.text += "空間切断!!　";
				// Example: MagicAttack 20 against MagicDefense 30 gives -20, which is clamped to 1.
				EnemyStatus.Damage = (EnemyStatus.MagicAttack - PlayerStatus.MagicDefense) * 2;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
			if (EnemyTurn == 9)
			{
				Battle.TalkText.text += "精神掌握!!　";
				// Depends only on the player's current HP, so defense has no effect: HP 40 gives 4
				// × 9 = 36 before Swing.
				EnemyStatus.Damage = PlayerStatus.HP / 10 * 9;
				if (EnemyStatus.Damage <= 0)
				{
					EnemyStatus.Damage = 1;
				}
				StartCoroutine(DmgCalculate());
			}
		}
	}
}
