/*
 * Runs one enemy in a turn-based battle. Each frame it rolls a 0.8–1.2 multiplier, recomputes the
 * static attack and defense values, and starts an EnemyTurn coroutine that acts only on a mouse
 * click while Battle.flg_turn is true and Battle.flg_3 is false. An enemy turn picks one of three
 * attacks from a 0–9 roll, subtracts the damage from PlayerStatus.HP and writes it to the shared
 * Battle.TalkText. Once the HP slider reaches 0, Dead runs once to fade the sprite, grant
 * experience and money, and finally raise the static flg_Dead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class EnemyStatus2 : MonoBehaviour {

	/// <summary>
	/// Found in Start; Dead fades it out and each enemy turn moves it in from (440, 180) over 3
	/// seconds.
	/// </summary>
	private GameObject Goblin;

    /// <summary>
    /// Public and static, so any script can read or lower the enemy's HP; Start binds it to the
    /// scene slider and fills it to 20.
    /// </summary>
    [System.NonSerialized]
    public static Slider HP;
    [System.NonSerialized]
	public static Slider MP;

    [System.NonSerialized]
    public static int Str = 30;
    [System.NonSerialized]
    public static int Vit = 22;
    [System.NonSerialized]
    public static int Int = 14;
    [System.NonSerialized]
    public static int Mdf = 1;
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
    /// Keeps Update from starting Dead more than once after HP reaches 0.
    /// </summary>
    bool flg_Loop;
    [System.NonSerialized]
    public static bool flg_Dead;

    AudioSource Sound_Enemy_MaterialAttack;
    AudioSource Sound_EnemyDead;

    /// <summary>
    /// Set to 0 when an attack finishes, then dropped back to -1 by the reset block at the end of
    /// EnemyTurn, so the turn flags are cleared once per attack.
    /// </summary>
    int i = -1;

	// Use this for initialization
	public void Start () {


        Goblin = GameObject.Find("Sprite/Enemy/Goblin");

        HP = GameObject.Find("Enemy/HP").GetComponent<Slider>();

        Sound_Enemy_MaterialAttack = GameObject.Find("Sound/Sound_Enemy_MaterialAttack").GetComponent<AudioSource>();
        Sound_EnemyDead = GameObject.Find("Sound/Sound_EnemyDead").GetComponent<AudioSource>();

        HP.maxValue = 20;
        HP.value = HP.maxValue;

        flg_Dead = false;
	}
	
	// Update is called once per frame
	public void Update () {

        //ダメージベース計算時の乱数の生成
        float Swing = Random.Range(0.8f, 1.2f);

        // Without flg_Loop a new Dead coroutine would start every frame while HP stays at or below
        // 0, adding the rewards again each time.
        if (HP.value <= 0 && flg_Loop == false)
        {
            StartCoroutine(this.Dead());

            flg_Loop = true;
        }

        // A new coroutine starts every frame; without a qualifying click it runs straight through
        // and changes nothing.
        StartCoroutine(this.EnemyTurn());

        // These lines run after this frame's EnemyTurn has started, so an attack resolved now uses
        // the previous frame's values, which are still 0 on the first frame. Example: Str 30, no
        // weapon and Swing 0.9 give (int)27.0 = 27.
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
        // Because Swing lies in 0.8–1.2, truncation gives about 8 to 12 experience and 4 to 6 yen.
        int GetEXP = (int)(10 * Swing);
        int GetMoney = (int)(5 * Swing);

        PlayerStatus.EXP += GetEXP;
        PlayerStatus.yen += GetMoney;

        // The rewards are added at once, while the death sound and message follow one second
        // later.
        yield return new WaitForSeconds(1);
        Sound_EnemyDead.Play();

        Battle.TalkText.text = "赤騎士は倒れた" + "\t\t" +
                               GetEXP + "の経験値を得た" + "\t\t" +
                               GetMoney + "yenのお金を手に入れた" + "\t\t";

        // Clearing the turn flag keeps EnemyTurn from acting on later clicks.
        Battle.flg_turn = false;

        yield return new WaitForSeconds(0.5f);

        // Raised only after the full 1.5 seconds of waiting, so any code polling it finds the
        // defeat message already shown.
        flg_Dead = true;
    }

    public IEnumerator EnemyTurn()
    {
        // Stays -1 unless the inner check passes, so when either side is at 0 HP no attack branch
        // matches.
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

                // While flg_3 is true, the outer condition fails, so clicks during the one-second
                // wait start nothing until the reset block clears it.
                Battle.flg_3 = true;
            }

            if (EnemyTurn >= 1 && EnemyTurn <= 6)
            {
                Battle.TalkText.text += "通常攻撃!!" + "\t\t";

                // Example: MaterialAttack 30 against a player defense of 10 deals 20.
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

            // Rolls 7 and 8 are a tackle; a 9 is left to the staff attack below.
            if (EnemyTurn >= 7 && EnemyTurn <= 8)
            {
                Battle.TalkText.text += "体当たり!!" + "\t\t";

                // With the same numbers, (30 - 10) * 1.5 = 30. A difference of -3 gives -4.5,
                // which truncates to -4 and is then raised to 1.
                Damage = (int)((MaterialAttack - PlayerStatus.MaterialDefense) * 1.5f);

                if (Damage <= 0) Damage = 1;

                PlayerStatus.HP = PlayerStatus.HP - Damage;

                yield return new WaitForSeconds(1);

                PlayerStatus.HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;

                Battle.TalkText.text += Damage + "のダメージ" + "\t\t";

                i = 0;
            }

            // Uses the magic stats: MagicAttack 14 against a player magic defense of 4 deals
            // (int)(10 * 1.7) = 17.
            if (EnemyTurn == 0 || EnemyTurn == 9)
            {
                Battle.TalkText.text += "杖を振る" + "\t\t";

                Damage = (int)((MagicAttack - PlayerStatus.MagicDefense) * 1.7f);

                if (Damage <= 0) Damage = 1;

                PlayerStatus.HP = PlayerStatus.HP - Damage;

                yield return new WaitForSeconds(1);

                PlayerStatus.HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;

                Battle.TalkText.text += Damage + "のダメージ" + "\t\t";

                i = 0;
            }
        }


        // Reached right after an attack's one-second wait in the same coroutine, so both flags
        // clear once the damage text is shown. Decrementing i back to -1 keeps later coroutines
        // from clearing them again.
        if (i == 0)
        {
            Battle.flg_3 = false;

            Battle.flg_turn = false;

            i--;
        }
    }
}
