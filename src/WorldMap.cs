/*
 * Runs the world map scene: a right-click menu with save, load and return-to-title panels, plus
 * the on/off state of the town images. Start caches the menu objects through Find_Set, hides every
 * panel under the root, and fills the save and load button text from PlayerPrefs. Each frame,
 * Update starts MenuScreen to handle right-clicks and calls TownActive to match the town images to
 * their static flags. OnSaveYes writes PlayerStatus values and the static progress flags to
 * PlayerPrefs, with booleans stored as 1 or 0, and OnLoadYes reads them back under the same keys.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public  class WorldMap : MonoBehaviour {

	/// <summary>
	/// Root of the menu UI; every panel is looked up under it, and it stays active while its
	/// children are shown and hidden.
	/// </summary>
	private GameObject MenuWindow;
	private GameObject MenuImage;
	private GameObject SaveImage;
	private GameObject SaveCheck;
	private GameObject LoadImage;
	private GameObject LoadCheck;
	private GameObject TitleImage;
	private GameObject NoData;
	private GameObject Finish;

	/// <summary>
	/// Button labels that show the saved money, Level and EXP; LoadText is copied from SaveText in
	/// Start and in OnSaveYes.
	/// </summary>
	private Text SaveText;
	private Text LoadText;
	private Text FinishText;

	[System.NonSerialized]
	public static bool flg_1;
	[System.NonSerialized]
	public static bool flg_2;

	/// <summary>
	/// True while the main menu or a sub-panel is open and a right-click should act. The confirm
	/// dialogs clear it, so with flg_1 set no MenuScreen branch matches and right-clicks are
	/// ignored until Yes or No is pressed.
	/// </summary>
	private bool Menu_flg;

	/// <summary>
	/// Whether a save exists: read from the flg_SaveLoad key in Start and set by OnSaveYes;
	/// OnLoadYes shows NoData while it is false.
	/// </summary>
	[System.NonSerialized]
	public static bool flg_SaveLoad;

	private Image Town2;
	private Image Town3;
	private Image Town4;
	private Image Town5;
	private Image Town6;

	/// <summary>
	/// Static, so each value outlives scene loads within a run; TownActive copies these onto the
	/// Town images every frame. flg_Town4 starts true, so that town shows on a fresh run.
	/// </summary>
	[System.NonSerialized]
	public static bool flg_Town2;
	[System.NonSerialized]
	public static bool flg_Town3;
	[System.NonSerialized]
	public static bool flg_Town4 = true;
	[System.NonSerialized]
	public static bool flg_Town5;
	[System.NonSerialized]
	public static bool flg_Town6;

	/// <summary>
	/// OnSaveYes stores each shop flag as 1 or 0 under a PlayerPrefs key equal to the field name,
	/// and OnLoadYes restores it with the same key.
	/// </summary>
	[System.NonSerialized]
	public static bool flg_Shop_ShortSword;
	[System.NonSerialized]
	public static bool flg_Shop_Cudgel;
	[System.NonSerialized]
	public static bool flg_Shop_Claymore;
	[System.NonSerialized]
	public static bool flg_Shop_MithrilWand;
	[System.NonSerialized]
	public static bool flg_Shop_Gungnir;
	[System.NonSerialized]
	public static bool flg_Shop_BronzeCap;
	[System.NonSerialized]
	public static bool flg_Shop_Headband;
	[System.NonSerialized]
	public static bool flg_Shop_IronHelm;
	[System.NonSerialized]
	public static bool flg_Shop_MithrilMask;
	[System.NonSerialized]
	public static bool flg_Shop_HadesKabuto;
	[System.NonSerialized]
	public static bool flg_Shop_Tshirt;
	[System.NonSerialized]
	public static bool flg_Shop_BarbarianArmor;
	[System.NonSerialized]
	public static bool flg_Shop_GeneralMail;
	[System.NonSerialized]
	public static bool flg_Shop_MithrilSuit;
	[System.NonSerialized]
	public static bool flg_Shop_Karna;
	[System.NonSerialized]
	public static bool flg_Shop_OldCloak;
	[System.NonSerialized]
	public static bool flg_Shop_CriticalRing;
	[System.NonSerialized]
	public static bool flg_Shop_VitalityPierce;
	[System.NonSerialized]
	public static bool flg_Shop_Talisman;
	[System.NonSerialized]
	public static bool flg_Shop_Brisingamen;
	[System.NonSerialized]
	public static bool flg_Shop_Herb;
	[System.NonSerialized]
	public static bool flg_Shop_DistilledWater;
	[System.NonSerialized]
	public static bool flg_Shop_LifePotion;
	[System.NonSerialized]
	public static bool flg_Shop_ManaPotion;
	[System.NonSerialized]
	public static bool flg_Shop_MaterialSift;
	[System.NonSerialized]
	public static bool flg_Shop_MagicSift;
	[System.NonSerialized]
	public static bool flg_Shop_Elixir;
	[System.NonSerialized]
	public static bool flg_Shop_Nektar;

	[System.NonSerialized]
	public static bool flg_Town2_SparrowMan;
	[System.NonSerialized]
	public static bool flg_Town2_FrogWoman;
	[System.NonSerialized]
	public static bool flg_Town2_Shop;

	/// <summary>
	/// Per-town death flags are saved and loaded the same way; the save and load code lists them in
	/// a different order, but each key still matches its field.
	/// </summary>
	[System.NonSerialized]
	public static bool flg_Town4_VillageHeadman4_Dead;
	[System.NonSerialized]
	public static bool flg_Town4_Carpenter_Dead;
	[System.NonSerialized]
	public static bool flg_Town4_Youth_Dead;

	[System.NonSerialized]
	public static bool flg_Town5_VillageHeadman5_Dead;
	[System.NonSerialized]
	public static bool flg_Town5_Fisherman_Dead;
	[System.NonSerialized]
	public static bool flg_Town5_Boy_Dead;

	[System.NonSerialized]
	public static bool flg_Town6_VillageHeadman6_Dead;
	[System.NonSerialized]
	public static bool flg_Town6_MachoMan_Dead;
	[System.NonSerialized]
	public static bool flg_Town6_MachoWoman_Dead;
	[System.NonSerialized]
	public static bool flg_Town6_Witch_Dead;


	public virtual void Start()
	{
		PlayerStatus.MSift ();
		// Must run before the text assignments below, which use the SaveText and LoadText it
		// fills.
		Find_Set ();

		// A missing key reads as 0, so on a first run this is false and the save button shows
		// NoData.
		flg_SaveLoad = (PlayerPrefs.GetInt ("flg_SaveLoad") == 1 ? true : false);
		if ( flg_SaveLoad == false)
			SaveText.text = "NoData";

		if (flg_SaveLoad == true)
		SaveText.text = " 所持金 : "+ PlayerPrefs.GetInt("yen")
				+ "\n Level　: " + PlayerPrefs.GetInt("Level")
				+ "\n EXP　 : " + PlayerPrefs.GetInt("EXP");
		
		LoadText.text = SaveText.text;

		// Both are cleared so the first right-click opens the main menu.
		flg_1 = false;
		flg_2 = false;


	}

	/// <summary>
	/// GameObject.Find only returns active objects, so every path here must be active when the
	/// scene starts; a missing one makes GetComponent or SetActive throw a NullReferenceException.
	/// The hiding comes after all lookups because a hidden object could no longer be found.
	/// </summary>
	public virtual void Find_Set()
	{
		MenuWindow = GameObject.Find ("MenuWindow");
		MenuImage = GameObject.Find ("MenuWindow/MenuImage");
		SaveImage = GameObject.Find ("MenuWindow/SaveImage");
		SaveCheck = GameObject.Find ("MenuWindow/SaveCheck");
		LoadImage = GameObject.Find ("MenuWindow/LoadImage");
		LoadCheck = GameObject.Find ("MenuWindow/LoadCheck");
		TitleImage = GameObject.Find ("MenuWindow/TitleImage");
		NoData = GameObject.Find ("MenuWindow/NoData");
		Finish = GameObject.Find ("MenuWindow/Finish");

		SaveText = GameObject.Find ("MenuWindow/SaveImage/SaveButton/Text").GetComponent<Text> ();
		LoadText = GameObject.Find ("MenuWindow/LoadImage/LoadButton/Text").GetComponent<Text> ();
		FinishText = GameObject.Find ("MenuWindow/Finish/Text").GetComponent<Text> ();

		this.Town2 = GameObject.Find ("Towns/Town2").GetComponent<Image> ();
		this.Town3 = GameObject.Find ("Towns/Town3").GetComponent<Image> ();
		this.Town4 = GameObject.Find ("Towns/Town4").GetComponent<Image> ();
		this.Town5 = GameObject.Find ("Towns/Town5").GetComponent<Image> ();
		this.Town6 = GameObject.Find ("Towns/Town6").GetComponent<Image> ();

		// MenuWindow itself is left active, so its children can be shown later without another
		// lookup.
		MenuImage.SetActive (false);
		SaveImage.SetActive (false);
		SaveCheck.SetActive (false);
		LoadImage.SetActive (false);
		LoadCheck.SetActive (false);
		TitleImage.SetActive (false);
		NoData.SetActive (false);
		Finish.SetActive (false);
	}
	/// <summary>
	/// A new MenuScreen coroutine starts every frame, and each one only acts on the frame the right
	/// button goes down; TownActive keeps the town images in step with flags changed by a load.
	/// </summary>
	public virtual void Update()
	{
		StartCoroutine (MenuScreen ());
		TownActive ();

	}
	/// <summary>
	/// Handles three right-click cases: open the main menu when nothing is open, close it when it
	/// is open, or return from a sub-panel (flg_1) to the main menu.
	/// </summary>
	public virtual IEnumerator MenuScreen()
	{
		if (flg_1 == false && flg_2 == false && Menu_flg == false &&  Input.GetMouseButtonDown (1)) {
			MenuImage.SetActive (true);
			// Yielding before setting Menu_flg keeps the same click from matching the close branch
			// below. When the coroutine resumes, a frame or more later, GetMouseButtonDown(1) is
			// false. Without the wait, one click would open the menu and close it again.
			yield return new WaitForSeconds (0.01f);
			Menu_flg = true;
		}

		if (flg_1 == false && flg_2 == false && Menu_flg == true && Input.GetMouseButtonDown (1)) {
			MenuImage.SetActive (false);
			Menu_flg = false;
		}

		// Reached from a save, load or title panel, and also hides NoData. SaveCheck and LoadCheck
		// are left alone because Menu_flg is false while they show, so this branch cannot fire
		// then.
		if (flg_1 == true && Menu_flg == true && Input.GetMouseButtonDown (1)) {
			MenuWindow.SetActive (true);
			MenuImage.SetActive (true);
			SaveImage.SetActive (false);
			LoadImage.SetActive (false);
			TitleImage.SetActive (false);
			NoData.SetActive (false);
			flg_1 = false;		
		}

	}
	/// <summary>
	/// Shows each town's image while its flag is set and hides it otherwise, so a load that
	/// clears a town flag hides that town at once.
	/// </summary>
	public virtual void TownActive()
	{
		Town2.enabled = flg_Town2;

		Town3.enabled = flg_Town3;

		Town4.enabled = flg_Town4;

		Town5.enabled = flg_Town5;

		Town6.enabled = flg_Town6;

	}


	/// <summary>
	/// flg_1 marks the sub-panel as open, so a right-click returns to the main menu through
	/// MenuScreen's third branch.
	/// </summary>
	public virtual void OnSaveButton()
	{
		MenuImage.SetActive (false);
		SaveImage.SetActive (true);
		flg_1 = true;
	}
	/// <summary>
	/// Clearing Menu_flg while the confirm dialog shows makes MenuScreen ignore right-clicks.
	/// </summary>
	public virtual void OnSave()
	{
		SaveImage.SetActive (false);
		SaveCheck.SetActive (true);
		Menu_flg = false;
	}
	/// <summary>
	/// Writes the save slot: flg_SaveLoad, the PlayerStatus numbers and the progress flags, with
	/// booleans stored as 1 or 0. Stats are cast to int, which drops any fractional part. Keys must
	/// match OnLoadYes exactly. It then refreshes both button labels, returns to the save panel and
	/// shows the finish message for two seconds.
	/// </summary>
	public virtual void OnSaveYes()
	{
		flg_SaveLoad = true;
		PlayerPrefs.SetInt ("flg_SaveLoad", flg_SaveLoad==true? 1 : 0);

		PlayerPrefs.SetInt ("yen", PlayerStatus.yen);
		PlayerPrefs.SetInt ("Level", PlayerStatus.Level);
		PlayerPrefs.SetInt ("EXP", PlayerStatus.EXP);
		PlayerPrefs.SetInt ("HP", PlayerStatus.HP);
		PlayerPrefs.SetInt ("MP", PlayerStatus.MP);
		PlayerPrefs.SetInt ("MaxHP", PlayerStatus.MaxHP);
		PlayerPrefs.SetInt ("MaxMP", PlayerStatus.MaxMP);
		PlayerPrefs.SetInt ("Str", (int)PlayerStatus.Str);
		// The key is lowercase vit; OnLoadYes reads the same spelling, so both sides must change
		// together.
		PlayerPrefs.SetInt ("vit", (int)PlayerStatus.Vit);
		PlayerPrefs.SetInt ("Int", (int)PlayerStatus.Int);
		PlayerPrefs.SetInt ("Mdf", (int)PlayerStatus.Mdf);
		PlayerPrefs.SetInt ("Luk", (int)PlayerStatus.Luk);

		PlayerPrefs.SetInt ("flg_Town1_VillageHeadman", Town1.flg_Town1_VillageHeadman==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Town2_SparrowMan", flg_Town2_SparrowMan==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town2_FrogWoman", flg_Town2_FrogWoman==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town2_Shop", flg_Town2_Shop==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Town4_VillageHeadman4_Dead", flg_Town4_VillageHeadman4_Dead==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town4_Carpenter_Dead", flg_Town4_Carpenter_Dead==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town4_Youth_Dead", flg_Town4_Youth_Dead==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Town5_VillageHeadman5_Dead", flg_Town5_VillageHeadman5_Dead==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town5_Fisherman_Dead", flg_Town5_Fisherman_Dead==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town5_Boy_Dead", flg_Town5_Boy_Dead==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Town6_MachoMan_Dead", flg_Town6_MachoMan_Dead==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town6_MachoWoman_Dead", flg_Town6_MachoWoman_Dead==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town6_Witch_Dead", flg_Town6_Witch_Dead==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town6_VillageHeadman6_Dead", flg_Town6_VillageHeadman6_Dead==true? 1 : 0);


		PlayerPrefs.SetInt ("flg_Town2", flg_Town2==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town3", flg_Town3==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town4", flg_Town4==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town5", flg_Town5==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Town6", flg_Town6==true? 1 : 0);



		PlayerPrefs.SetInt ("flg_Shop_ShortSword", flg_Shop_ShortSword==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Cudgel", flg_Shop_Cudgel==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Claymore", flg_Shop_Claymore==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_MithrilWand", flg_Shop_MithrilWand==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Gungnir", flg_Shop_Gungnir==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Shop_BronzeCap", flg_Shop_BronzeCap==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Headband", flg_Shop_Headband==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_IronHelm", flg_Shop_IronHelm==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_MithrilMask", flg_Shop_MithrilMask==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_HadesKabuto", flg_Shop_HadesKabuto==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Shop_Tshirt", flg_Shop_Tshirt==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_BarbarianArmor", flg_Shop_BarbarianArmor==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_GeneralMail", flg_Shop_GeneralMail==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_MithrilSuit", flg_Shop_MithrilSuit==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Karna", flg_Shop_Karna==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Shop_OldCloak", flg_Shop_OldCloak==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_CriticalRing", flg_Shop_CriticalRing==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_VitalityPierce", flg_Shop_VitalityPierce==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Talisman", flg_Shop_Talisman==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Brisingamen", flg_Shop_Brisingamen==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Shop_Herb", flg_Shop_Herb==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_DistilledWater", flg_Shop_DistilledWater==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_LifePotion", flg_Shop_LifePotion==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_ManaPotion", flg_Shop_ManaPotion==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_MaterialSift", flg_Shop_MaterialSift==true? 1 : 0);

		PlayerPrefs.SetInt ("flg_Shop_MagicSift", flg_Shop_MagicSift==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Elixir", flg_Shop_Elixir==true? 1 : 0);
		PlayerPrefs.SetInt ("flg_Shop_Nektar", flg_Shop_Nektar==true? 1 : 0);

		// Built from the live values just stored, so it matches what Start would read back in a
		// later run.
		SaveText.text = " 所持金 : "+ PlayerStatus.yen
				+ "\n Level　: " + PlayerStatus.Level
				+ "\n EXP　 : " + PlayerStatus.EXP;
		LoadText.text = SaveText.text;

		SaveImage.SetActive (true);
		SaveCheck.SetActive (false);
		// Menu_flg goes back to true while flg_1 is still set, so a right-click returns to the
		// main menu.
		Menu_flg = true;
		Finish.SetActive (true);
		FinishText.text = "セーブしました。";
		// Invoke finds FinishEnd by its name string, so renaming that method breaks this call.
		Invoke("FinishEnd",2);
	}
	/// <summary>
	/// Cancel returns to the save panel; flg_1 is still set, so a right-click then goes back to the
	/// main menu.
	/// </summary>
	public virtual void OnSaveNo()
	{
		SaveImage.SetActive (true);
		SaveCheck.SetActive (false);		
		Menu_flg = true;
	}
	public virtual void OnLoadButton()
	{
		MenuImage.SetActive (false);
		LoadImage.SetActive (true);
		flg_1 = true;

	}
	public virtual void OnLoad()
	{
		LoadImage.SetActive (false);
		LoadCheck.SetActive (true);
		Menu_flg = false;

	}
	/// <summary>
	/// With no save yet, shows NoData instead and sets Menu_flg, so a right-click hides NoData and
	/// returns to the main menu. Otherwise it reads back what OnSaveYes wrote, using the same keys.
	/// A flag is true only when its stored value is exactly 1, so a missing key gives false for
	/// flags and 0 for numbers.
	/// </summary>
	public virtual void OnLoadYes()
	{
		if (flg_SaveLoad == false) {
			LoadCheck.SetActive (false);
			NoData.SetActive (true);
			Menu_flg = true;

		} else {

			PlayerStatus.yen = PlayerPrefs.GetInt ("yen");
			PlayerStatus.Level = PlayerPrefs.GetInt ("Level");
			PlayerStatus.EXP = PlayerPrefs.GetInt ("EXP");
			PlayerStatus.HP = PlayerPrefs.GetInt ("HP");
			PlayerStatus.MP = PlayerPrefs.GetInt ("MP");
			PlayerStatus.MaxHP = PlayerPrefs.GetInt ("MaxHP");
			PlayerStatus.MaxMP = PlayerPrefs.GetInt ("MaxMP");
			PlayerStatus.Str = PlayerPrefs.GetInt ("Str");
			PlayerStatus.Vit = PlayerPrefs.GetInt ("vit");
			PlayerStatus.Int = PlayerPrefs.GetInt ("Int");
			PlayerStatus.Mdf = PlayerPrefs.GetInt ("Mdf");
			PlayerStatus.Luk = PlayerPrefs.GetInt ("Luk");


			flg_SaveLoad = (PlayerPrefs.GetInt ("flg_SaveLoad") == 1 ? true : false);


			Town1.flg_Town1_VillageHeadman = (PlayerPrefs.GetInt ("flg_Town1_VillageHeadman") == 1 ? true : false);

			flg_Town2_SparrowMan = (PlayerPrefs.GetInt ("flg_Town2_SparrowMan") == 1 ? true : false);
			flg_Town2_FrogWoman = (PlayerPrefs.GetInt ("flg_Town2_FrogWoman") == 1 ? true : false);
			flg_Town2_Shop = (PlayerPrefs.GetInt ("flg_Town2_Shop") == 1 ? true : false);

			flg_Town4_VillageHeadman4_Dead = (PlayerPrefs.GetInt ("flg_Town4_VillageHeadman4_Dead") == 1 ? true : false);
			flg_Town5_VillageHeadman5_Dead = (PlayerPrefs.GetInt ("flg_Town5_VillageHeadman5_Dead") == 1 ? true : false);
			flg_Town4_Carpenter_Dead = (PlayerPrefs.GetInt ("flg_Town4_Carpenter_Dead") == 1 ? true : false);
			flg_Town4_Youth_Dead = (PlayerPrefs.GetInt ("flg_Town4_Youth_Dead") == 1 ? true : false);

			flg_Town5_Fisherman_Dead = (PlayerPrefs.GetInt ("flg_Town5_Fisherman_Dead") == 1 ? true : false);
			flg_Town5_Boy_Dead = (PlayerPrefs.GetInt ("flg_Town5_Boy_Dead") == 1 ? true : false);

			flg_Town6_MachoMan_Dead = (PlayerPrefs.GetInt ("flg_Town6_MachoMan_Dead") == 1 ? true : false);
			flg_Town6_MachoWoman_Dead = (PlayerPrefs.GetInt ("flg_Town6_MachoWoman_Dead") == 1 ? true : false);
			flg_Town6_Witch_Dead = (PlayerPrefs.GetInt ("flg_Town6_Witch_Dead") == 1 ? true : false);
			flg_Town6_VillageHeadman6_Dead = (PlayerPrefs.GetInt ("flg_Town6_VillageHeadman6_Dead") == 1 ? true : false);


			// Town flags restored here take effect when TownActive shows or hides the images on
			// the next Update.
			flg_Town2 = (PlayerPrefs.GetInt ("flg_Town2") == 1 ? true : false);
			flg_Town3 = (PlayerPrefs.GetInt ("flg_Town3") == 1 ? true : false);
			flg_Town4 = (PlayerPrefs.GetInt ("flg_Town4") == 1 ? true : false);
			flg_Town5 = (PlayerPrefs.GetInt ("flg_Town5") == 1 ? true : false);
			flg_Town6 = (PlayerPrefs.GetInt ("flg_Town6") == 1 ? true : false);

			flg_Shop_ShortSword = (PlayerPrefs.GetInt ("flg_Shop_ShortSword") == 1 ? true : false);
			flg_Shop_Cudgel = (PlayerPrefs.GetInt ("flg_Shop_Cudgel") == 1 ? true : false);
			flg_Shop_Claymore = (PlayerPrefs.GetInt ("flg_Shop_Claymore") == 1 ? true : false);
			flg_Shop_MithrilWand = (PlayerPrefs.GetInt ("flg_Shop_MithrilWand") == 1 ? true : false);
			flg_Shop_Gungnir = (PlayerPrefs.GetInt ("flg_Shop_Gungnir") == 1 ? true : false);
			flg_Shop_BronzeCap = (PlayerPrefs.GetInt ("flg_Shop_BronzeCap") == 1 ? true : false);
			flg_Shop_Headband = (PlayerPrefs.GetInt ("flg_Shop_Headband") == 1 ? true : false);
			flg_Shop_IronHelm = (PlayerPrefs.GetInt ("flg_Shop_IronHelm") == 1 ? true : false);
			flg_Shop_MithrilMask = (PlayerPrefs.GetInt ("flg_Shop_MithrilMask") == 1 ? true : false);
			flg_Shop_HadesKabuto = (PlayerPrefs.GetInt ("flg_Shop_HadesKabuto") == 1 ? true : false);
			flg_Shop_Tshirt = (PlayerPrefs.GetInt ("flg_Shop_Tshirt") == 1 ? true : false);
			flg_Shop_BarbarianArmor = (PlayerPrefs.GetInt ("flg_Shop_BarbarianArmor") == 1 ? true : false);
			flg_Shop_GeneralMail = (PlayerPrefs.GetInt ("flg_Shop_GeneralMail") == 1 ? true : false);
			flg_Shop_MithrilSuit = (PlayerPrefs.GetInt ("flg_Shop_MithrilSuit") == 1 ? true : false);
			flg_Shop_Karna = (PlayerPrefs.GetInt ("flg_Shop_Karna") == 1 ? true : false);
			flg_Shop_OldCloak = (PlayerPrefs.GetInt ("flg_Shop_OldCloak") == 1 ? true : false);
			flg_Shop_CriticalRing = (PlayerPrefs.GetInt ("flg_Shop_CriticalRing") == 1 ? true : false);
			flg_Shop_VitalityPierce = (PlayerPrefs.GetInt ("flg_Shop_VitalityPierce") == 1 ? true : false);
			flg_Shop_Talisman = (PlayerPrefs.GetInt ("flg_Shop_Talisman") == 1 ? true : false);
			flg_Shop_Brisingamen = (PlayerPrefs.GetInt ("flg_Shop_Brisingamen") == 1 ? true : false);
			flg_Shop_Herb = (PlayerPrefs.GetInt ("flg_Shop_Herb") == 1 ? true : false);
			flg_Shop_DistilledWater = (PlayerPrefs.GetInt ("flg_Shop_DistilledWater") == 1 ? true : false);
			flg_Shop_LifePotion = (PlayerPrefs.GetInt ("flg_Shop_LifePotion") == 1 ? true : false);
			flg_Shop_ManaPotion = (PlayerPrefs.GetInt ("flg_Shop_ManaPotion") == 1 ? true : false);
			flg_Shop_MaterialSift = (PlayerPrefs.GetInt ("flg_Shop_MaterialSift") == 1 ? true : false);
			flg_Shop_MagicSift = (PlayerPrefs.GetInt ("flg_Shop_MagicSift") == 1 ? true : false);
			flg_Shop_Elixir = (PlayerPrefs.GetInt ("flg_Shop_Elixir") == 1 ? true : false);
			flg_Shop_Nektar = (PlayerPrefs.GetInt ("flg_Shop_Nektar") == 1 ? true : false);

		



			// Follows the same return path as a save: the load panel shows, right-click is enabled
			// again, and FinishEnd hides the message after two seconds.
			LoadImage.SetActive (true);
			LoadCheck.SetActive (false);
			flg_SaveLoad = true;
			Menu_flg = true;
			Finish.SetActive (true);
			FinishText.text = "ロードしました。";
			Invoke ("FinishEnd", 2);
		}
	}
	/// <summary>
	/// Cancel keeps flg_1 set, so a right-click returns to the main menu.
	/// </summary>
	public virtual void OnLoadNo()
	{
		LoadImage.SetActive (true);
		LoadCheck.SetActive (false);
		Menu_flg = true;
	}
	public virtual void OnTitleButton()
	{
		MenuImage.SetActive (false);
		TitleImage.SetActive (true);
		flg_1 = true;
	}
	/// <summary>
	/// Loads the scene named start,g, which must be in the build settings.
	/// </summary>
	public virtual void OnTitleYes()
	{
		Application.LoadLevel ("start,g");
	}
	/// <summary>
	/// Clears flg_1 with the main menu shown again, so a later right-click closes it.
	/// </summary>
	public virtual void OnTitleNo()
	{
		MenuImage.SetActive (true);
		TitleImage.SetActive (false);
		flg_1 = false;
	}
	/// <summary>
	/// Called by Invoke two seconds after a save or load.
	/// </summary>
	public virtual void FinishEnd()
	{
		Finish.SetActive (false);
	}
	/// <summary>
	/// Each OnTownN loads the scene TownMapN. Town1 has no image or flag in this class, so
	/// TownActive never hides it.
	/// </summary>
	public virtual void OnTown1()
	{
		Application.LoadLevel ("TownMap1");
	}
	public virtual void OnTown2()
	{
		Application.LoadLevel ("TownMap2");
	}
	public virtual void OnTown3()
	{
		Application.LoadLevel ("TownMap3");
	}
	public virtual void OnTown4()
	{
		Application.LoadLevel ("TownMap4");
	}
	public virtual void OnTown5()
	{
		Application.LoadLevel ("TownMap5");
	}
	public virtual void OnTown6()
	{
		Application.LoadLevel ("TownMap6");
	}


}
