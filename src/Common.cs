/*
 * Runs the in-game menu and its detail windows. At start it finds the menu, detail, talk, shop and
 * sound objects by scene path and hides them. Each frame it then opens, closes or backs out of the
 * menu on a right click, refreshes the HP, MP and status text, and reveals item, equipment and
 * skill entries once their unlock conditions hold. Button handlers open submenus, use consumables
 * through one-second coroutines that print a message in the talk window, and write equipment
 * values into PlayerStatus while they update the labels and the one-of-five flags in
 * CardinalCommon. Find_Set must run before any handler or Update, because they all use the
 * references it fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Common : MonoBehaviour {

	/// <summary>
	/// Static, so the item coroutines and any class that can see Common reach the talk window and
	/// its texts without an instance, using the lookups of the last Find_Set call.
	/// </summary>
	public static GameObject TalkWindow; //会話ウィンドウ
	private GameObject MenuWindow; //メニューウィンドウ

	/// <summary>
	/// The top-level menu panel. Each submenu button hides it, and the cancel branch of MenuScreen
	/// shows it again.
	/// </summary>
	private GameObject MenuImage; //メニュー
	private GameObject StatusImage; //ステータス
	private GameObject EquipmentImage; //装備
	private GameObject SkillImage; //スキル
	private GameObject TitleImage; //タイトルに戻るメニュー

	private GameObject StatusDetail; //ステータス詳細
	private GameObject ItemDetail; //アイテム詳細
	/// <summary>
	/// StatusUpdate rewrites HP_Text and MP_Text every frame, so any other text written to them
	/// lasts only until the next Update.
	/// </summary>
	private Text HP_Text;
	private Text MP_Text;
	public static Text TalkText;
	public static Text NameText;
	private Text StatusImageText;
	/// <summary>
	/// Each item row's count-and-effect label. OnItemButton rebuilds them all, and each consumable
	/// rebuilds its own after the count drops.
	/// </summary>
	public static Text HerbText;
	public static Text DistilledWaterText;
	public static Text LifePotionText;
	public static Text ManaPotionText;
	public static Text MaterialSiftText;
	public static Text MagicSiftText;
	public static Text ElixirText;
	public static Text NektarText;
	/// <summary>
	/// The four equipment lists, opened from EquipmentImage by the weapon, head, armor and
	/// accessory buttons.
	/// </summary>
	private GameObject WeaponWindow;
	private GameObject HeadWindow;
	private GameObject ArmorWindow;
	private GameObject AccessoryWindow;
	public static GameObject ShopWindow;

	/// <summary>
	/// Sound_Drink plays only when a consumable actually takes effect, not when it is refused.
	/// </summary>
	public static AudioSource Sound_Welcome;
	public static AudioSource Sound_SafeBack;
	public static AudioSource Sound_Drink;

	float tmp1 = 0.0f;
	float tmp2 = 0.0f;
	/// <summary>
	/// Marks whether the pierce's MaxHP and MaxMP bonus is currently added: OnVitalityPierce sets
	/// it to 1, and Update sets it back to 0 when it removes the bonus, so the bonus is taken back
	/// once.
	/// </summary>
	private int i = 0;


	/// <summary>
	/// The equipment entries are hidden by Find_Set and shown by Activate when the matching
	/// WorldMap flag is set.
	/// </summary>
	private GameObject ShortSword;
	private GameObject Cudgel;
	private GameObject Claymore;
	private GameObject MithrilWand;
	private GameObject Gungnir;

	private GameObject BronzeCap;
	private GameObject Headband;
	private GameObject IronHelm;
	private GameObject MithrilMask;
	private GameObject HadesKabuto;

	private GameObject Tshirt;
	private GameObject BarbarianArmor;
	private GameObject GeneralMail;
	private GameObject MithrilSuit;
	private GameObject Karna;

	private GameObject OldCloak;
	private GameObject CriticalRing;
	private GameObject VitalityPierce;
	private GameObject Talisman;
	private GameObject Brisingamen;

	private GameObject Herb;
	private GameObject DistilledWater;
	private GameObject LifePotion;
	private GameObject ManaPotion;
	private GameObject MaterialSift;
	private GameObject MagicSift;
	private GameObject Elixir;
	private GameObject Nektar;

	/// <summary>
	/// The skill entries are shown by Activate once the player's level reaches each skill's
	/// threshold.
	/// </summary>
	private GameObject WaterCutter;
	private GameObject PetitThunder;
	private GameObject ContinuosSlash;
	private GameObject Break;
	private GameObject Absorption;
	private GameObject Damocles;

	/// <summary>
	/// Mirrors CardinalCommon.flg_Accessory_Brisingamen. Update writes it every frame, so setting
	/// it anywhere else is overwritten on the next frame.
	/// </summary>
	public static bool flg_NewEvent = false;


	/// <summary>
	/// Find_Set runs first so that every reference exists before CardinalCommon.ObjSet and before
	/// the first Update.
	/// </summary>
	public void Start(){
		Find_Set();
		CardinalCommon.ObjSet();

		// The menu starts closed with both flags cleared so the right click can open it on the first frame.
		CardinalCommon.flg_1 = false;
		CardinalCommon.flg_2 = false;
		CardinalCommon.Menu_flg = false;
	}

	//オブジェクトを探して登録する
	public void Find_Set(){
		// GameObject.Find returns only active objects, so every lookup comes before the
		// SetActive(false) calls below. If the hiding ran first, Find would return null for the
		// hidden children. A path that doesn't match the scene also gives null, and the
		// GetComponent or SetActive call on it then throws a NullReferenceException, which ends
		// Start before the flags are reset.
		TalkWindow = GameObject.Find ("TalkWindow");
		MenuWindow = GameObject.Find ("MenuWindow");

		// Paths are slash-separated hierarchy paths, so renaming or moving any object on a path
		// breaks its lookup.
		TalkText = GameObject.Find ("TalkWindow/TalkImage/TalkText").GetComponent<Text>();
		NameText = GameObject.Find ("TalkWindow/NameImage/Text").GetComponent<Text>();

		MenuImage = GameObject.Find ("MenuWindow/MenuImage");
		StatusImage = GameObject.Find ("MenuWindow/StatusImage");
		EquipmentImage = GameObject.Find ("MenuWindow/EquipmentImage");
		SkillImage = GameObject.Find ("MenuWindow/SkillImage");
		TitleImage = GameObject.Find ("MenuWindow/TitleImage");

		StatusDetail = GameObject.Find ("DetailWindow/StatusDetail");
		ItemDetail = GameObject.Find ("DetailWindow/ItemDetail");
		HP_Text = GameObject.Find ("PlayerStatus/HP").GetComponent<Text> ();
		MP_Text = GameObject.Find ("PlayerStatus/MP").GetComponent<Text> ();
		StatusImageText = GameObject.Find ("MenuWindow/StatusImage/Text").GetComponent<Text> ();
		// Each item row holds its label in a child named "Text (1)", and that child is looked up
		// here rather than the row itself.
		HerbText = GameObject.Find ("DetailWindow/ItemDetail/Herb/Text (1)").GetComponent<Text> ();
		DistilledWaterText = GameObject.Find ("DetailWindow/ItemDetail/DistilledWater/Text (1)").GetComponent<Text> ();
		LifePotionText = GameObject.Find ("DetailWindow/ItemDetail/LifePotion/Text (1)").GetComponent<Text> ();
		ManaPotionText = GameObject.Find ("DetailWindow/ItemDetail/ManaPotion/Text (1)").GetComponent<Text> ();
		MaterialSiftText = GameObject.Find ("DetailWindow/ItemDetail/MaterialSift/Text (1)").GetComponent<Text> ();
		MagicSiftText = GameObject.Find ("DetailWindow/ItemDetail/MagicSift/Text (1)").GetComponent<Text> ();
		ElixirText = GameObject.Find ("DetailWindow/ItemDetail/Elixir/Text (1)").GetComponent<Text> ();
		NektarText = GameObject.Find ("DetailWindow/ItemDetail/Nektar/Text (1)").GetComponent<Text> ();

		WeaponWindow = GameObject.Find ("DetailWindow/EquipmentDetail/WeaponWindow");
		HeadWindow = GameObject.Find ("DetailWindow/EquipmentDetail/HeadWindow");
		ArmorWindow = GameObject.Find ("DetailWindow/EquipmentDetail/ArmorWindow");
		AccessoryWindow = GameObject.Find ("DetailWindow/EquipmentDetail/AccessoryWindow");

		// The shop window is static like the talk window. It is only found and hidden here.
		ShopWindow = GameObject.Find ("ShopWindow");

		Sound_Welcome = GameObject.Find ("Sound/Sound_Welcome").GetComponent<AudioSource> ();
		Sound_SafeBack = GameObject.Find ("Sound/Sound_SafeBack").GetComponent<AudioSource> ();
		Sound_Drink = GameObject.Find ("Sound/Sound_Drink").GetComponent<AudioSource> ();


		// Each list entry is looked up under its own window's path, so an entry has to stay under
		// the window it belongs to.
		ShortSword = GameObject.Find ("DetailWindow/EquipmentDetail/WeaponWindow/ShortSword");
		Cudgel = GameObject.Find ("DetailWindow/EquipmentDetail/WeaponWindow/Cudgel");
		Claymore = GameObject.Find ("DetailWindow/EquipmentDetail/WeaponWindow/Claymore");
		MithrilWand = GameObject.Find ("DetailWindow/EquipmentDetail/WeaponWindow/MithrilWand");
		Gungnir = GameObject.Find ("DetailWindow/EquipmentDetail/WeaponWindow/Gungnir");
		BronzeCap = GameObject.Find ("DetailWindow/EquipmentDetail/HeadWindow/BronzeCap");
		Headband = GameObject.Find ("DetailWindow/EquipmentDetail/HeadWindow/Headband");
		IronHelm = GameObject.Find ("DetailWindow/EquipmentDetail/HeadWindow/IronHelm");
		MithrilMask = GameObject.Find ("DetailWindow/EquipmentDetail/HeadWindow/MithrilMask");
		HadesKabuto = GameObject.Find ("DetailWindow/EquipmentDetail/HeadWindow/HadesKabuto");
		Tshirt = GameObject.Find ("DetailWindow/EquipmentDetail/ArmorWindow/Tshirt");
		BarbarianArmor = GameObject.Find ("DetailWindow/EquipmentDetail/ArmorWindow/BarbarianArmor");
		GeneralMail = GameObject.Find ("DetailWindow/EquipmentDetail/ArmorWindow/GeneralMail");
		MithrilSuit = GameObject.Find ("DetailWindow/EquipmentDetail/ArmorWindow/MithrilSuit");
		Karna = GameObject.Find ("DetailWindow/EquipmentDetail/ArmorWindow/Karna");
		OldCloak = GameObject.Find ("DetailWindow/EquipmentDetail/AccessoryWindow/OldCloak");
		CriticalRing = GameObject.Find ("DetailWindow/EquipmentDetail/AccessoryWindow/CriticalRing");
		VitalityPierce = GameObject.Find ("DetailWindow/EquipmentDetail/AccessoryWindow/VitalityPierce");
		Talisman = GameObject.Find ("DetailWindow/EquipmentDetail/AccessoryWindow/Talisman");
		Brisingamen = GameObject.Find ("DetailWindow/EquipmentDetail/AccessoryWindow/Brisingamen");

		Herb = GameObject.Find ("DetailWindow/ItemDetail/Herb");
		DistilledWater = GameObject.Find ("DetailWindow/ItemDetail/DistilledWater");
		LifePotion = GameObject.Find ("DetailWindow/ItemDetail/LifePotion");
		ManaPotion = GameObject.Find ("DetailWindow/ItemDetail/ManaPotion");
		MaterialSift = GameObject.Find ("DetailWindow/ItemDetail/MaterialSift");
		MagicSift = GameObject.Find ("DetailWindow/ItemDetail/MagicSift");
		Elixir = GameObject.Find ("DetailWindow/ItemDetail/Elixir");
		Nektar = GameObject.Find ("DetailWindow/ItemDetail/Nektar");

		WaterCutter = GameObject.Find ("MenuWindow/SkillImage/WaterCutter");
		PetitThunder = GameObject.Find ("MenuWindow/SkillImage/PetitThunder");
		ContinuosSlash = GameObject.Find ("MenuWindow/SkillImage/ContinuosSlash");
		Break = GameObject.Find ("MenuWindow/SkillImage/Break");
		Absorption = GameObject.Find ("MenuWindow/SkillImage/Absorption");
		Damocles = GameObject.Find ("MenuWindow/SkillImage/Damocles");


		// All entries start hidden. Activate only ever turns them on, so an entry stays visible
		// once its flag or level has revealed it.
		ShortSword.SetActive (false);
		Cudgel.SetActive (false);
		Claymore.SetActive (false);
		MithrilWand.SetActive (false);
		Gungnir.SetActive (false);

		BronzeCap.SetActive (false);
		Headband.SetActive (false);
		IronHelm.SetActive (false);
		MithrilMask.SetActive (false);
		HadesKabuto.SetActive (false);

		Tshirt.SetActive (false);
		BarbarianArmor.SetActive (false);
		GeneralMail.SetActive (false);
		MithrilSuit.SetActive (false);
		Karna.SetActive (false);

		OldCloak.SetActive (false);
		CriticalRing.SetActive (false);
		VitalityPierce.SetActive (false);
		Talisman.SetActive (false);
		Brisingamen.SetActive (false);

		Herb.SetActive (false);
		DistilledWater.SetActive (false);
		LifePotion.SetActive (false);
		ManaPotion.SetActive (false);
		MaterialSift.SetActive (false);
		MagicSift.SetActive (false);
		Elixir.SetActive (false);
		Nektar.SetActive (false);

		WaterCutter.SetActive (false);
		PetitThunder.SetActive (false);
		ContinuosSlash.SetActive (false);
		Break.SetActive (false);
		Absorption.SetActive (false);
		Damocles.SetActive (false);


		// The talk window stays hidden until a consumable or sift coroutine shows a message.
		TalkWindow.SetActive (false);

		// Hiding every panel here matches the cleared Menu_flg and flg_1 set in Start, so the
		// first right click takes the open branch of MenuScreen.
		MenuImage.SetActive (false);
		StatusImage.SetActive (false);
		EquipmentImage.SetActive (false);
		SkillImage.SetActive (false);
		TitleImage.SetActive (false);

		ItemDetail.SetActive (false);

		WeaponWindow.SetActive (false);
		HeadWindow.SetActive (false);
		ArmorWindow.SetActive (false);
		AccessoryWindow.SetActive (false);

		ShopWindow.SetActive (false);

	}

	//常に更新される場所
	public void Update(){

		// Every frame starts a new MenuScreen by name, then refreshes the text and the unlocks.
		// This happens whether or not the menu is open.
		StartCoroutine ("MenuScreen");
		StatusUpdate ();
		Activate ();


		// Pressing Space writes the pierce and Brisingamen equip flags to the console.
		if(Input.GetKeyDown(KeyCode.Space)){
			Debug.Log ("VitalPierce" + CardinalCommon.flg_Accessory_VitalityPierce);
			Debug.Log ("Brisingamen" + CardinalCommon.flg_Accessory_Brisingamen);

		}


		// Takes back the pierce bonus when another accessory has cleared its flag. Example: MaxHP
		// 200 and MaxMP 40 become 250 and 50 on equipping it. After switching to the cloak, the
		// next frame sees the flag false with i at 1, restores 200 and 40, and resets i so later
		// frames leave them alone.
		if (CardinalCommon.flg_Accessory_VitalityPierce == false) {
			if (i != 0) {
				PlayerStatus.MaxHP -= 50;
				PlayerStatus.MaxMP -= 10;
				i = 0;
			}
		}

		// Copies the Brisingamen flag into flg_NewEvent on every frame, both when it turns on and
		// when another accessory turns it off.
		if (CardinalCommon.flg_Accessory_Brisingamen == true) {
			flg_NewEvent = true;
		} else if (CardinalCommon.flg_Accessory_Brisingamen == false) {
			flg_NewEvent = false;
		}
	}

	//メニュー
	public IEnumerator MenuScreen(){

		//メニュー開
		if (CardinalCommon.flg_1 == false && CardinalCommon.flg_2 == false && CardinalCommon.Menu_flg == false) {
			// Opens the menu only when no submenu is open (flg_1), flg_2 is clear and the menu is
			// closed.
			if (Input.GetMouseButtonDown (1)) {
				MenuImage.SetActive (true);
				// The flag is set only after a short wait, by which time the frame of the click
				// has passed. If it were set at once, the close block below would see Menu_flg
				// true together with the same GetMouseButtonDown in this same call, and would hide
				// the menu again.
				yield return new WaitForSeconds (0.01f);
				CardinalCommon.Menu_flg = true;
			}
		}

		//メニュー閉
		if (CardinalCommon.flg_1 == false && CardinalCommon.flg_2 == false && CardinalCommon.Menu_flg == true) {
			// Closing needs the same state as opening but with the menu open. The wait before the
			// flag clears keeps one click from being handled twice.
			if (Input.GetMouseButtonDown (1)) {
				MenuImage.SetActive (false);
				yield return new WaitForSeconds (0.01f);
				CardinalCommon.Menu_flg = false;
			}
		}

		//メニュー開(キャンセルボタン)
		if (CardinalCommon.flg_1 == true && CardinalCommon.Menu_flg == true) {
			// A right click while a submenu is open (flg_1 true) goes back to the main menu. It
			// hides every submenu, the item list and all four equipment lists whichever one was
			// showing, and it doesn't check flg_2.
			if (Input.GetMouseButtonDown (1)) {
				MenuImage.SetActive (true);
				StatusImage.SetActive (false);
				EquipmentImage.SetActive (false);
				SkillImage.SetActive (false);
				TitleImage.SetActive(false);

				ItemDetail.SetActive (false);

				WeaponWindow.SetActive (false);
				HeadWindow.SetActive (false);
				ArmorWindow.SetActive (false);
				AccessoryWindow.SetActive (false);

				// Clearing flg_1 leaves Menu_flg true, so the next right click takes the close
				// branch.
				CardinalCommon.flg_1 = false;
			}
		}
	}

	//ステータス更新
	public void StatusUpdate(){
		
		// Runs every frame and overwrites any HP or MP text written by the item coroutines.
		HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;
		MP_Text.text = "MP : " + PlayerStatus.MP + " / " + PlayerStatus.MaxMP;

		// The clamp runs after the text is built, so a value below zero is shown as 0 from the
		// next frame's text on.
		if (PlayerStatus.HP < 0) {
			PlayerStatus.HP = 0;
		}
		if (PlayerStatus.MP < 0) {
			PlayerStatus.MP = 0;
		}

		// Derived stats are the base stat plus equipment. Example: Str 12 with the claymore
		// (MaterialWeapon 15) gives attack 27, and Vit 10 with the headband 4, general mail 7 and
		// old cloak 2 gives defence 23.
		float attack = PlayerStatus.Str + PlayerStatus.MaterialWeapon;
		float defence = PlayerStatus.Vit + PlayerStatus.MaterialArmor + PlayerStatus.MaterialArmor2 + PlayerStatus.MaterialArmor3;
		float magicAttack = PlayerStatus.Int + PlayerStatus.MagicWeapon;
		float magicDefence = PlayerStatus.Mdf + PlayerStatus.MagicArmor + PlayerStatus.MagicArmor2 + PlayerStatus.MagicArmor3;

		// Builds the status panel as one tab-aligned block: money, level, experience and the four
		// derived stats.
		StatusImageText.text = "所持金\t\t: " + PlayerStatus.yen + "yen" + "\nレベル\t\t: " + PlayerStatus.Level + "\n経験値\t\t: " + PlayerStatus.EXP +
		"\n攻撃力\t\t: " + attack + "\n防御力\t\t: " + defence + "\n魔法攻撃\t: " + magicAttack + "\n魔法防御\t: " + magicDefence;

	}


	public void Activate(){
		// Called every frame. Each entry is turned on while its WorldMap flag is true, and nothing
		// here turns an entry off.
		if (WorldMap.flg_Shop_ShortSword == true) {
			ShortSword.SetActive (true);
		}
		if (WorldMap.flg_Shop_Cudgel == true) {
			Cudgel.SetActive (true);
		}
		if (WorldMap.flg_Shop_Claymore == true) {
			Claymore.SetActive (true);
		}
		if (WorldMap.flg_Shop_MithrilWand == true) {
			MithrilWand.SetActive (true);
		}
		if (WorldMap.flg_Shop_Gungnir == true) {
			Gungnir.SetActive (true);
		}
		if (WorldMap.flg_Shop_BronzeCap == true) {
			BronzeCap.SetActive (true);
		}
		if (WorldMap.flg_Shop_Headband == true) {
			Headband.SetActive (true);
		}
		if (WorldMap.flg_Shop_IronHelm == true) {
			IronHelm.SetActive (true);
		}
		if (WorldMap.flg_Shop_MithrilMask == true) {
			MithrilMask.SetActive (true);
		}
		if (WorldMap.flg_Shop_HadesKabuto == true) {
			HadesKabuto.SetActive (true);
		}
		if (WorldMap.flg_Shop_Tshirt == true) {
			Tshirt.SetActive (true);
		}
		if (WorldMap.flg_Shop_BarbarianArmor == true) {
			BarbarianArmor.SetActive (true);
		}
		if (WorldMap.flg_Shop_GeneralMail == true) {
			GeneralMail.SetActive (true);
		}
		if (WorldMap.flg_Shop_MithrilSuit == true) {
			MithrilSuit.SetActive (true);
		}
		if (WorldMap.flg_Shop_Karna == true) {
			Karna.SetActive (true);
		}
		if (WorldMap.flg_Shop_OldCloak == true) {
			OldCloak.SetActive (true);
		}
		if (WorldMap.flg_Shop_CriticalRing == true) {
			CriticalRing.SetActive (true);
		}
		if (WorldMap.flg_Shop_VitalityPierce == true) {
			VitalityPierce.SetActive (true);
		}
		if (WorldMap.flg_Shop_Talisman == true) {
			Talisman.SetActive (true);
		}
		if (WorldMap.flg_Shop_Brisingamen == true) {
			Brisingamen.SetActive (true);
		}

		// Item rows follow the same rule, so a row stays listed after its count reaches zero, and
		// using it then prints the no-stock message.
		if (WorldMap.flg_Shop_Herb == true) {
			Herb.SetActive (true);
		}
		if (WorldMap.flg_Shop_DistilledWater == true) {
			DistilledWater.SetActive (true);
		}
		if (WorldMap.flg_Shop_LifePotion == true) {
			LifePotion.SetActive (true);
		}
		if (WorldMap.flg_Shop_ManaPotion == true) {
			ManaPotion.SetActive (true);
		}
		if (WorldMap.flg_Shop_MaterialSift == true) {
			MaterialSift.SetActive (true);
		}
		if (WorldMap.flg_Shop_MagicSift == true) {
			MagicSift.SetActive (true);
		}
		if (WorldMap.flg_Shop_Elixir == true) {
			Elixir.SetActive (true);
		}
		if (WorldMap.flg_Shop_Nektar == true) {
			Nektar.SetActive (true);
		}



		// Skills appear by level alone. Example: at level 20, WaterCutter, PetitThunder,
		// ContinuosSlash and Break are shown, and Absorption waits for level 28.
		if (PlayerStatus.Level >= 3) {
			WaterCutter.SetActive (true);
		}
		if (PlayerStatus.Level >= 7) {
			PetitThunder.SetActive (true);
		}
		if (PlayerStatus.Level >= 13) {
			ContinuosSlash.SetActive (true);
		}
		if (PlayerStatus.Level >= 20) {
			Break.SetActive (true);
		}
		if (PlayerStatus.Level >= 28) {
			Absorption.SetActive (true);
		}
		if (PlayerStatus.Level >= 35) {
			Damocles.SetActive (true);
		}
	}

	// ================================
	// メニューボタン
	// ================================

	//ステータス
	public void OnStatusButton(){
		// Setting flg_1 sends the next right click to the cancel branch of MenuScreen, which
		// returns to the main menu instead of closing it.
		MenuImage.SetActive (false);
		StatusImage.SetActive (true);
		CardinalCommon.flg_1 = true;
	}

	//アイテム
	public void OnItemButton(){
		
		// The labels are rebuilt from the CardinalCommon counts each time the list opens, so
		// counts changed elsewhere show up here.
		MenuImage.SetActive (false);
		ItemDetail.SetActive (true);
		HerbText.text = CardinalCommon.CountHerb + "個  HPを40回復する";
		DistilledWaterText.text = CardinalCommon.CountDistilledWater + "個  \tMPを40回復する";
		LifePotionText.text = CardinalCommon.CountLifePotion + "個  HPを300回復する";
		ManaPotionText.text = CardinalCommon.CountManaPotion + "個  MPを70回復する";
		MaterialSiftText.text = CardinalCommon.CountMaterialSift + "個  魔力を犠牲に物理を強化";
		MagicSiftText.text = CardinalCommon.CountMagicSift + "個  物理を犠牲に魔力を強化";
		ElixirText.text = CardinalCommon.CountElixir + "個  HPとMPを半分回復する";
		NektarText.text = CardinalCommon.CountNektar + "個  HPとMPを完全回復する";
		CardinalCommon.flg_1 = true;
	}
	//回復薬
	public void OnHerb(){
		// The coroutine runs up to its first yield before StartCoroutine returns, so the message
		// text is already set when the talk window is shown in the same frame.
		StartCoroutine ("fHerb");
		TalkWindow.SetActive (true);
	}

	public IEnumerator fHerb(){
		// The checks go in order: no stock first, then full HP. Each refusal shows its message for
		// one second and uses nothing.
		if (CardinalCommon.CountHerb <= 0) {
			TalkText.text = "もう持っていません  ";
			yield return new WaitForSeconds (1);
			TalkWindow.SetActive (false);
		} else {
			if (PlayerStatus.HP >= PlayerStatus.MaxHP) {
				TalkText.text = "既にHPが満タンです  ";
				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);

			} else {

					// Sound, message, count and label change at once. Example: with HP 170 of 200,
					// the text first shows 210 / 200, HP becomes 210, and the clamp sets it to 200
					// and rewrites the text as 200 / 200.
					Sound_Drink.Play ();
					TalkText.text = "HPが40回復  ";
					CardinalCommon.CountHerb--;
					HerbText.text = CardinalCommon.CountHerb + "個  HPを40回復する";
					HP_Text.text = "HP : " + (PlayerStatus.HP + 40) + " / " + PlayerStatus.MaxHP;
					PlayerStatus.HP += 40;
				    if (PlayerStatus.HP >= PlayerStatus.MaxHP) {
					    PlayerStatus.HP = PlayerStatus.MaxHP;
					    HP_Text.text = "HP : " + PlayerStatus.MaxHP + " / " + PlayerStatus.MaxHP;
				    }



				    // Only the message waits. HP has already changed before this one-second pause.
				    yield return new WaitForSeconds (1);
				    TalkWindow.SetActive (false);

			}
		}
	}


	//蒸留水
	public void OnDistilledWater(){
		// Same flow as the herb, but it restores MP by 40.
		StartCoroutine ("fDistilledWater");
		TalkWindow.SetActive (true);
	}

	/// <summary>
	/// Refuses with a message when out of stock or when MP is already at MaxMP, and otherwise adds
	/// 40 MP capped at MaxMP.
	/// </summary>
	public IEnumerator fDistilledWater(){
		if (CardinalCommon.CountDistilledWater <= 0) {
			TalkText.text = "もう持っていません  ";
			yield return new WaitForSeconds (1);
			TalkWindow.SetActive (false);
		} else {
			if (PlayerStatus.MP >= PlayerStatus.MaxMP) {
				TalkText.text = "既にMPが満タンです  ";
				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);

			} else {

				//SE再生
				Sound_Drink.Play ();
				TalkText.text = "MPが40回復  ";
				CardinalCommon.CountDistilledWater--;
				DistilledWaterText.text = CardinalCommon.CountDistilledWater + "個  MPを40回復する";
				MP_Text.text = "MP : " + (PlayerStatus.MP + 40) + " / " + PlayerStatus.MaxMP;
				PlayerStatus.MP += 40;
				if (PlayerStatus.MP >= PlayerStatus.MaxMP) {
					PlayerStatus.MP = PlayerStatus.MaxMP;
					MP_Text.text = "MP : " + PlayerStatus.MaxMP + " / " + PlayerStatus.MaxMP;
				}

				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);

			}
		}
	}


	//生命薬
	public void OnLifePotion(){
		// Same flow as the herb, but it restores HP by 300.
		StartCoroutine ("fLifePotion");
		TalkWindow.SetActive (true);
	}

	/// <summary>
	/// Example: with HP 50 of 400 and one potion, the count goes to 0 and HP to 350. A second use
	/// within the next second already sees the zero count.
	/// </summary>
	public IEnumerator fLifePotion(){
		if (CardinalCommon.CountLifePotion <= 0) {
			TalkText.text = "もう持っていません  ";
			yield return new WaitForSeconds (1);
			TalkWindow.SetActive (false);
		} else {
			if (PlayerStatus.HP >= PlayerStatus.MaxHP) {
				TalkText.text = "既にHPが満タンです  ";
				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);

			} else {


				Sound_Drink.Play ();
				TalkText.text = "HPが300回復  ";
				CardinalCommon.CountLifePotion--;
				LifePotionText.text = CardinalCommon.CountLifePotion + "個  HPを300回復する";
				HP_Text.text = "HP : " + (PlayerStatus.HP + 300) + " / " + PlayerStatus.MaxHP;
				PlayerStatus.HP += 300;
				if (PlayerStatus.HP >= PlayerStatus.MaxHP) {
					PlayerStatus.HP = PlayerStatus.MaxHP;
					HP_Text.text = "HP : " + PlayerStatus.MaxHP + " / " + PlayerStatus.MaxHP;
				}

				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);

			}
		}
	}

	//魔力薬
	public void OnManaPotion(){
		// Same flow as the distilled water, but it restores MP by 70.
		StartCoroutine ("fManaPotion");
		TalkWindow.SetActive (true);
	}

	/// <summary>
	/// Example: with MP 20 of 60, the text first shows 90 / 60, then MP is capped at 60.
	/// </summary>
	public IEnumerator fManaPotion(){
		if (CardinalCommon.CountManaPotion <= 0) {
			TalkText.text = "もう持っていません  ";
			yield return new WaitForSeconds (1);
			TalkWindow.SetActive (false);
		} else {
			if (PlayerStatus.MP >= PlayerStatus.MaxMP) {
				TalkText.text = "既にMPが満タンです  ";
				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);

			} else {


				Sound_Drink.Play ();
				TalkText.text = "MPが70回復  ";
				CardinalCommon.CountManaPotion--;
				ManaPotionText.text = CardinalCommon.CountManaPotion + "個  MPを70回復する";
				MP_Text.text = "MP : " + (PlayerStatus.MP + 70) + " / " + PlayerStatus.MaxMP;
				PlayerStatus.MP += 70;
				if (PlayerStatus.MP >= PlayerStatus.MaxMP) {
					PlayerStatus.MP = PlayerStatus.MaxMP;
					MP_Text.text = "MP : " + PlayerStatus.MaxMP + " / " + PlayerStatus.MaxMP;
				}

				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);
			}
		}
	}

	//物理の篩い

	public void OnMaterialSift(){
		// The sift buttons open the talk window inside their coroutines and never touch the count
		// or any stat.
		StartCoroutine ("fMaterialSift");
	}

	public IEnumerator fMaterialSift(){

		// Shows a fixed message for one second and then hides the window.
		TalkWindow.SetActive (true);
		TalkText.text = "ここでは使えません  ";
		yield return new WaitForSeconds (1);
		TalkWindow.SetActive (false);
	}

	//魔法の篩い

	public void OnMagicSift() {
		// Same flow as OnMaterialSift, with the same fixed message.
		StartCoroutine ("fMagicSift");
	}

	public IEnumerator fMagicSift(){

		TalkWindow.SetActive (true);
		TalkText.text = "ここでは使えません  ";
		yield return new WaitForSeconds (1);
		TalkWindow.SetActive (false);

	}


	//エリクサー
	public void OnElixir(){
		// The count drops before the wait, and HP and MP change only after it.
		StartCoroutine ("fElixir");
		TalkWindow.SetActive (true);
	}

	public IEnumerator fElixir(){
		if (CardinalCommon.CountElixir <= 0) {
			TalkText.text = "もう持っていません  ";
			yield return new WaitForSeconds (1);
			TalkWindow.SetActive (false);
		} else {
			// The item is refused only when both HP and MP are full, so it is still used up when
			// just one of them is below its maximum.
			if (PlayerStatus.HP >= PlayerStatus.MaxHP && PlayerStatus.MP >= PlayerStatus.MaxMP) {
				TalkText.text = "既にHPが満タンです  ";
				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);

			} else {

				//SE再生
				Sound_Drink.Play ();
				TalkText.text = "HPがとMPが半分回復  ";
				// The count drops at once, so using the item again within the one second message
				// sees the new count. The stats change after the message.
				CardinalCommon.CountElixir--;
				ElixirText.text = CardinalCommon.CountElixir + "個  \tHPとMPを半分回復する";
				yield return new WaitForSeconds (1);
				// Adds half of each maximum, then caps it. Example: MaxHP 200 with HP 60 gives
				// 160. MaxMP 50 with MP 50 gives 75, capped to 50. Only the values below their cap
				// are written to the text here, and StatusUpdate writes both on the next frame.
				PlayerStatus.HP += PlayerStatus.MaxHP / 2;
				PlayerStatus.MP += PlayerStatus.MaxMP / 2;
				if (PlayerStatus.HP >= PlayerStatus.MaxHP) {
					PlayerStatus.HP = PlayerStatus.MaxHP;
				} else {
					HP_Text.text = "HP : " + PlayerStatus.HP + " / " + PlayerStatus.MaxHP;
				}
				if (PlayerStatus.MP >= PlayerStatus.MaxMP) {
					PlayerStatus.MP = PlayerStatus.MaxMP;
				} else {
					MP_Text.text = "MP : " + PlayerStatus.MP + " / " + PlayerStatus.MaxMP;
				}
				TalkWindow.SetActive (false);

			}
		}
	}



	//甘露
	public void OnNektar(){
		// Same flow as the elixir, but HP and MP are set to their maximums after the one-second
		// message.
		StartCoroutine ("fNektar");
		TalkWindow.SetActive (true);
	}

	public IEnumerator fNektar(){
		if (CardinalCommon.CountNektar <= 0) {
			TalkText.text = "もう持っていません  ";
			yield return new WaitForSeconds (1);
			TalkWindow.SetActive (false);
		} else {
			// As with the elixir, one full stat alone doesn't stop the item from being used.
			if (PlayerStatus.HP >= PlayerStatus.MaxHP && PlayerStatus.MP >= PlayerStatus.MaxMP) {
				TalkText.text = "既にHPが満タンです  ";
				yield return new WaitForSeconds (1);
				TalkWindow.SetActive (false);

			} else {

				//SE再生
				Sound_Drink.Play ();
				TalkText.text = "HPがとMPが完全回復  ";
				CardinalCommon.CountNektar--;
				NektarText.text = CardinalCommon.CountNektar + "個  \tHPとMPを完全回復する";
				yield return new WaitForSeconds (1);
				// Both texts and both stats go straight to their maximums, so no cap check is
				// needed.
				HP_Text.text = "HP : " + PlayerStatus.MaxHP + " / " + PlayerStatus.MaxHP;
				MP_Text.text = "MP : " + PlayerStatus.MaxMP + " / " + PlayerStatus.MaxMP;
				PlayerStatus.HP = PlayerStatus.MaxHP;
				PlayerStatus.MP = PlayerStatus.MaxMP;
				TalkWindow.SetActive (false);

			}
		}
	}



	//装備
	public void OnEquipmentButton(){
		// Sets flg_1 like the other top-level buttons. The four slot buttons below leave it as it
		// is.
		MenuImage.SetActive (false);
		EquipmentImage.SetActive (true);
		CardinalCommon.flg_1 = true;
	}

	//武器
	public void OnWeaponButton(){
		
		// Swaps the equipment panel for the weapon list. flg_1 is unchanged, so a right click
		// hides this list through the cancel branch.
		EquipmentImage.SetActive (false);
		WeaponWindow.SetActive (true);
	}

	//ショートソード
	public void OnShortSword(){
		// Weapon handlers have no already-equipped check. Each one overwrites both weapon values,
		// marks its own label with "E." and the others with "◇", and leaves exactly one weapon
		// flag true.
		PlayerStatus.MaterialWeapon = 3;
		PlayerStatus.MagicWeapon = 0;


		CardinalCommon.ShortSwordText.text = "E.ショートソード";
		CardinalCommon.CudgelText.text = "◇棍棒";
		CardinalCommon.ClaymoreText.text = "◇クレイモア";
		CardinalCommon.MithrilWandText.text = "◇ミスリルワンド";
		CardinalCommon.GungnirText.text = "◇グングニール";

		CardinalCommon.flg_Weapon_ShortSword = true;
		CardinalCommon.flg_Weapon_Cudgel = false;
		CardinalCommon.flg_Weapon_Claymore = false;
		CardinalCommon.flg_Weapon_MithrilWand = false;
		CardinalCommon.flg_Weapon_Gungnir = false;
	}
	//棍棒
	public void OnCudgel(){
		PlayerStatus.MaterialWeapon = 8;
		PlayerStatus.MagicWeapon = 2;

		CardinalCommon.ShortSwordText.text = "◇ショートソード";
		CardinalCommon.CudgelText.text = "E.棍棒";
		CardinalCommon.ClaymoreText.text = "◇クレイモア";
		CardinalCommon.MithrilWandText.text = "◇ミスリルワンド";
		CardinalCommon.GungnirText.text = "◇グングニール";

		CardinalCommon.flg_Weapon_ShortSword = false;
		CardinalCommon.flg_Weapon_Cudgel = true;
		CardinalCommon.flg_Weapon_Claymore = false;
		CardinalCommon.flg_Weapon_MithrilWand = false;
		CardinalCommon.flg_Weapon_Gungnir = false;
	}
	//クレイモア
	public void OnClaymore(){
		// Example: the claymore sets MaterialWeapon 15 and MagicWeapon 8. With Str 12 and Int 9,
		// StatusUpdate then shows attack 27 and magic attack 17.
		PlayerStatus.MaterialWeapon = 15;
		PlayerStatus.MagicWeapon = 8;

		CardinalCommon.ShortSwordText.text = "◇ショートソード";
		CardinalCommon.CudgelText.text = "◇棍棒";
		CardinalCommon.ClaymoreText.text = "E.クレイモア";
		CardinalCommon.MithrilWandText.text = "◇ミスリルワンド";
		CardinalCommon.GungnirText.text = "◇グングニール";

		CardinalCommon.flg_Weapon_ShortSword = false;
		CardinalCommon.flg_Weapon_Cudgel = false;
		CardinalCommon.flg_Weapon_Claymore = true;
		CardinalCommon.flg_Weapon_MithrilWand = false;
		CardinalCommon.flg_Weapon_Gungnir = false;
	}

	//ミスリルワンド
	public void OnMithrilWand(){
		PlayerStatus.MaterialWeapon = 17;
		PlayerStatus.MagicWeapon = 20;

		CardinalCommon.ShortSwordText.text = "◇ショートソード";
		CardinalCommon.CudgelText.text = "◇棍棒";
		CardinalCommon.ClaymoreText.text = "◇クレイモア";
		CardinalCommon.MithrilWandText.text = "E.ミスリルワンド";
		CardinalCommon.GungnirText.text = "◇グングニール";

		CardinalCommon.flg_Weapon_ShortSword = false;
		CardinalCommon.flg_Weapon_Cudgel = false;
		CardinalCommon.flg_Weapon_Claymore = false;
		CardinalCommon.flg_Weapon_MithrilWand = true;
		CardinalCommon.flg_Weapon_Gungnir = false;
	}

	//グングニール
	public void OnGungnir(){
		PlayerStatus.MaterialWeapon = 30;
		PlayerStatus.MagicWeapon = 30;

		CardinalCommon.ShortSwordText.text = "◇ショートソード";
		CardinalCommon.CudgelText.text = "◇棍棒";
		CardinalCommon.ClaymoreText.text = "◇クレイモア";
		CardinalCommon.MithrilWandText.text = "◇ミスリルワンド";
		CardinalCommon.GungnirText.text = "E.グングニール";

		CardinalCommon.flg_Weapon_ShortSword = false;
		CardinalCommon.flg_Weapon_Cudgel = false;
		CardinalCommon.flg_Weapon_Claymore = false;
		CardinalCommon.flg_Weapon_MithrilWand = false;
		CardinalCommon.flg_Weapon_Gungnir = true;
	}


	//頭部
	public void OnHeadButton(){
		// Opens the head list the same way the weapon button opens its list.
		EquipmentImage.SetActive (false);
		HeadWindow.SetActive (true);
	}
	//ブロンズキャップ
	public void OnBronzeCap(){
		// Head, armor and accessory handlers do nothing when the item is already equipped.
		// Otherwise they write the slot values, relabel all five entries and set the five flags so
		// only this one is true.
		if (CardinalCommon.flg_Head_BronzeCap == false) {
			PlayerStatus.MaterialArmor = 1;
			PlayerStatus.MagicArmor = 0;

			CardinalCommon.BronzeCapText.text = "E.ブロンズキャップ";
			CardinalCommon.HeadbandText.text = "◇鉢巻";
			CardinalCommon.IronHelmText.text = "◇アイアンヘルム";
			CardinalCommon.MithrilMaskText.text = "◇ミスリルマスク";
			CardinalCommon.HadesKabutoText.text = "◇ハデスの兜";

			CardinalCommon.flg_Head_BronzeCap = true;
			CardinalCommon.flg_Head_Headband = false;
			CardinalCommon.flg_Head_IronHelm = false;
			CardinalCommon.flg_Head_MithrilMask = false;
			CardinalCommon.flg_Head_HadesKabuto = false;
		}
	}
	//鉢巻
	public void OnHeadband(){
		if (CardinalCommon.flg_Head_Headband == false) {
			PlayerStatus.MaterialArmor = 4;
			PlayerStatus.MagicArmor = 2;

			CardinalCommon.BronzeCapText.text = "◇ブロンズキャップ";
			CardinalCommon.HeadbandText.text = "E.鉢巻";
			CardinalCommon.IronHelmText.text = "◇アイアンヘルム";
			CardinalCommon.MithrilMaskText.text = "◇ミスリルマスク";
			CardinalCommon.HadesKabutoText.text = "◇ハデスの兜";

			CardinalCommon.flg_Head_BronzeCap = false;
			CardinalCommon.flg_Head_Headband = true;
			CardinalCommon.flg_Head_IronHelm = false;
			CardinalCommon.flg_Head_MithrilMask = false;
			CardinalCommon.flg_Head_HadesKabuto = false;
		}

	}
	//アイアンヘルム
	public void OnIronHelm(){
		if (CardinalCommon.flg_Head_IronHelm == false) {
			PlayerStatus.MaterialArmor = 6;
			PlayerStatus.MagicArmor = 5;

			CardinalCommon.BronzeCapText.text = "◇ブロンズキャップ";
			CardinalCommon.HeadbandText.text = "◇鉢巻";
			CardinalCommon.IronHelmText.text = "E.アイアンヘルム";
			CardinalCommon.MithrilMaskText.text = "◇ミスリルマスク";
			CardinalCommon.HadesKabutoText.text = "◇ハデスの兜";

			CardinalCommon.flg_Head_BronzeCap = false;
			CardinalCommon.flg_Head_Headband = false;
			CardinalCommon.flg_Head_IronHelm = true;
			CardinalCommon.flg_Head_MithrilMask = false;
			CardinalCommon.flg_Head_HadesKabuto = false;
		}

	}
	//ミスリルマスク
	public void OnMithrilMask(){
		if (CardinalCommon.flg_Head_MithrilMask == false) {
			PlayerStatus.MaterialArmor = 10;
			PlayerStatus.MagicArmor = 13;
			
			CardinalCommon.BronzeCapText.text = "◇ブロンズキャップ";
			CardinalCommon.HeadbandText.text = "◇鉢巻";
			CardinalCommon.IronHelmText.text = "◇アイアンヘルム";
			CardinalCommon.MithrilMaskText.text = "E.ミスリルマスク";
			CardinalCommon.HadesKabutoText.text = "◇ハデスの兜";
			
			CardinalCommon.flg_Head_BronzeCap = false;
			CardinalCommon.flg_Head_Headband = false;
			CardinalCommon.flg_Head_IronHelm = false;
			CardinalCommon.flg_Head_MithrilMask = true;
			CardinalCommon.flg_Head_HadesKabuto = false;
		}
	}
	//ハデスの兜
	public void OnHadesKabuto(){
		if (CardinalCommon.flg_Head_HadesKabuto == false) {
			PlayerStatus.MaterialArmor = 16;
			PlayerStatus.MagicArmor = 16;
			
			CardinalCommon.BronzeCapText.text = "◇ブロンズキャップ";
			CardinalCommon.HeadbandText.text = "◇鉢巻";
			CardinalCommon.IronHelmText.text = "◇アイアンヘルム";
			CardinalCommon.MithrilMaskText.text = "◇ミスリルマスク";
			CardinalCommon.HadesKabutoText.text = "E.ハデスの兜";
			
			CardinalCommon.flg_Head_BronzeCap = false;
			CardinalCommon.flg_Head_Headband = false;
			CardinalCommon.flg_Head_IronHelm = false;
			CardinalCommon.flg_Head_MithrilMask = false;
			CardinalCommon.flg_Head_HadesKabuto = true;
		}
	}




	//鎧
	public void OnArmorButton(){
		// Armor goes in slot 2 (MaterialArmor2 and MagicArmor2), separate from the head's slot 1,
		// so both add to defence.
		EquipmentImage.SetActive (false);
		ArmorWindow.SetActive (true);
	}
	//Ｔシャツ
	public void OnTshirt(){
		// Example: the T-shirt gives 1 and 1. Switching to the barbarian armor sets slot 2 to 5
		// and 0, which replaces the values rather than adding to them.
		if (CardinalCommon.flg_Armor_Tshirt == false) {
			PlayerStatus.MaterialArmor2 = 1;
			PlayerStatus.MagicArmor2 = 1;

			CardinalCommon.TshirtText.text = "E.Tシャツ";
			CardinalCommon.BarbarianArmorText.text = "◇蛮族の鎧";
			CardinalCommon.GeneralMailText.text = "◇将軍鎧";
			CardinalCommon.MithrilSuitText.text = "◇ミスリルスーツ";
			CardinalCommon.KarnaText.text = "◇カルナ";

			CardinalCommon.flg_Armor_Tshirt = true;
			CardinalCommon.flg_Armor_BarbarianArmor = false;
			CardinalCommon.flg_Armor_GeneralMail = false;
			CardinalCommon.flg_Armor_MithrilSuit = false;
			CardinalCommon.flg_Armor_Karna = false;
		}
	}
	//蛮族の鎧
	public void OnBarbarianArmor(){
		if (CardinalCommon.flg_Armor_BarbarianArmor == false) {
			PlayerStatus.MaterialArmor2 = 5;
			PlayerStatus.MagicArmor2 = 0;
			
			CardinalCommon.TshirtText.text = "◇Tシャツ";
			CardinalCommon.BarbarianArmorText.text = "E.蛮族の鎧";
			CardinalCommon.GeneralMailText.text = "◇将軍鎧";
			CardinalCommon.MithrilSuitText.text = "◇ミスリルスーツ";
			CardinalCommon.KarnaText.text = "◇カルナ";
			
			CardinalCommon.flg_Armor_Tshirt = false;
			CardinalCommon.flg_Armor_BarbarianArmor = true;
			CardinalCommon.flg_Armor_GeneralMail = false;
			CardinalCommon.flg_Armor_MithrilSuit = false;
			CardinalCommon.flg_Armor_Karna = false;
		}
	}
	//将軍鎧
	public void OnGeneralMail(){
		if (CardinalCommon.flg_Armor_GeneralMail == false) {
			PlayerStatus.MaterialArmor2 = 7;
			PlayerStatus.MagicArmor2 = 4;
			
			CardinalCommon.TshirtText.text = "◇Tシャツ";
			CardinalCommon.BarbarianArmorText.text = "◇蛮族の鎧";
			CardinalCommon.GeneralMailText.text = "E.将軍鎧";
			CardinalCommon.MithrilSuitText.text = "◇ミスリルスーツ";
			CardinalCommon.KarnaText.text = "◇カルナ";
			
			CardinalCommon.flg_Armor_Tshirt = false;
			CardinalCommon.flg_Armor_BarbarianArmor = false;
			CardinalCommon.flg_Armor_GeneralMail = true;
			CardinalCommon.flg_Armor_MithrilSuit = false;
			CardinalCommon.flg_Armor_Karna = false;
		}
	}
	//ミスリルスーツ
	public void OnMithrilSuit(){
		if (CardinalCommon.flg_Armor_MithrilSuit == false) {
			PlayerStatus.MaterialArmor2 = 10;
			PlayerStatus.MagicArmor2 = 14;
			
			CardinalCommon.TshirtText.text = "◇Tシャツ";
			CardinalCommon.BarbarianArmorText.text = "◇蛮族の鎧";
			CardinalCommon.GeneralMailText.text = "◇将軍鎧";
			CardinalCommon.MithrilSuitText.text = "E.ミスリルスーツ";
			CardinalCommon.KarnaText.text = "◇カルナ";
			
			CardinalCommon.flg_Armor_Tshirt = false;
			CardinalCommon.flg_Armor_BarbarianArmor = false;
			CardinalCommon.flg_Armor_GeneralMail = false;
			CardinalCommon.flg_Armor_MithrilSuit = true;
			CardinalCommon.flg_Armor_Karna = false;
		}
	}
	//カルナ
	public void OnKarna(){
		if (CardinalCommon.flg_Armor_Karna == false) {
			PlayerStatus.MaterialArmor2 = 17;
			PlayerStatus.MagicArmor2 = 17;
			
			CardinalCommon.TshirtText.text = "◇Tシャツ";
			CardinalCommon.BarbarianArmorText.text = "◇蛮族の鎧";
			CardinalCommon.GeneralMailText.text = "◇将軍鎧";
			CardinalCommon.MithrilSuitText.text = "◇ミスリルスーツ";
			CardinalCommon.KarnaText.text = "E.カルナ";
			
			CardinalCommon.flg_Armor_Tshirt = false;
			CardinalCommon.flg_Armor_BarbarianArmor = false;
			CardinalCommon.flg_Armor_GeneralMail = false;
			CardinalCommon.flg_Armor_MithrilSuit = false;
			CardinalCommon.flg_Armor_Karna = true;
		}
	}



	//装身具
	public void OnAccessoryButton(){
		// Opens the accessory list. Accessories use slot 3 and RingEffect.
		EquipmentImage.SetActive (false);
		AccessoryWindow.SetActive (true);
	}
	//古びたマント
	public void OnOldCloak(){
		// Accessories write the slot 3 values. The old cloak gives 2 and 2, and the talisman gives
		// 0 and 10. Each accessory but the ring clears the ring's critical bonus.
		if (CardinalCommon.flg_Accessory_OldCloak == false) {
			PlayerStatus.MaterialArmor3 = 2;
			PlayerStatus.MagicArmor3 = 2;
			PlayerStatus.RingEffect = 0;
			
			CardinalCommon.OldCloakText.text = "E.古びたマント";
			CardinalCommon.CriticalRingText.text = "◇会心の指輪";
			CardinalCommon.VitalityPierceText.text = "◇活人のピアス";
			CardinalCommon.TalismanText.text = "◇魔除けの護符";
			CardinalCommon.BrisingamenText.text = "◇ブリ―シンガメン";
			
			CardinalCommon.flg_Accessory_OldCloak = true;
			CardinalCommon.flg_Accessory_CriticalRing = false;
			CardinalCommon.flg_Accessory_VitalityPierce = false;
			CardinalCommon.flg_Accessory_Talisman = false;
			CardinalCommon.flg_Accessory_Brisingamen = false;
		}
	}
	//会心の指輪
	public void OnCriticalRing(){
		if (CardinalCommon.flg_Accessory_CriticalRing == false) {
			// The ring gives only RingEffect, so the slot 3 values are cleared.
			PlayerStatus.RingEffect = 50;
			PlayerStatus.MaterialArmor3 = 0;
			PlayerStatus.MagicArmor3 = 0;
			
			CardinalCommon.OldCloakText.text = "◇古びたマント";
			CardinalCommon.CriticalRingText.text = "E.会心の指輪";
			CardinalCommon.VitalityPierceText.text = "◇活人のピアス";
			CardinalCommon.TalismanText.text = "◇魔除けの護符";
			CardinalCommon.BrisingamenText.text = "◇ブリ―シンガメン";
			
			CardinalCommon.flg_Accessory_OldCloak = false;
			CardinalCommon.flg_Accessory_CriticalRing = true;
			CardinalCommon.flg_Accessory_VitalityPierce = false;
			CardinalCommon.flg_Accessory_Talisman = false;
			CardinalCommon.flg_Accessory_Brisingamen = false;
		}
	}
	//活人のピアス
	public void OnVitalityPierce(){
		// This accessory changes MaxHP and MaxMP directly instead of the armor slot values, which
		// are cleared.
		if (CardinalCommon.flg_Accessory_VitalityPierce == false) {
			PlayerStatus.MaterialArmor3 = 0;
			PlayerStatus.MagicArmor3 = 0;
			PlayerStatus.RingEffect = 0;
			
			CardinalCommon.OldCloakText.text = "◇古びたマント";
			CardinalCommon.CriticalRingText.text = "◇会心の指輪";
			CardinalCommon.VitalityPierceText.text = "E.活人のピアス";
			CardinalCommon.TalismanText.text = "◇魔除けの護符";
			CardinalCommon.BrisingamenText.text = "◇ブリ―シンガメン";
			
			CardinalCommon.flg_Accessory_OldCloak = false;
			CardinalCommon.flg_Accessory_CriticalRing = false;
			CardinalCommon.flg_Accessory_VitalityPierce = true;
			CardinalCommon.flg_Accessory_Talisman = false;
			CardinalCommon.flg_Accessory_Brisingamen = false;

			// The bonus is added straight onto the maxima. Example: MaxHP 200 becomes 250 and
			// MaxMP 40 becomes 50. The guard above stops a second click from adding it twice.
			PlayerStatus.MaxHP += 50;
			PlayerStatus.MaxMP += 10;
			// Tells Update that the bonus is in place, so it can subtract it once when the
			// pierce's flag is cleared.
			i = 1;


		}
	}
	//魔除けの護符
	public void OnTalisman(){
		// The talisman adds magic defence only, and it clears the ring's bonus like the other
		// accessories.
		if (CardinalCommon.flg_Accessory_Talisman == false) {
			PlayerStatus.MaterialArmor3 = 0;
			PlayerStatus.MagicArmor3 = 10;
			PlayerStatus.RingEffect = 0;
			
			CardinalCommon.OldCloakText.text = "◇古びたマント";
			CardinalCommon.CriticalRingText.text = "◇会心の指輪";
			CardinalCommon.VitalityPierceText.text = "◇活人のピアス";
			CardinalCommon.TalismanText.text = "E.魔除けの護符";
			CardinalCommon.BrisingamenText.text = "◇ブリ―シンガメン";
			
			CardinalCommon.flg_Accessory_OldCloak = false;
			CardinalCommon.flg_Accessory_CriticalRing = false;
			CardinalCommon.flg_Accessory_VitalityPierce = false;
			CardinalCommon.flg_Accessory_Talisman = true;
			CardinalCommon.flg_Accessory_Brisingamen = false;
		}
	}
	//ブリ―シンガメン
	public void OnBrisingamen(){
		// Only the flags, labels and cleared bonuses change here. The effect comes through
		// flg_NewEvent, which Update copies from this flag every frame.
		if (CardinalCommon.flg_Accessory_Brisingamen == false) {
			PlayerStatus.MaterialArmor3 = 0;
			PlayerStatus.MagicArmor3 = 0;
			PlayerStatus.RingEffect = 0;
			
			CardinalCommon.OldCloakText.text = "◇古びたマント";
			CardinalCommon.CriticalRingText.text = "◇会心の指輪";
			CardinalCommon.VitalityPierceText.text = "◇活人のピアス";
			CardinalCommon.TalismanText.text = "◇魔除けの護符";
			CardinalCommon.BrisingamenText.text = "E.ブリ―シンガメン";
			
			CardinalCommon.flg_Accessory_OldCloak = false;
			CardinalCommon.flg_Accessory_CriticalRing = false;
			CardinalCommon.flg_Accessory_VitalityPierce = false;
			CardinalCommon.flg_Accessory_Talisman = false;
			CardinalCommon.flg_Accessory_Brisingamen = true;
		}
	}

	//スキル
	public void OnSkillButton(){
		// Like the status button, it sets flg_1 so a right click returns to the main menu.
		MenuImage.SetActive (false);
		SkillImage.SetActive (true);
		CardinalCommon.flg_1 = true;
	}


	//タイトルに戻る
	public void OnTitleButton(){
		// Opens the return-to-title prompt. The yes and no handlers below answer it.
		MenuImage.SetActive (false);
		TitleImage.SetActive (true);
		CardinalCommon.flg_1 = true;
	}

	//はい
	public void OnTileYes(){
		// Loads the scene named by this string through the scene loader, which replaces the
		// current scene.
		Application.LoadLevel ("start,g");
	}
	//いいえ
	public void OnTitleNo(){
		// This returns to the main menu and clears flg_1, so the next right click closes it.
		MenuImage.SetActive (true);
		TitleImage.SetActive (false);
		CardinalCommon.flg_1 = false;
	}







	public void Main () {

	}
}
