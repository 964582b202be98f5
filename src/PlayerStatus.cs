/*
 * Holds the player's stats as static fields that other code reads and writes, and runs the
 * player's side of a turn-based battle: attack skills, item use, level-ups and defeat. Start fills
 * the experience table and caches UI labels, animators and audio sources by scene path. Every
 * frame, Update recomputes the derived attack and defense values and the critical roll, starts the
 * DeadEnd and LevelUp coroutines and calls MSift. Each On handler starts a coroutine that plays
 * the action, works out Damage from the player's and EnemyStatus's values, spends MP or an item,
 * and ends by setting Battle.flg_4 and Battle.flg_turn. Actions refused for lack of MP or items
 * skip Battle.flg_turn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlayerStatus : MonoBehaviour
{
    [NonSerialized]
    public static int yen;

    /// <summary>
    /// EXP is only read in this class, by LevelUp, which compares it with EXPTable and never lowers
    /// it.
    /// </summary>
    [NonSerialized]
    public static int EXP;

    /// <summary>
    /// EXPTable has 41 entries. LevelUp indexes it by Level, from 1 up to 40, and index 0 only
    /// seeds the series.
    /// </summary>
    [NonSerialized]
    public static int[] EXPTable = new int[41];

    /// <summary>
    /// Level starts at 1, so the first threshold LevelUp checks is EXPTable[1], which is 7.
    /// </summary>
    [NonSerialized]
    public static int Level = 1;

    /// <summary>
    /// DeadEnd treats HP at 0 or below as defeat. The healing paths here cap HP at MaxHP.
    /// </summary>
    [NonSerialized]
    public static int HP = 20;

    [NonSerialized]
    public static int MP = 10;

    [NonSerialized]
    public static int MaxHP = 20;

    [NonSerialized]
    public static int MaxMP = 10;

    /// <summary>
    /// The base stats are floats, so the sift items can halve them without rounding. Update scales
    /// Str and Int by level and halves the Vit and Mdf sums to get the integer values used in
    /// combat.
    /// </summary>
    [NonSerialized]
    public static float Str = 3f;

    [NonSerialized]
    public static float Vit = 3f;

    [NonSerialized]
    public static float Int = 3f;

    [NonSerialized]
    public static float Mdf = 3f;

    [NonSerialized]
    public static float Luk = 1f;

    /// <summary>
    /// Both labels use the "HP : current / max" format that later updates repeat.
    /// </summary>
    [NonSerialized]
    public static Text HP_Text;

    [NonSerialized]
    public static Text MP_Text;

    /// <summary>
    /// Equipment bonuses that Update adds to the matching base stat. Nothing in this class changes
    /// them.
    /// </summary>
    [NonSerialized]
    public static int MaterialWeapon;

    [NonSerialized]
    public static int MaterialArmor;

    [NonSerialized]
    public static int MaterialArmor2;

    [NonSerialized]
    public static int MaterialArmor3;

    [NonSerialized]
    public static int MagicWeapon;

    [NonSerialized]
    public static int MagicArmor;

    [NonSerialized]
    public static int MagicArmor2;

    [NonSerialized]
    public static int MagicArmor3;

    /// <summary>
    /// Damage is shared scratch space. Each skill writes its raw amount here, DmgCalculate adjusts
    /// it in place and takes it from the enemy's HP, and Update clears it once the enemy's HP is 0
    /// or below.
    /// </summary>
    [NonSerialized]
    public static int Damage;

    /// <summary>
    /// These derived combat values are recomputed every frame in Update, so a change to a base stat
    /// or to equipment takes effect on the next frame.
    /// </summary>
    [NonSerialized]
    public static int MaterialAttack;

    [NonSerialized]
    public static int MaterialDefense;

    [NonSerialized]
    public static int MagicAttack;

    [NonSerialized]
    public static int MagicDefense;

    /// <summary>
    /// Critical is a roll from 0 up to but not including 10, plus a small luck bonus. DmgCalculate
    /// and Absorption count 9.5 or more as a critical hit.
    /// </summary>
    [NonSerialized]
    public static float Critical;

    /// <summary>
    /// RingEffect is added to Luk only for the critical roll.
    /// </summary>
    [NonSerialized]
    public static float RingEffect;

    [NonSerialized]
    public static Text TalkText;

    private Text StatusImageText;

    /// <summary>
    /// Each item label shows the count and the effect. The item's coroutine rewrites its own label
    /// after lowering the count.
    /// </summary>
    [NonSerialized]
    public static Text HerbText;

    [NonSerialized]
    public static Text DistilledWaterText;

    [NonSerialized]
    public static Text LifePotionText;

    [NonSerialized]
    public static Text ManaPotionText;

    [NonSerialized]
    public static Text MaterialSiftText;

    [NonSerialized]
    public static Text MagicSiftText;

    [NonSerialized]
    public static Text ElixirText;

    [NonSerialized]
    public static Text NektarText;

    /// <summary>
    /// j guards StatusInitialize. The table is filled while j is 0 or more, and each pass lowers j
    /// by one. From its default of 0, the table is filled once and later calls do nothing unless j
    /// is raised again.
    /// </summary>
    [NonSerialized]
    public static int j;

    /// <summary>
    /// Each animator has a bool parameter with the same name as the skill. The skill sets it true
    /// and enables the SpriteRenderer only while its animation plays.
    /// </summary>
    private Animator Action_NormalAttack;

    private Animator Action_WaterCutter;

    private Animator Action_PetitThunder;

    private Animator Action_ContinuousSlash;

    private Animator Action_Break;

    private Animator Action_Absorption;

    private Animator Action_Damocles;

    private Animator Action_Damocles2;

    /// <summary>
    /// Sound_Absorption and Sound_Absorption2 play together. Sound_Damocles2 starts 0.8 seconds
    /// after Sound_Damocles.
    /// </summary>
    private AudioSource Sound_NormalAttack;

    private AudioSource Sound_WaterCutter;

    private AudioSource Sound_PetitThunder;

    private AudioSource Sound_ContinousSlash;

    private AudioSource Sound_Break;

    private AudioSource Sound_Absorption;

    private AudioSource Sound_Absorption2;

    private AudioSource Sound_Damocles;

    private AudioSource Sound_Damocles2;

    private AudioSource Sound_LevelUp;

    private AudioSource Sound_BGM;

    private AudioSource Sound_Drink;

    /// <summary>
    /// These flags record which sift item is active. MSift reverses the stat change and clears the
    /// flag when the battle ends by escape or by enemy death.
    /// </summary>
    [NonSerialized]
    public static bool flg_MaterialSift;

    [NonSerialized]
    public static bool flg_MagicSift;

    /// <summary>
    /// These hold the amounts the active sift item moved, so MSift can move exactly the same
    /// amounts back.
    /// </summary>
    [NonSerialized]
    public static float SiftAttack;

    [NonSerialized]
    public static float SiftDefense;

    /// <summary>
    /// Swing is a damage multiplier between 0.8 and 1.2. Update rolls it again every frame, and
    /// DmgCalculate and Absorption read it.
    /// </summary>
    private float Swing;

    private GameObject e;

    public virtual void Start()
    {
        // The experience table is filled before anything else, so LevelUp has thresholds from the
        // first Update.
        StatusInitialize();
        HP_Text = GameObject.Find("PlayerStatus/HP").GetComponent<Text>();
        MP_Text = GameObject.Find("PlayerStatus/MP").GetComponent<Text>();
        // GameObject.Find does not return inactive objects, so the tool window is switched on only
        // long enough to find its item labels and then switched off again.
        Battle.ToolWindow.gameObject.SetActive(true);
        HerbText = GameObject.Find("ToolWindow/ToolImage/Herb/Text (1)").GetComponent<Text>();
        DistilledWaterText = GameObject.Find("ToolWindow/ToolImage/DistilledWater/Text (1)").GetComponent<Text>();
        LifePotionText = GameObject.Find("ToolWindow/ToolImage/LifePotion/Text (1)").GetComponent<Text>();
        ManaPotionText = GameObject.Find("ToolWindow/ToolImage/ManaPotion/Text (1)").GetComponent<Text>();
        MaterialSiftText = GameObject.Find("ToolWindow/ToolImage/MaterialSift/Text (1)").GetComponent<Text>();
        MagicSiftText = GameObject.Find("ToolWindow/ToolImage/MagicSift/Text (1)").GetComponent<Text>();
        ElixirText = GameObject.Find("ToolWindow/ToolImage/Elixir/Text (1)").GetComponent<Text>();
        NektarText = GameObject.Find("ToolWindow/ToolImage/Nektar/Text (1)").GetComponent<Text>();
        Battle.ToolWindow.gameObject.SetActive(false);
        HP_Text.text = "HP : " + HP + " / " + MaxHP;
        MP_Text.text = "MP : " + MP + " / " + MaxMP;
        // These paths must match the scene hierarchy exactly. If an object is missing,
        // GameObject.Find returns null and the GetComponent call that follows throws.
        Action_NormalAttack = GameObject.Find("Action/Action_NormalAttack").GetComponent<Animator>();
        Action_WaterCutter = GameObject.Find("Action/Action_WaterCutter").GetComponent<Animator>();
        Action_PetitThunder = GameObject.Find("Action/Action_PetitThunder").GetComponent<Animator>();
        Action_ContinuousSlash = GameObject.Find("Action/Action_ContinuousSlash").GetComponent<Animator>();
        Action_Break = GameObject.Find("Action/Action_Break").GetComponent<Animator>();
        Action_Absorption = GameObject.Find("Action/Action_Absorption").GetComponent<Animator>();
        Action_Damocles = GameObject.Find("Action/Action_Damocles").GetComponent<Animator>();
        Action_Damocles2 = GameObject.Find("Action/Action_Damocles2").GetComponent<Animator>();
        Sound_NormalAttack = GameObject.Find("Sound/Sound_NormalAttack").GetComponent<AudioSource>();
        Sound_WaterCutter = GameObject.Find("Sound/Sound_WaterCutter").GetComponent<AudioSource>();
        Sound_PetitThunder = GameObject.Find("Sound/Sound_PetitThunder").GetComponent<AudioSource>();
        Sound_ContinousSlash = GameObject.Find("Sound/Sound_ContinousSlash").GetComponent<AudioSource>();
        Sound_Break = GameObject.Find("Sound/Sound_Break").GetComponent<AudioSource>();
        Sound_Absorption = GameObject.Find("Sound/Sound_Absorption").GetComponent<AudioSource>();
        Sound_Absorption2 = GameObject.Find("Sound/Sound_Absorption2").GetComponent<AudioSource>();
        Sound_Damocles = GameObject.Find("Sound/Sound_Damocles").GetComponent<AudioSource>();
        Sound_Damocles2 = GameObject.Find("Sound/Sound_Damocles2").GetComponent<AudioSource>();
        Sound_LevelUp = GameObject.Find("Sound/Sound_LevelUp").GetComponent<AudioSource>();
        Sound_BGM = GameObject.Find("Sound/Sound_BGM").GetComponent<AudioSource>();
        Sound_Drink = GameObject.Find("Sound/Sound_Drink").GetComponent<AudioSource>();
    }

    /// <summary>
    /// Sets EXPTable[0] to 3 and makes each later entry the previous one plus 3*i + 1. That gives
    /// 3, 7, 14, 24, and so on, up to 2503 at index 40.
    /// </summary>
    public static void StatusInitialize()
    {
        while (j >= 0)
        {
            EXPTable[0] = 3;
            for (int i = 1; i < EXPTable.Length; i++)
            {
                EXPTable[i] = EXPTable[i - 1] + 3 * i + 1;
            }
            j--;
        }
    }

    public virtual void Update()
    {
        // Once the enemy's HP is 0 or below, Damage is cleared on every frame.
        if (EnemyStatus.HP.value <= 0f)
        {
            Damage = 0;
        }
        // Swing and the critical roll are rolled again each frame, so a skill's damage step uses
        // the values from the most recent Update.
        Swing = UnityEngine.Random.Range(0.8f, 1.2f);
        float value = UnityEngine.Random.Range(0f, 10f);
        // Both coroutines start every frame, and each returns at once unless its condition holds.
        // LevelUp raises Level before its first wait, so the instance started on the next frame
        // checks the next threshold.
        StartCoroutine(DeadEnd());
        StartCoroutine(LevelUp());
        MSift();
        // At Level 10 the scale is 1.05^10, about 1.63, so Str 20 with a weapon bonus of 5 gives
        // (int)(25 * 1.63) = 40 attack. At Level 1, Str 3 gives (int)3.15 = 3.
        float levelScale = Mathf.Pow(1.05f, Level);
        MaterialAttack = (int)((Str + MaterialWeapon) * levelScale);
        // The cast applies to the summed stats before the integer division by 2, so Vit 3 with no
        // armor gives 3 / 2 = 1. MagicDefense is computed the same way.
        MaterialDefense = (int)(Vit + MaterialArmor + MaterialArmor2 + MaterialArmor3) / 2;
        MagicAttack = (int)((Int + MagicWeapon) * levelScale);
        MagicDefense = (int)(Mdf + MagicArmor + MagicArmor2 + MagicArmor3) / 2;
        // Because value is below 10, the 9.5 threshold is reached about 5 percent of the time. Luk
        // 1 with no ring adds only 0.001 to that chance.
        Critical = value + (Luk + RingEffect) / 1000f;
    }

    /// <summary>
    /// Only acts when HP is 0 or below. It then shows HP as 0, clears Battle.flg_1, flg_2 and
    /// flg_3, waits 2 seconds, stops the BGM and shows the defeat text. A new instance starts every
    /// frame, so after the first 2 seconds one instance resumes on each frame and checks for a left
    /// click on that frame. A click restores HP and MP, clears the listed Town battle flags and
    /// loads the WorldMap scene.
    /// </summary>
    public virtual System.Collections.IEnumerator DeadEnd()
    {
        if (HP <= 0)
        {
            HP_Text.text = "HP : 0" + " / " + MaxHP;
            Battle.flg_1 = false;
            Battle.flg_2 = false;
            Battle.flg_3 = false;
            yield return new WaitForSeconds(2f);
            Sound_BGM.Stop();
            Battle.TalkText.text = "ティーダは力尽きた\n村から叩き出された  ";
            if (Input.GetMouseButtonDown(0))
            {
                HP = MaxHP;
                MP = MaxMP;
                Town4.flg_Battle_VillageHeadman4 = false;
                Town4.flg_Battle_Carpenter = false;
                Town4.flg_Battle_Youth = false;
                Town5.flg_Battle_VillageHeadman5 = false;
                Town5.flg_Battle_Fisherman = false;
                Town5.flg_Battle_Boy = false;
                Town6.flg_Battle_VillageHeadman6 = false;
                Town6.flg_Battle_VillageHeadman6_truth = false;
                Town6.flg_Battle_MachoMan = false;
                Town6.flg_Battle_MachoWoman = false;
                Town6.flg_Battle_Witch = false;
                Application.LoadLevel("WorldMap");
            }
        }
    }

    /// <summary>
    /// Raises one level when EXP is above the threshold for the current level, but only while Level
    /// is below 40. Level and stats change at once, while the message, the sound and the refill of
    /// HP and MP come 1.5 seconds later. EXP is never lowered, so EXP that passes several
    /// thresholds gains one level per frame.
    /// </summary>
    public virtual System.Collections.IEnumerator LevelUp()
    {
        if (EXP > EXPTable[Level])
        {
            if (Level >= EXPTable.Length - 1)
            {
                yield break;
            }
            int x = 0;
            // This local Swing hides the field, so rolls made during a level-up leave the damage
            // multiplier alone.
            float Swing = 0f;
            Level++;
            Swing = UnityEngine.Random.Range(0.8f, 1.2f);
            // MaxHP grows by (int)(25 * roll), about 20 to 30, and MaxMP grows by (int)(6 * roll),
            // which is 4 to 7.
            MaxHP += (int)(Swing * 25f);
            Swing = UnityEngine.Random.Range(0.8f, 1.2f);
            MaxMP += (int)(Swing * 6f);
            x = Disturb();
            Str += x;
            x = Disturb();
            Vit += x;
            x = Disturb();
            Int += x;
            x = Disturb();
            Mdf += x;
            x = Disturb();
            // Luk gets half the roll by integer division, so a roll of 1 adds 0 and a roll of 2 or
            // 3 adds 1.
            Luk += x / 2;
            yield return new WaitForSeconds(1.5f);
            Battle.TalkText.text += "レベルアップ!!  ";
            Sound_LevelUp.Play();
            HP = MaxHP;
            MP = MaxMP;
            HP_Text.text = "HP : " + HP + " / " + MaxHP;
            MP_Text.text = "MP : " + MP + " / " + MaxMP;
        }
    }

    /// <summary>
    /// Returns a stat gain. Random.Range with int arguments excludes the upper bound, so rolls 0 to
    /// 2 give 1 (30 percent), 3 to 7 give 2 (50 percent), and 8 or 9 give 3 (20 percent).
    /// </summary>
    public virtual int Disturb()
    {
        int value = 0;
        switch (UnityEngine.Random.Range(0, 10))
        {
            case 0:
            case 1:
            case 2:
                value = 1;
                break;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                value = 2;
                break;
            case 8:
            case 9:
                value = 3;
                break;
        }
        return value;
    }

    /// <summary>
    /// Undoes an active sift potion when the battle ends by escape or by enemy death. SiftAttack and
    /// SiftDefense hold the amounts moved, so the reversal restores the stats from before the
    /// potion. For example, Int 6 was halved to 3 and Str got +3, so undoing subtracts 3 from Str
    /// and adds 3 back to Int.
    /// </summary>
    public static void MSift()
    {
        // MSift runs every frame from Update, so the reversal happens on the first frame that
        // either end condition holds. Clearing the flag stops the reversal from being applied a
        // second time.
        if (Battle.flg_Escape || EnemyStatus.flg_Dead)
        {
            if (flg_MaterialSift)
            {
                Str -= SiftAttack;
                Vit -= SiftDefense;
                Int += SiftAttack;
                Mdf += SiftDefense;
                flg_MaterialSift = false;
            }
        }
        // The magic sift reversal is the mirror image: Str and Vit get back what was taken, and
        // Int and Mdf give up what was added.
        if (Battle.flg_Escape || EnemyStatus.flg_Dead)
        {
            if (flg_MagicSift)
            {
                Str += SiftAttack;
                Vit += SiftDefense;
                Int -= SiftAttack;
                Mdf -= SiftDefense;
                flg_MagicSift = false;
            }
        }
    }

    /// <summary>
    /// Turns the raw Damage into the final hit. A critical multiplies by 1.8 and truncates, Swing
    /// multiplies and rounds up, and any result of 0 or less becomes 1. For example, raw 10 with a
    /// critical becomes 18, and Swing 0.9 gives ceil(16.2) = 17. The result is then taken from
    /// EnemyStatus.HP.value and added to the battle text.
    /// </summary>
    public virtual void DmgCalculate()
    {
        if (Critical >= 9.5f)
        {
            Damage = (int)(Damage * 1.8f);
            Battle.TalkText.text += "クリティカルヒット!!  ";
        }
        Damage = Mathf.CeilToInt(Damage * Swing);
        if (Damage <= 0)
        {
            Damage = 1;
        }
        EnemyStatus.HP.value -= Damage;
        Battle.TalkText.text += Damage + "のダメージ  ";
    }

    /// <summary>
    /// A normal attack costs nothing, so it has no MP check. Battle.flg_2 is set after the
    /// coroutine has run up to its first wait.
    /// </summary>
    public virtual void OnNormalAttack()
    {
        StartCoroutine(NormalAttack());
        Battle.flg_2 = true;
    }

    public virtual System.Collections.IEnumerator NormalAttack()
    {
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "こちらのターン  " + "通常攻撃!!  ";
        Sound_NormalAttack.Play();
        Action_NormalAttack.SetBool("NormalAttack", true);
        Action_NormalAttack.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.9f);
        Action_NormalAttack.SetBool("NormalAttack", false);
        Action_NormalAttack.GetComponent<SpriteRenderer>().enabled = false;
        // Enemy defense can be higher than attack, which makes this negative. DmgCalculate then
        // raises it to 1.
        Damage = MaterialAttack - EnemyStatus.MaterialDefense;
        DmgCalculate();
        yield return new WaitForSeconds(0.5f);
        // The turn flags are set only after the hit and a 0.5-second pause.
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    /// <summary>
    /// Each skill handler works the same way. Battle.flg_2 is set first, and the skill runs only if
    /// MP covers its cost, 5 here. Otherwise the not-enough-MP text is shown and Battle.flg_4 is
    /// set without Battle.flg_turn.
    /// </summary>
    public virtual void OnWaterCutter()
    {
        Battle.flg_2 = true;
        if (MP >= 5)
        {
            StartCoroutine(WaterCutter());
            return;
        }
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "MPが足りません  ";
        Battle.flg_4 = true;
    }

    public virtual System.Collections.IEnumerator WaterCutter()
    {
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "こちらのターン  " + "ウォーターカッター!!  ";
        Sound_WaterCutter.Play();
        Action_WaterCutter.SetBool("WaterCutter", true);
        Action_WaterCutter.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(1f);
        Action_WaterCutter.SetBool("WaterCutter", false);
        Action_WaterCutter.GetComponent<SpriteRenderer>().enabled = false;
        // Magic attack minus enemy magic defense, times 1.5 and truncated: 10 - 4 = 6 gives 9
        // before DmgCalculate.
        Damage = (int)((MagicAttack - EnemyStatus.MagicDefense) * 1.5f);
        DmgCalculate();
        // MP is spent after the damage has been dealt, and the label is updated straight away.
        MP -= 5;
        MP_Text.text = "MP : " + MP + " / " + MaxMP;
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    /// <summary>
    /// Costs 12 MP.
    /// </summary>
    public virtual void OnPetitThunder()
    {
        Battle.flg_2 = true;
        if (MP >= 12)
        {
            StartCoroutine(PetitThunder());
            return;
        }
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "MPが足りません  ";
        Battle.flg_4 = true;
    }

    public virtual System.Collections.IEnumerator PetitThunder()
    {
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "こちらのターン  " + "プチサンダー!!  ";
        Sound_PetitThunder.Play();
        Action_PetitThunder.SetBool("PetitThunder", true);
        Action_PetitThunder.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(1f);
        Action_PetitThunder.SetBool("PetitThunder", false);
        Action_PetitThunder.GetComponent<SpriteRenderer>().enabled = false;
        // Enemy magic defense is ignored here: MagicAttack 9 gives (int)(9 / 1.5) = 6 before
        // DmgCalculate.
        Damage = (int)(MagicAttack / 1.5f);
        DmgCalculate();
        MP -= 12;
        MP_Text.text = "MP : " + MP + " / " + MaxMP;
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    /// <summary>
    /// Costs 20 MP.
    /// </summary>
    public virtual void OnContinuousSlash()
    {
        Battle.flg_2 = true;
        if (MP >= 20)
        {
            StartCoroutine(ContinuousSlash());
            return;
        }
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "MPが足りません  ";
        Battle.flg_4 = true;
    }

    public virtual System.Collections.IEnumerator ContinuousSlash()
    {
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "こちらのターン  " + "連続斬り!!  ";
        Action_ContinuousSlash.SetBool("ContinuousSlash", true);
        Action_ContinuousSlash.GetComponent<SpriteRenderer>().enabled = true;
        Damage = 0;
        // A roll of 7, 8 or 9 (30 percent) gives three hits, otherwise two. Each hit adds the same
        // attack minus defense.
        int value = UnityEngine.Random.Range(0, 10);
        if (value >= 7)
        {
            Battle.TalkText.text += "1回! 2回!! 3回!!!  ";
            for (int i = 0; i < 3; i++)
            {
                Damage += MaterialAttack - EnemyStatus.MaterialDefense;
            }
            Sound_ContinousSlash.Play();
            yield return new WaitForSeconds(1.5f);
            Sound_ContinousSlash.Stop();
        }
        else
        {
            Battle.TalkText.text += "1回! 2回!!  ";
            for (int i = 0; i < 2; i++)
            {
                Damage += MaterialAttack - EnemyStatus.MaterialDefense;
            }
            Sound_ContinousSlash.Play();
            yield return new WaitForSeconds(1f);
            Sound_ContinousSlash.Stop();
        }
        Action_ContinuousSlash.SetBool("ContinuousSlash", false);
        Action_ContinuousSlash.GetComponent<SpriteRenderer>().enabled = false;
        // Three hits of 10 add up to 30, and times 0.7 that is 21 before DmgCalculate. Damage is
        // cleared after the hit.
        Damage = Mathf.CeilToInt(Damage * 0.7f);
        DmgCalculate();
        Damage = 0;
        MP -= 20;
        MP_Text.text = "MP : " + MP + " / " + MaxMP;
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    /// <summary>
    /// Costs 15 MP.
    /// </summary>
    public virtual void OnBreak()
    {
        Battle.flg_2 = true;
        if (MP >= 15)
        {
            StartCoroutine(Break());
            return;
        }
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "MPが足りません  ";
        Battle.flg_4 = true;
    }

    public virtual System.Collections.IEnumerator Break()
    {
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "こちらのターン  " + "鎧割り!!  ";
        Sound_Break.Play();
        Action_Break.SetBool("Break", true);
        Action_Break.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(1f);
        Action_Break.SetBool("Break", false);
        Action_Break.GetComponent<SpriteRenderer>().enabled = false;
        // Damage uses the enemy's defense from before the cut below, so the cut only affects later
        // hits.
        Damage = (int)((MaterialAttack - EnemyStatus.MaterialDefense) * 1.4f);
        // The cut is ceil(defense * 0.13): defense 20 loses 3, and defense 0 loses nothing.
        int tmp = Mathf.CeilToInt(EnemyStatus.MaterialDefense * 1.3f / 10f);
        EnemyStatus.MaterialDefense -= tmp;
        DmgCalculate();
        Battle.TalkText.text += "相手の防御力を" + tmp + "下げた  ";
        MP -= 15;
        MP_Text.text = "MP : " + MP + " / " + MaxMP;
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    /// <summary>
    /// Costs 28 MP.
    /// </summary>
    public virtual void OnAbsorption()
    {
        Battle.flg_2 = true;
        if (MP >= 28)
        {
            StartCoroutine(Absorption());
            return;
        }
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "MPが足りません  ";
        Battle.flg_4 = true;
    }

    public virtual System.Collections.IEnumerator Absorption()
    {
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "こちらのターン  " + "アブソープション!!  ";
        Sound_Absorption.Play();
        Sound_Absorption2.Play();
        Action_Absorption.SetBool("Absorption", true);
        Action_Absorption.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(2f);
        Action_Absorption.SetBool("Absorption", false);
        Action_Absorption.GetComponent<SpriteRenderer>().enabled = false;
        // This skill applies its own crit and swing, so it does not call DmgCalculate.
        Damage = (int)((MagicAttack - EnemyStatus.MagicDefense) * 1.7f);
        if (Critical >= 9.5f)
        {
            Damage = Mathf.CeilToInt(Damage * 1.8f);
            Battle.TalkText.text += "クリティカルヒット!!  ";
        }
        // The heal is ceil(Damage * 0.17), taken from the damage before Swing and at least 1, so
        // damage 20 heals ceil(3.4) = 4.
        int tmp = Mathf.CeilToInt(Damage * 1.7f / 10f);
        if (tmp <= 0)
        {
            tmp = 1;
        }
        HP += tmp;
        // The heal is capped at MaxHP, then the HP label is updated.
        if (HP >= MaxHP)
        {
            HP = MaxHP;
        }
        HP_Text.text = "HP : " + HP + " / " + MaxHP;
        Damage = Mathf.CeilToInt(Damage * Swing);
        if (Damage <= 0)
        {
            Damage = 1;
        }
        EnemyStatus.HP.value -= Damage;
        Battle.TalkText.text += Damage + "のダメージ  " + "HPが" + tmp + "回復した  ";
        MP -= 28;
        MP_Text.text = "MP : " + MP + " / " + MaxMP;
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    /// <summary>
    /// Costs 60 MP.
    /// </summary>
    public virtual void OnDamocles()
    {
        Battle.flg_2 = true;
        if (MP >= 60)
        {
            StartCoroutine(Damocles());
            return;
        }
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "MPが足りません  ";
        Battle.flg_4 = true;
    }

    public virtual System.Collections.IEnumerator Damocles()
    {
        Battle.BattleWindow.SetActive(false);
        Battle.TalkWindow.SetActive(true);
        Battle.TalkText.text = "こちらのターン  " + "ダモクレス!!\t  ";
        Action_Damocles.SetBool("Damocles", true);
        Action_Damocles2.SetBool("Damocles2", true);
        Action_Damocles.GetComponent<SpriteRenderer>().enabled = true;
        Action_Damocles2.GetComponent<SpriteRenderer>().enabled = true;
        Sound_Damocles.Play();
        yield return new WaitForSeconds(0.8f);
        Sound_Damocles2.Play();
        yield return new WaitForSeconds(1.2f);
        Action_Damocles.SetBool("Damocles", false);
        Action_Damocles2.SetBool("Damocles2", false);
        Action_Damocles.GetComponent<SpriteRenderer>().enabled = false;
        Action_Damocles2.GetComponent<SpriteRenderer>().enabled = false;
        // The integer division applies only to the defense sum: attacks 30 and 20 against defenses
        // 10 and 5 give 50 - 15 / 2 = 50 - 7 = 43.
        Damage = MaterialAttack + MagicAttack - (EnemyStatus.MaterialDefense + EnemyStatus.MagicDefense) / 2;
        DmgCalculate();
        MP -= 60;
        MP_Text.text = "MP : " + MP + " / " + MaxMP;
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    /// <summary>
    /// Each item handler starts its coroutine, which runs up to its first wait and sets the text,
    /// and then shows the talk window.
    /// </summary>
    public virtual void OnHerb()
    {
        StartCoroutine(Herb());
        Battle.TalkWindow.SetActive(true);
    }

    public virtual System.Collections.IEnumerator Herb()
    {
        // With none left, or with HP already full, the talk window is hidden after 1 second and no
        // turn flags are set.
        if (CardinalCommon.CountHerb <= 0)
        {
            Battle.TalkText.text = "もう持っていません\t  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
            yield break;
        }
        if (HP >= MaxHP)
        {
            Battle.TalkText.text = "既にHPが満タンです  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
            yield break;
        }
        Sound_Drink.Play();
        Battle.TalkText.text = "こちらのターン  薬草を使った  ";
        Battle.ToolWindow.SetActive(false);
        // Battle.flg_2 is set only once the item is actually used.
        Battle.flg_2 = true;
        yield return new WaitForSeconds(1f);
        Battle.TalkText.text += "HPが40回復  ";
        CardinalCommon.CountHerb--;
        HerbText.text = CardinalCommon.CountHerb + "個  " + "HPを40回復する  ";
        // The label first shows the uncapped sum and is overwritten below if the heal goes past
        // MaxHP. For example, HP 30 of 50 plus 40 writes 70 and then 50.
        HP_Text.text = "HP : " + (HP + 40) + " / " + MaxHP;
        HP += 40;
        if (HP >= MaxHP)
        {
            HP = MaxHP;
            HP_Text.text = "HP : " + MaxHP + " / " + MaxHP;
        }
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    public virtual void OnDistilledWater()
    {
        StartCoroutine(DistilledWater());
        Battle.TalkWindow.SetActive(true);
    }

    /// <summary>
    /// Follows the same steps as Herb, for MP, and restores 40.
    /// </summary>
    public virtual System.Collections.IEnumerator DistilledWater()
    {
        if (CardinalCommon.CountDistilledWater <= 0)
        {
            Battle.TalkText.text = "もう持っていません\t  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
            yield break;
        }
        if (MP >= MaxMP)
        {
            Battle.TalkText.text = "既にMPが満タンです  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
            yield break;
        }
        Sound_Drink.Play();
        Battle.TalkText.text = "こちらのターン  蒸留水を使った  ";
        Battle.ToolWindow.SetActive(false);
        Battle.flg_2 = true;
        yield return new WaitForSeconds(1f);
        Battle.TalkText.text += "MPが40回復  ";
        CardinalCommon.CountDistilledWater--;
        DistilledWaterText.text = CardinalCommon.CountDistilledWater + "個  " + "MPを40回復する  ";
        MP_Text.text = "MP : " + (MP + 40) + " / " + MaxMP;
        MP += 40;
        if (MP >= MaxMP)
        {
            MP = MaxMP;
            MP_Text.text = "MP : " + MaxMP + " / " + MaxMP;
        }
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }

    public virtual void OnLifePotion()
    {
        StartCoroutine(LifePotion());
        Battle.TalkWindow.SetActive(true);
    }

    /// <summary>
    /// Follows the same steps as Herb but restores 300. The none-left branch just ends the
    /// coroutine instead of breaking out.
    /// </summary>
    public virtual System.Collections.IEnumerator LifePotion()
    {
        if (CardinalCommon.CountLifePotion <= 0)
        {
            Battle.TalkText.text = "もう持っていません\t  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
        }
        else
        {
            if (HP >= MaxHP)
            {
                Battle.TalkText.text = "既にHPが満タンです  ";
                yield return new WaitForSeconds(1f);
                Battle.TalkWindow.SetActive(false);
                yield break;
            }
            Sound_Drink.Play();
            Battle.TalkText.text = "こちらのターン  生命回復薬を使った  ";
            Battle.ToolWindow.SetActive(false);
            Battle.flg_2 = true;
            yield return new WaitForSeconds(1f);
            Battle.TalkText.text += "HPが300回復  ";
            CardinalCommon.CountLifePotion--;
            LifePotionText.text = CardinalCommon.CountLifePotion + "個  " + "HPを300回復する  ";
            HP_Text.text = "HP : " + (HP + 300) + " / " + MaxHP;
            HP += 300;
            if (HP >= MaxHP)
            {
                HP = MaxHP;
                HP_Text.text = "HP : " + MaxHP + " / " + MaxHP;
            }
            yield return new WaitForSeconds(0.5f);
            Battle.flg_4 = true;
            Battle.flg_turn = true;
        }
    }

    public virtual void OnManaPotion()
    {
        StartCoroutine(ManaPotion());
        Battle.TalkWindow.SetActive(true);
    }

    /// <summary>
    /// Follows the same steps as DistilledWater but restores 70 MP.
    /// </summary>
    public virtual System.Collections.IEnumerator ManaPotion()
    {
        if (CardinalCommon.CountManaPotion <= 0)
        {
            Battle.TalkText.text = "もう持っていません\t  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
        }
        else
        {
            if (MP >= MaxMP)
            {
                Battle.TalkText.text = "既にMPが満タンです  ";
                yield return new WaitForSeconds(1f);
                Battle.TalkWindow.SetActive(false);
                yield break;
            }
            Sound_Drink.Play();
            Battle.TalkText.text = "こちらのターン  精神回復薬を使った  ";
            Battle.ToolWindow.SetActive(false);
            Battle.flg_2 = true;
            yield return new WaitForSeconds(1f);
            Battle.TalkText.text += "MPが70回復  ";
            CardinalCommon.CountManaPotion--;
            ManaPotionText.text = CardinalCommon.CountManaPotion + "個  " + "MPを70回復する  ";
            MP_Text.text = "MP : " + (MP + 70) + " / " + MaxMP;
            MP += 70;
            if (MP >= MaxMP)
            {
                MP = MaxMP;
                MP_Text.text = "MP : " + MaxMP + " / " + MaxMP;
            }
            yield return new WaitForSeconds(0.5f);
            Battle.flg_4 = true;
            Battle.flg_turn = true;
        }
    }

    public virtual void OnMaterialSift()
    {
        StartCoroutine(MaterialSift());
        Battle.TalkWindow.SetActive(true);
    }

    public virtual System.Collections.IEnumerator MaterialSift()
    {
        if (CardinalCommon.CountMaterialSift <= 0)
        {
            Battle.TalkText.text = "もう持っていません\t  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
        }
        else
        {
            // Only one sift can be active at a time. SiftAttack and SiftDefense hold a single set of
            // amounts, and MSift reverses from them.
            if (flg_MaterialSift || flg_MagicSift)
            {
                Battle.TalkText.text = "既に使用しています  ";
                yield return new WaitForSeconds(1f);
                Battle.TalkWindow.SetActive(false);
                yield break;
            }
            Sound_Drink.Play();
            Battle.TalkText.text = "こちらのターン  変化薬:物理を使った  ";
            Battle.ToolWindow.SetActive(false);
            Battle.flg_2 = true;
            yield return new WaitForSeconds(1f);
            Battle.TalkText.text += "魔力を犠牲に物理が強化された!!  ";
            CardinalCommon.CountMaterialSift--;
            MaterialSiftText.text = CardinalCommon.CountMaterialSift + "個  " + "魔力を犠牲に物理を強化";
            // Half of Int and half of Mdf move to Str and Vit. With Int 6 and Mdf 4, SiftAttack is
            // 3 and SiftDefense is 2, so Str 3 becomes 6, Vit 3 becomes 5, Int becomes 3 and Mdf
            // becomes 2.
            SiftAttack = Int / 2f;
            SiftDefense = Mdf / 2f;
            Str += SiftAttack;
            Vit += SiftDefense;
            Int /= 2f;
            Mdf /= 2f;
            yield return new WaitForSeconds(0.5f);
            Battle.flg_4 = true;
            Battle.flg_turn = true;
            yield return new WaitForSeconds(0.5f);
            // The flag is set last, after the turn flags and another 0.5 seconds. MSift reverses
            // nothing until it is set.
            flg_MaterialSift = true;
        }
    }

    public virtual void OnMagicSift()
    {
        StartCoroutine(MagicSift());
        Battle.TalkWindow.SetActive(true);
    }

    public virtual System.Collections.IEnumerator MagicSift()
    {
        if (CardinalCommon.CountMagicSift <= 0)
        {
            Battle.TalkText.text = "もう持っていません  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
        }
        else
        {
            // Applies the same single-sift rule as MaterialSift.
            if (flg_MaterialSift || flg_MagicSift)
            {
                Battle.TalkText.text = "既に使用しています  ";
                yield return new WaitForSeconds(1f);
                Battle.TalkWindow.SetActive(false);
                yield break;
            }
            Sound_Drink.Play();
            Battle.TalkText.text = "こちらのターン  変化薬:魔力を使った  ";
            Battle.ToolWindow.SetActive(false);
            Battle.flg_2 = true;
            yield return new WaitForSeconds(1f);
            Battle.TalkText.text += "物理を犠牲に魔力が強化された!!  ";
            CardinalCommon.CountMagicSift--;
            MagicSiftText.text = CardinalCommon.CountMagicSift + "個  " + "物理を犠牲に魔力を強化";
            // With Str 10 and Vit 8, SiftAttack is 5 and SiftDefense is 4, so Str becomes 5, Vit
            // becomes 4, and Int and Mdf gain 5 and 4.
            SiftAttack = Str / 2f;
            SiftDefense = Vit / 2f;
            Str /= 2f;
            Vit /= 2f;
            Int += SiftAttack;
            Mdf += SiftDefense;
            yield return new WaitForSeconds(0.5f);
            Battle.flg_4 = true;
            Battle.flg_turn = true;
            yield return new WaitForSeconds(0.5f);
            flg_MagicSift = true;
        }
    }

    public virtual void OnElixir()
    {
        StartCoroutine(Elixir());
        Battle.TalkWindow.SetActive(true);
    }

    public virtual System.Collections.IEnumerator Elixir()
    {
        if (CardinalCommon.CountElixir <= 0)
        {
            Battle.TalkText.text = "もう持っていません\t  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
        }
        else
        {
            // The elixir is refused only when HP and MP are both full. Either one being below its
            // maximum is enough to use it.
            if (HP >= MaxHP && MP >= MaxMP)
            {
                Battle.TalkText.text = "既に満タンです  ";
                yield return new WaitForSeconds(1f);
                Battle.TalkWindow.SetActive(false);
                yield break;
            }
            Sound_Drink.Play();
            Battle.TalkText.text = "こちらのターン  エリクサーを使った  ";
            Battle.ToolWindow.SetActive(false);
            Battle.flg_2 = true;
            yield return new WaitForSeconds(1f);
            Battle.TalkText.text += "HPがとMPが半分回復  ";
            CardinalCommon.CountElixir--;
            ElixirText.text = CardinalCommon.CountElixir + "個  " + "\tHPとMPを半分回復する";
            // Heals half of the maximum using integer division. MaxHP 45 restores 22. The values
            // are capped, then both labels are updated.
            HP += MaxHP / 2;
            MP += MaxMP / 2;
            if (HP >= MaxHP)
            {
                HP = MaxHP;
            }
            if (MP >= MaxMP)
            {
                MP = MaxMP;
            }
            HP_Text.text = "HP : " + HP + " / " + MaxHP;
            MP_Text.text = "MP : " + MP + " / " + MaxMP;
            // Unlike the other items, the turn flags are set before the last wait, and this
            // coroutine then hides the talk window itself.
            Battle.flg_4 = true;
            Battle.flg_turn = true;
            yield return new WaitForSeconds(0.5f);
            Battle.TalkWindow.SetActive(false);
        }
    }

    public virtual void OnNektar()
    {
        StartCoroutine(Nektar());
        Battle.TalkWindow.SetActive(true);
    }

    public virtual System.Collections.IEnumerator Nektar()
    {
        if (CardinalCommon.CountNektar <= 0)
        {
            Battle.TalkText.text = "もう持っていません\t  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
            yield break;
        }
        // Uses the same both-full check as Elixir.
        if (HP >= MaxHP && MP >= MaxMP)
        {
            Battle.TalkText.text = "既に満タンです  ";
            yield return new WaitForSeconds(1f);
            Battle.TalkWindow.SetActive(false);
            yield break;
        }
        Sound_Drink.Play();
        Battle.TalkText.text = "こちらのターン  ネクタルを使った  ";
        Battle.ToolWindow.SetActive(false);
        Battle.flg_2 = true;
        yield return new WaitForSeconds(1f);
        Battle.TalkText.text += "HPとMPが最大まで回復した  ";
        CardinalCommon.CountNektar--;
        NektarText.text = CardinalCommon.CountNektar + "個  " + "HPとMPを完全回復する  ";
        // The labels are written with the maximums before HP and MP are set to them, which gives
        // the same final text.
        HP_Text.text = "HP : " + MaxHP + " / " + MaxHP;
        MP_Text.text = "MP : " + MaxMP + " / " + MaxMP;
        HP = MaxHP;
        MP = MaxMP;
        yield return new WaitForSeconds(0.5f);
        Battle.flg_4 = true;
        Battle.flg_turn = true;
    }
}
