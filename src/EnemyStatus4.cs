/*
 * Runs one enemy in a turn-based battle whose moves lean on magic. Each frame it rolls a 0.8–1.2
 * multiplier, refreshes the static attack and defense values and starts an EnemyTurn coroutine
 * that acts on a click during the player's turn. A 0–9 roll picks a weak physical hit, a magic hit
 * scaled by 1.5, a move that deals 0 damage, or a magic hit scaled by 2.3. The enemy has 25 HP;
 * once the slider reaches 0, Dead fades the sprite, grants experience and money, and sets flg_Dead
 * last.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class EnemyStatus4 : MonoBehaviour {

	/// <summary>
	/// The sprite faded out by Dead and moved in from (440, 180) at the start of each enemy turn.
	/// </summary>
	private GameObject Goblin;

    [System.NonSerialized]
    public static Slider HP;
    [System.NonSerialized]
	public static Slider MP;

    /// <summary>
    /// With Str 1 and no weapon, MaterialAttack is (int)(0.8 to 1.2), so 0 or 1.
    /// </summary>
    [System.NonSerialized]
    public static int Str = 1;
    [System.NonSerialized]
    public static int Vit = 20;
    [System.NonSerialized]
    public static int Int = 5;
    [System.NonSerialized]
    public static int Mdf = 20;
    [System.NonSerialized]
    public static int Luk = 1;

    [System.NonSerialized]
    public static int MaterialWeapon;
    [System.NonSerialized]
    public static int MaterialArmor;
    [System.NonSerialized]
    public static int MagicWeapon;
    [System.NonSerialized]
    public static int MagicArmor;

    [System.NonSerialized]
    public static int Damage;

    [System.NonSerialized]
    public static int MaterialAttack;
    [System.NonSerialized]
    public static int MaterialDefense;
    [System.NonSerialized]
    public static int MagicAttack;
    [System.NonSerialized]
    public static int MagicDefense;
    [System.NonSerialized]
    public static int AvoidRate;
    [System.NonSerialized]
    public static int Critical;

    /// <summary>
    /// Stops Update from starting Dead again on every later frame.
    /// </summary>
    bool flg_Loop;
    [System.NonSerialized]
    public static bool flg_Dead;

    AudioSource Sound_Enemy_MaterialAttack;
    AudioSource Sound_EnemyDead;

    /// <summary>
    /// Set to 0 after an attack and returned to -1 by the reset block, so the turn flags clear once
    /// per attack.
    /// </summary>
    int i = -1;

	// Use this for initialization
	public void Start () {


        Goblin = GameObject.Find("Sprite/Enemy/Goblin");

        HP = GameObject.Find("Enemy/HP").GetComponent<Slider>();

        Sound_Enemy_MaterialAttack = GameObject.Find("Sound/Sound_Enemy_MaterialAttack").GetComponent<AudioSource>();
        Sound_EnemyDead = GameObject.Find("Sound/Sound_EnemyDead").GetComponent<AudioSource>();

        HP.maxValue = 25;
        HP.value = HP.maxValue;

        flg_Dead = false;
	}
	
	// Update is called once per frame
	public void Update () {

        //ダメージベース計算時の乱数の生成
        float Swing = Random.Range(0.8f, 1.2f);

        // Without flg_Loop, Dead and its rewards would repeat each frame while HP stays at 0.
        if (HP.value <= 0 && flg_Loop == false)
        {
            StartCoroutine(this.Dead());

            flg_Loop = true;
        }

        // A coroutine is started each frame; without a click during the enemy's turn it exits at
        // once.
        StartCoroutine(this.EnemyTurn());

        // EnemyTurn has already started this frame, so attacks use the previous frame's values.
        // Example: Int 5 and Swing 1.0 give MagicAttack 5.
        MaterialAttack = (int)((Str + MaterialWeapon) * Swing);
        MaterialDefense = Vit + MaterialArmor;
        MagicAttack = (int)((Int + MagicWeapon) * Swing);
        MagicDefense = Mdf + MagicArmor;
	}

    public IEnumerator Dead()
    {
        //赤騎士のフェードアウト
        iTween.FadeTo(Goblin, iTween.Hash("alpha", 0, "time", 1.5f));


        //経験値、お金の増加量
        float Swing = Random.Range(0.8f, 1.2f);
        // Swing of 0.8–1.2 yields roughly 8 to 12 experience and 4 to 6 yen after truncation.
        int GetEXP = (int)(10 * Swing);
        int GetMoney = (int)(5 * Swing);

        PlayerStatus.EXP += GetEXP;
        PlayerStatus.yen += GetMoney;

        yield return new WaitForSeconds(1);
        Sound_EnemyDead.Play();

        Battle.TalkText.text = "赤騎士は倒れた" + "\t\t" +
                               GetEXP + "の経験値を得た" + "\t\t" +
                               GetMoney + "yenのお金を手に入れた" + "\t\t";

        // Ends the turn so that later clicks skip the attack code.
        Battle.flg_turn = false;

        yield return new WaitForSeconds(0.5f);

        // Raised only after both waits, 1.5 seconds in total.
        flg_Dead = true;
    }

    public IEnumerator EnemyTurn()
    {
        // Remains -1 if either side has no HP, so none of the branches runs.
        int EnemyTurn = -1;

        if (Battle.flg_3 == false && Battle.flg_turn == true && Input.GetMouseButtonDown(0))
        {

            //アニメーションの2度読みを防ぐ記述
            if (PlayerStatus.HP > 0 && HP.value > 0)
            {
                //攻撃方法の乱数の生成
                EnemyTurn = Random.Range(0, 10);

                Battle.TalkText.text = "敵のターン" + "\t\t";
                iTween.MoveFrom(Goblin, new Vector2(440, 180), 3);
                Sound_Enemy_MaterialAttack.Play();

                // Locks out new turns until the reset block clears it after the attack's
                // one-second wait.
                Battle.flg_3 = true;
            }

            // Because MaterialAttack is at most 1, this branch deals 1 damage whenever the
            // player's defense is at least 1, through the minimum below.
            if (EnemyTurn >= 0 && EnemyTurn <= 3)
            {
                Battle.TalkText.text += "通常攻撃!!" + "\t\t";

                Damage = MaterialAttack - PlayerStatus.MaterialDefense;

                //敵の攻撃力が味方の防御力を下回ったとき0ダメージが発生する
                //それを防ぐための最低ダメージ保証
                if (Damage <= 0) Damage = 1;


                PlayerStatus.HP = PlayerStatus.HP - Damage;

                yield return new WaitForSeconds(1);

                PlayerStatus.HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;

                Battle.TalkText.text += Damage + "のダメージ" + "\t\t";

                i = 0;
            }

            if (EnemyTurn >= 4 && EnemyTurn <= 6)
            {
                Battle.TalkText.text += "杖を振った!" + "\t\t";

                // Example: MagicAttack 5 against a player magic defense of 2 gives 3 * 1.5 = 4.5,
                // which truncates to 4.
                Damage = (int)((MagicAttack - PlayerStatus.MagicDefense) * 1.5f);

                if (Damage <= 0) Damage = 1;

                PlayerStatus.HP = PlayerStatus.HP - Damage;

                yield return new WaitForSeconds(1);

                PlayerStatus.HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;

                Battle.TalkText.text += Damage + "のダメージ" + "\t\t";

                i = 0;
            }

            if (EnemyTurn >= 7 && EnemyTurn <= 8)
            {
                Battle.TalkText.text += "箒で空を飛んだ!" + "\t\t";

                // Multiplying by 0 always gives 0, and the floor keeps it at 0 rather than 1, so
                // this move only ends the turn.
                Damage = (MagicAttack - PlayerStatus.MagicDefense) * 0;

                if (Damage <= 0) Damage = 0;

                PlayerStatus.HP = PlayerStatus.HP - Damage;

                yield return new WaitForSeconds(1);

                PlayerStatus.HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;

                Battle.TalkText.text += Damage + "のダメージ" + "\t\t";

                i = 0;
            }

            if (EnemyTurn == 9)
            {
                Battle.TalkText.text += "魔術を唱えた!" + "\t\t";

                // With the same numbers, 3 * 2.3 truncates to 6.
                Damage = (int)((MagicAttack - PlayerStatus.MagicDefense) * 2.3f);

                if (Damage <= 0) Damage = 1;

                PlayerStatus.HP = PlayerStatus.HP - Damage;

                yield return new WaitForSeconds(1);

                PlayerStatus.HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;

                Battle.TalkText.text += Damage + "のダメージ" + "\t\t";

                i = 0;
            }
        }


        // Reached straight after an attack in the same coroutine. Decrementing i stops later
        // coroutines from clearing the flags again.
        if (i == 0)
        {
            Battle.flg_3 = false;

            Battle.flg_turn = false;

            i--;
        }
    }
}
