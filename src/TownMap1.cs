/*
 * Runs the town scene's pop-up menu and the on-screen status text. Start looks up the UI objects
 * by hierarchy path and hides most of them. Each frame, Update starts the right-click menu
 * coroutine, rebuilds the HP, MP and status text from PlayerStatus, and calls Story.Town1. The
 * On... handlers switch which panel is visible. flg_1 marks that a sub-panel is open, and Menu_flg
 * records whether the menu is open, which lets MenuScreen decide what a right-click does. Item
 * handlers spend CardinalCommon counts to restore 40 HP or MP, and weapon handlers set
 * PlayerStatus.MaterialWeapon, which feeds the attack total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class TownMap1 : MonoBehaviour {

	//-------------------------
	//会話のウィンドウ
	public static GameObject TalkWindow;
	//メニューのウィンドウ
	GameObject MenuWindow;
	//メニューの画像
	GameObject MenuImage;
	//ステータスの画像
	GameObject StatusImage;
	//装備の画像
	GameObject EquipmentImage;
	//スキルの画像
	GameObject SkillImage;
	//タイトルへ戻るの画像
	GameObject TitleImage;
	//ステータスの詳細の画像
	GameObject StatusDetail;
	//アイテムの詳細の画像
	GameObject ItemDetail;

	//プレイヤーのHP
	Text HP_Text;
	//プレイヤーのMP
	Text MP_Text;

	//会話のテキスト
	public static Text TalkText;
	//会話の名前のテキスト
	public static Text NameText;
	//プレイヤーステータスのテキスト
	Text StatusImageText;

	//アイテム 薬草のテキスト
	public static Text HerbText;
	//アイテム 蒸留水のテキスト
	public static Text DistilledWaterText;

	//装備 武器のウィンドウ
	GameObject WeaponWindow;
	//装備 頭のウィンドウ
	GameObject HeadWindow;
	//装備 防具のウィンドウ
	GameObject ArmorWindow;
	//装備 アクセサリのウィンドウ
	GameObject AccessoryWindow;
	//ショートソードのテキスト
	Text ShortSwordText;
	//棍棒のテキスト
	Text CudgelText;
	//クレイモアのテキスト
	Text ClaymoreText;

	//ステータスで使用
	public static bool flg_1 = false;
	//アイテムで使用
	public static bool flg_2 = false;
	//メニューの表示状態
	public static bool Menu_flg = false;

	//武器 ショートソード
	public static bool flg_Weapon_ShortSword = false;
	//武器 棍棒
	public static bool flg_Weapon_Cudgel = false;
	//武器 クレイモア
	public static bool flg_Weapon_Claymore = false;

	/// <summary>
	/// Start runs once before the first Update, so every reference that Update, MenuScreen and
	/// StatusUpdate use is filled here. The flags are static and would otherwise keep values from
	/// an earlier load of the scene, so Start clears flg_1 and flg_2.
	/// </summary>
	public virtual void Start(){
		Find_Set ();

		flg_1 = false;
		flg_2 = false;
	}

	/// <summary>
	/// Each reference is found by hierarchy path. If a path does not match, GameObject.Find returns
	/// null and the GetComponent call on it throws.
	/// </summary>
	public virtual void Find_Set(){
		//会話のウィンドウ
		TalkWindow = GameObject.Find("TalkWindow");
		//メニューのウィンドウ
		MenuWindow = GameObject.Find("MenuWindow");

		//メニューの画像(無理矢理だけど・・・
		MenuImage = GameObject.Find("MenuWindow/MenuImage");
		//ステータスの画像
		StatusImage = GameObject.Find("MenuWindow/StatusImage");
		//装備の画像
		EquipmentImage = GameObject.Find("MenuWindow/EquipmentImage");
		//スキルの画像
		SkillImage = GameObject.Find("MenuWindow/SkillImage");
		//タイトルへ戻るの画像
		TitleImage = GameObject.Find("MenuWindow/TitleImage");
		//ステータスの詳細の画像
		StatusDetail = GameObject.Find("DetailWindow/StatusDetail");
		//アイテムの詳細の画像
		ItemDetail = GameObject.Find("DetailWindow/ItemDetail");

		//プレイヤーのHP
		HP_Text = GameObject.Find("PlayerStatus/HP").GetComponent<Text>();
		//プレイヤーのMP
		MP_Text = GameObject.Find("PlayerStatus/MP").GetComponent<Text>();

		//会話のテキスト
		TalkText = GameObject.Find("TalkWindow/TalkImage/TalkText").GetComponent<Text>();
		//会話のテキスト名
		NameText = GameObject.Find("TalkWindow/NameImage/Text").GetComponent<Text>();
		//プレイヤーステータスのテキスト
		StatusImageText = GameObject.Find("MenuWindow/StatusImage/Text").GetComponent<Text>();

		//アイテムの所持数(薬草)
		HerbText = GameObject.Find("DetailWindow/ItemDetail/Herb/Text").GetComponent<Text>();
		//アイテムの所持数(蒸留水)
		DistilledWaterText = GameObject.Find("DetailWindow/ItemDetail/DistilledWater/Text").GetComponent<Text>();

		//装備 武器のウィンドウ
		WeaponWindow = GameObject.Find("DetailWindow/EquipmentDetail/WeaponWindow");
		//装備 頭のウィンドウ
		HeadWindow = GameObject.Find("DetailWindow/EquipmentDetail/HeadWindow");
		//装備 防具のウィンドウ
		ArmorWindow = GameObject.Find("DetailWindow/EquipmentDetail/ArmorWindow");
		//装備 アクセサリのウィンドウ
		AccessoryWindow = GameObject.Find("DetailWindow/EquipmentDetail/AccessoryWindow");
		//ショートソードのテキスト
		ShortSwordText = GameObject.Find("DetailWindow/EquipmentDetail/WeaponWindow/ShortSword/Text").GetComponent<Text>();
		//棍棒のテキスト
		CudgelText = GameObject.Find("DetailWindow/EquipmentDetail/WeaponWindow/Cudgel/Text").GetComponent<Text>();
		//クレイモアのテキスト
		ClaymoreText = GameObject.Find("DetailWindow/EquipmentDetail/WeaponWindow/Claymore/Text").GetComponent<Text>();

		// The panels are hidden only after every lookup above, because GameObject.Find does not
		// find inactive objects. MenuWindow and StatusDetail stay active; only their child panels
		// and the talk window are hidden.
		TalkWindow.SetActive(false);
		MenuImage.SetActive(false);
		StatusImage.SetActive(false);
		EquipmentImage.SetActive(false);
		SkillImage.SetActive(false);
		TitleImage.SetActive(false);
		ItemDetail.SetActive(false);
		WeaponWindow.SetActive(false);
		HeadWindow.SetActive(false);
		ArmorWindow.SetActive(false);
		AccessoryWindow.SetActive(false);
	}

	public virtual void Update () {
		// A new MenuScreen coroutine is started every frame. Each one tests the right-click for
		// the frame it starts in.
		StartCoroutine (MenuScreen ());
		// The status text is rebuilt every frame, so a change to PlayerStatus, such as a new
		// weapon bonus, appears on the next frame.
		StatusUpdate ();

		Story.Town1 ();
	}

	//右クリックでメニューが開く
	public virtual IEnumerator MenuScreen(){

		//画面に1つも出ていない場合
		if(!flg_1 && !flg_2 && Menu_flg == false){
			// The three branches step between three states: menu closed, menu open, and a
			// sub-panel open. A right-click moves from closed to open, from open to closed, or
			// from a sub-panel back to the menu.
			if (Input.GetMouseButtonDown (1)) {
				MenuImage.SetActive(true);
				// The short wait moves the setting of Menu_flg to a later frame. Without it, the
				// second branch below would see Menu_flg true while the same right-click still
				// counts as pressed, and would close the menu at once.
				yield return new WaitForSeconds(0.01f);
				Menu_flg = true;
			}
		}
		//メニューのみ画面に表示された場合
		if(!flg_1 && !flg_2 && Menu_flg == true){
			if (Input.GetMouseButtonDown (1)) {
				MenuImage.SetActive (false);
				yield return new WaitForSeconds(0.01f);
				Menu_flg = false;
			}
		}
		//メニュー以外のウィンドウが画面に表示された場合
		if (flg_1 && Menu_flg == true) {
			// A right-click while a sub-panel is open hides every sub-panel and shows the menu
			// again. Menu_flg stays true, so the next right-click closes the menu through the
			// second branch.
			if(Input.GetMouseButtonDown(1)){
				MenuImage.SetActive (true);
				StatusImage.SetActive(false);
				EquipmentImage.SetActive(false);
				SkillImage.SetActive (false);
				TitleImage.SetActive(false);
				ItemDetail.SetActive(false);
				WeaponWindow.SetActive(false);
				HeadWindow.SetActive(false);
				ArmorWindow.SetActive(false);
				AccessoryWindow.SetActive(false);

				flg_1 = false;
			}
		}
	}

	//プレイヤーのステータス更新
	public virtual void StatusUpdate () {
		// For example, HP 35 with MaxHP 100 shows "HP : 35 / 100".
		HP_Text.text ="HP : "+PlayerStatus.HP+" / "+PlayerStatus.MaxHP;
		MP_Text.text ="MP : "+PlayerStatus.MP+" / "+PlayerStatus.MaxMP;

		// Each total is the base stat plus the equipment bonus. For example, Str 10 with the
		// cudgel equipped (MaterialWeapon 8) shows an attack of 18.
		float StrTotal = PlayerStatus.Str + PlayerStatus.MaterialWeapon;
		float VitTotal = PlayerStatus.Vit + PlayerStatus.MaterialArmor;
		float IntTotal = PlayerStatus.Int + PlayerStatus.MagicWeapon;
		float MdfTotal = PlayerStatus.Mdf + PlayerStatus.MagicArmor;

		StatusImageText.text = 
				"所持金\t\t: "+PlayerStatus.yen +"yen"
			+ "\nレベル\t\t: "+PlayerStatus.Level
			+ "\n経験値\t\t: "+PlayerStatus.EXP
			+ "\n攻撃力\t\t: "+StrTotal
			+ "\n防御力\t\t: "+VitTotal
			+ "\n魔法攻撃\t: "+IntTotal
			+ "\n魔法防御\t: "+MdfTotal;
	}

	//ステータスボタンを押すと
	public virtual void OnStatusButton(){

		// Each top-level button hides the menu, shows its own panel and sets flg_1. MenuScreen
		// then treats the next right-click as a return to the menu instead of closing it.
		MenuImage.SetActive (false);
		StatusImage.SetActive(true);
		flg_1 = true;
	}

	//アイテムボタンを押すと
	public virtual void OnItemButton(){

		MenuImage.SetActive (false);
		ItemDetail.SetActive(true);
		// The item counts are read from CardinalCommon each time the panel opens, so the list
		// shows any uses made since it was last shown.
		HerbText.text = "  ◇薬草\t\t" +CardinalCommon.CountHerb +"個  HPを40回復する";
		DistilledWaterText.text = " ◇蒸留水\t\t"+CardinalCommon.CountDistilledWater+"個  MPを40回復する";
		flg_1 = true;
	}

	//アイテム 薬草 を クリックすると 
	public virtual void OnHerb(){

		// The coroutine runs synchronously up to its first yield, so the message is already set
		// when the next line shows the talk window. The coroutine hides the window again about one
		// second later.
		StartCoroutine (Herb());
		TalkWindow.SetActive(true);
	}

	//アイテム 薬草 を クリックすると 処理
	public virtual IEnumerator Herb(){

		//数が0の場合
		if (CardinalCommon.CountHerb <= 0) {
			// A count of zero or below only shows a message; nothing is spent.
			TalkText.text = "もう持っていません\t\t";
			yield return new WaitForSeconds(1);
			TalkWindow.SetActive(false);
		} else {
			//HPが満タンの場合
			if (PlayerStatus.HP >= PlayerStatus.MaxHP) {
				// At full HP the herb is not spent, and yield break ends the coroutine so the
				// recovery code below is skipped.
				TalkText.text = "既にHPが満タンです\t\t";
				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);
				yield break;
			}

			// Recovery is a flat 40, then clamped to MaxHP. For example, HP 80 of 100 first writes
			// 120 into the text, then sets HP to 100 and rewrites the text as "HP : 100 / 100".
			// Both steps happen before the next yield, so only the clamped value is shown.
			TalkText.text = "HPが40回復\t\t";

			//所持数の数と所持数テキスト
			CardinalCommon.CountHerb -= 1;
			// The count line is rewritten so the open item panel shows the new count at once, for
			// example 2 after using one of 3 herbs.
			HerbText.text = "  ◇薬草\t\t\t" +CardinalCommon.CountHerb +"個  HPを40回復する";

			//プレイヤーのHPテキスト
			HP_Text.text ="HP : "+(PlayerStatus.HP+40)+" / "+PlayerStatus.MaxHP;
			//プレイヤーのHP加算
			PlayerStatus.HP += 40;

			//HPがMaxHPを超えた場合
			if (PlayerStatus.HP >= PlayerStatus.MaxHP) {
				//HPがMaxHPよりも多くなった時にMaxHPになるように戻す
				PlayerStatus.HP = PlayerStatus.MaxHP;

				//満タンになると正しいテキストに戻せる
				HP_Text.text ="HP : "+PlayerStatus.MaxHP+" / "+PlayerStatus.MaxHP;
			}
			// The message stays for one second before the talk window closes.
			yield return new WaitForSeconds(1);
			TalkWindow.SetActive(false);
		}
	}

	//アイテム 蒸留水 を クリックすると 
	public virtual void OnDistilledWater(){

		// The steps run in the same order as OnHerb: the coroutine sets the message before the
		// window is shown.
		StartCoroutine (DistilledWater());
		TalkWindow.SetActive(true);
	}

	//アイテム 蒸留水を クリックすると 処理
	public virtual IEnumerator DistilledWater(){

		//数が0の場合
		if (CardinalCommon.CountDistilledWater <= 0) {
			TalkText.text = "もう持っていません\t\t";
			yield return new WaitForSeconds(1);
			TalkWindow.SetActive(false);
		} else {
			//MPが満タンの場合
			if (PlayerStatus.MP >= PlayerStatus.MaxMP) {
				TalkText.text = "既にMPが満タンです\t\t";
				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);
				yield break;
			}

			// MP follows the same rules as the herb does for HP. For example, MP 30 of 50 becomes
			// 70, is clamped to 50, and is shown as "MP : 50 / 50".
			TalkText.text = "MPが40回復\t\t";

			//所持数の数と所持数テキスト
			CardinalCommon.CountDistilledWater -= 1;
			DistilledWaterText.text = "\t◇蒸留水\t\t" +CardinalCommon.CountDistilledWater +"個  MPを40回復する";

			//プレイヤーのMPテキスト
			MP_Text.text ="MP : "+(PlayerStatus.MP+40)+" / "+PlayerStatus.MaxMP;
			//プレイヤーのMP加算
			PlayerStatus.MP += 40;

			//MPがMaxMPを超えた場合
			if (PlayerStatus.MP >= PlayerStatus.MaxMP) {
				//MPがMaxMPよりも多くなった時にMaxMPになるように戻す
				PlayerStatus.MP = PlayerStatus.MaxMP;

				//満タンになると正しいテキストに戻せる
				MP_Text.text ="MP : "+PlayerStatus.MaxMP+" / "+PlayerStatus.MaxMP;
			}
			yield return new WaitForSeconds(1);
			TalkWindow.SetActive(false);
		}
	}

	//装備ボタンを押すと
	public virtual void OnEquipmentButton(){

		MenuImage.SetActive (false);
		EquipmentImage.SetActive(true);
		flg_1 = true;
	}

	//装備 武器 を押すと
	public virtual void OnWeaponButton(){

		// The equipment sub-panels leave flg_1 unchanged. It is already true from
		// OnEquipmentButton, so a right-click still closes them and reopens the menu.
		EquipmentImage.SetActive(false);
		WeaponWindow.SetActive(true);
	}

	//武器 ショートソードを押すと
	public virtual void OnShortSword(){

		// Each of the three weapon handlers sets the weapon bonus (2, 8 or 15), marks only its own
		// entry with "E.", and leaves exactly one weapon flag true. StatusUpdate adds the bonus to
		// Str on the next frame.
		PlayerStatus.MaterialWeapon = 2;
		ShortSwordText.text = "E.ショートソード";
		CudgelText.text = "棍棒";
		ClaymoreText.text = "クレイモア";
		flg_Weapon_ShortSword = true;
		flg_Weapon_Cudgel = false;
		flg_Weapon_Claymore = false;
	}

	//武器 棍棒を押すと
	public virtual void OnCudgel(){

		PlayerStatus.MaterialWeapon = 8;
		ShortSwordText.text = "ショートソード";
		CudgelText.text = "E.棍棒";
		ClaymoreText.text = "クレイモア";
		flg_Weapon_ShortSword = false;
		flg_Weapon_Cudgel = true;
		flg_Weapon_Claymore = false;
	}

	//武器 クレイモアを押すと
	public virtual void OnClaymore(){

		PlayerStatus.MaterialWeapon = 15;
		ShortSwordText.text = "ショートソード";
		CudgelText.text = "棍棒";
		ClaymoreText.text = "E.クレイモア";
		flg_Weapon_ShortSword = false;
		flg_Weapon_Cudgel = false;
		flg_Weapon_Claymore = true;
	}

	//装備 頭を押すと
	public virtual void OnHeadButton(){
		
		EquipmentImage.SetActive(false);
		HeadWindow.SetActive(true);
	}

	//装備 防具を押すと
	public virtual void OnArmorButton(){
		
		EquipmentImage.SetActive(false);
		ArmorWindow.SetActive(true);
	}

	//装備 アクセサリを押すと
	public virtual void OnAccessoryButton(){
		
		EquipmentImage.SetActive(false);
		AccessoryWindow.SetActive(true);
	}

	//スキルボタンを押すと
	public virtual void OnSkillButton(){

		MenuImage.SetActive (false);
		SkillImage.SetActive(true);
		flg_1 = true;
	}

	//タイトルへ戻るボタンを押すと
	public virtual void OnTitleButton(){

		MenuImage.SetActive (false);
		TitleImage.SetActive(true);
		flg_1 = true;
	}

	//YESボタンを押すと
	public virtual void OnYes(){
		// Loads the "Prologue" scene by name. Menu_flg and the weapon flags are static and are not
		// reset by Start, so they keep their values.
		Application.LoadLevel ("Prologue");
	}

	//NOボタンを押すと
	public virtual void OnNo(){
		// flg_1 is cleared as the menu is shown again, so the next right-click closes it.
		MenuImage.SetActive (true);
		TitleImage.SetActive(false);
		flg_1 = false;
	}
}
