/*
 * Runs the title screen: Start caches three overlay objects and hides them, stores the continue
 * button's Image, Text and Button in static fields, reads the save flag from PlayerPrefs and moves
 * the continue button to y = 190 when a save exists. The new-game handler writes starting values
 * into the static PlayerStatus, WorldMap and Town1 fields and loads "Prologue". The continue
 * handler copies saved values from PlayerPrefs into those same fields and loads "WorldMap". The
 * other handlers toggle the quit and delete overlays, and a confirmed delete wipes PlayerPrefs and
 * hides the overlays two seconds later through FadeOut. Because the game state lives in static
 * fields, it survives the scene load that each handler ends with.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class start : MonoBehaviour
{
	/// <summary>
	/// These three references are set only in Start, so every overlay handler below assumes Start
	/// has already run on this object.
	/// </summary>
	GameObject aoriImage;
	GameObject CheckImage;
	GameObject FinishImage;
	[System.NonSerialized]
	public static Image CountinueButtonImage;
	[System.NonSerialized]
	public static Text CountinueButtonText;
	[System.NonSerialized]
	public static Button CountinueButton;

	public start () { }

	public virtual void Awake () { }

	public virtual void Start ()
	{
		// GameObject.Find only locates active objects, so each overlay is found before it is
		// deactivated, and the reference is kept because a later Find would no longer return it.
		aoriImage = GameObject.Find ("aoriImage");
		aoriImage.SetActive (false);
		CheckImage = GameObject.Find ("CheckImage");
		CheckImage.SetActive (false);
		FinishImage = GameObject.Find ("FinishImage");
		FinishImage.SetActive (false);
		CountinueButtonImage = GameObject.Find ("Canvas/CountinueButton").GetComponent<Image>();
		CountinueButtonText = GameObject.Find ("Canvas/CountinueButton/Text").GetComponent<Text>();
		CountinueButton = GameObject.Find ("Canvas/CountinueButton").GetComponent<Button>();

		// GetInt returns 0 for a missing key, so with no save the flag is false; here any nonzero
		// value counts as saved.
		WorldMap.flg_SaveLoad = ((PlayerPrefs.GetInt ("flg_SaveLoad") != 0) ? true : false);
		if (WorldMap.flg_SaveLoad) {
			// Only the y of the button's position changes; for example, a button at (400, 120, 0)
			// ends up at (400, 190, 0). With no save it keeps its scene-authored place.
			int i = 190;
			Vector3 pos = CountinueButton.transform.position;
			pos.y = i;
			CountinueButton.transform.position = pos;
		}
	}

	public virtual void Update () { }

	/// <summary>
	/// Starts a new game by overwriting every stat and progress flag, so nothing from an earlier
	/// session or a loaded save carries into the prologue.
	/// </summary>
	public virtual void OnstartButton ()
	{
		//初期化---------
		PlayerStatus.yen = 0;
		PlayerStatus.Level = 1;
		PlayerStatus.EXP = 0;
		PlayerStatus.HP = 20;
		PlayerStatus.MP = 10;
		PlayerStatus.MaxHP = 20;
		PlayerStatus.MaxMP = 10;
		PlayerStatus.Str = 3;
		PlayerStatus.Vit = 3;
		PlayerStatus.Int = 3;
		PlayerStatus.Mdf = 3;
		PlayerStatus.Luk = 1;

		// Every town, shop and character flag goes back to false, including the one kept on Town1
		// rather than WorldMap.
		WorldMap.flg_Town2 = false;
		WorldMap.flg_Town3 = false;
		WorldMap.flg_Town4 = false;
		WorldMap.flg_Town5 = false;
		WorldMap.flg_Town6 = false;
		WorldMap.flg_Shop_ShortSword = false;
		WorldMap.flg_Shop_Cudgel = false;
		WorldMap.flg_Shop_Claymore = false;
		WorldMap.flg_Shop_MithrilWand = false;
		WorldMap.flg_Shop_Gungnir = false;
		WorldMap.flg_Shop_BronzeCap = false;
		WorldMap.flg_Shop_Headband = false;
		WorldMap.flg_Shop_IronHelm = false;
		WorldMap.flg_Shop_MithrilMask = false;
		WorldMap.flg_Shop_HadesKabuto = false;
		WorldMap.flg_Shop_Tshirt = false;
		WorldMap.flg_Shop_BarbarianArmor = false;
		WorldMap.flg_Shop_GeneralMail = false;
		WorldMap.flg_Shop_MithrilSuit = false;
		WorldMap.flg_Shop_Karna = false;
		WorldMap.flg_Shop_OldCloak = false;
		WorldMap.flg_Shop_CriticalRing = false;
		WorldMap.flg_Shop_VitalityPierce = false;
		WorldMap.flg_Shop_Talisman = false;
		WorldMap.flg_Shop_Brisingamen = false;
		WorldMap.flg_Shop_Herb = false;
		WorldMap.flg_Shop_DistilledWater = false;
		WorldMap.flg_Shop_LifePotion = false;
		WorldMap.flg_Shop_ManaPotion = false;
		WorldMap.flg_Shop_MaterialSift = false;
		WorldMap.flg_Shop_MagicSift = false;
		WorldMap.flg_Shop_Elixir = false;
		WorldMap.flg_Shop_Nektar = false;
		WorldMap.flg_Town2_SparrowMan = false;
		WorldMap.flg_Town2_FrogWoman = false;
		WorldMap.flg_Town2_Shop = false;
		WorldMap.flg_Town4_VillageHeadman4_Dead = false;
		WorldMap.flg_Town4_Carpenter_Dead = false;
		WorldMap.flg_Town4_Youth_Dead = false;
		WorldMap.flg_Town5_VillageHeadman5_Dead = false;
		WorldMap.flg_Town5_Fisherman_Dead = false;
		WorldMap.flg_Town5_Boy_Dead = false;
		WorldMap.flg_Town6_VillageHeadman6_Dead = false;
		WorldMap.flg_Town6_MachoMan_Dead = false;
		WorldMap.flg_Town6_MachoWoman_Dead = false;
		WorldMap.flg_Town6_Witch_Dead = false;
		Town1.flg_Town1_VillageHeadman = false;
		//初期化-----------

		Application.LoadLevel ("Prologue");
	}

	/// <summary>
	/// Does nothing unless Start or an earlier call found a save flag.
	/// </summary>
	public virtual void OncontinueButton ()
	{
		if (!WorldMap.flg_SaveLoad)
			return;
		// The flag is read again, and here only a stored 1 counts as true.
		WorldMap.flg_SaveLoad = ((PlayerPrefs.GetInt ("flg_SaveLoad") == 1) ? true : false);
		PlayerStatus.yen = PlayerPrefs.GetInt ("yen");
		PlayerStatus.Level = PlayerPrefs.GetInt ("Level");
		PlayerStatus.EXP = PlayerPrefs.GetInt ("EXP");
		PlayerStatus.HP = PlayerPrefs.GetInt ("HP");
		PlayerStatus.MP = PlayerPrefs.GetInt ("MP");
		PlayerStatus.MaxHP = PlayerPrefs.GetInt ("MaxHP");
		PlayerStatus.MaxMP = PlayerPrefs.GetInt ("MaxMP");
		PlayerStatus.Str = PlayerPrefs.GetInt ("Str");
		// This key is lowercase while the others match their field names; PlayerPrefs keys are
		// case-sensitive, so it must match the key the saving code writes exactly.
		PlayerStatus.Vit = PlayerPrefs.GetInt ("vit");
		PlayerStatus.Int = PlayerPrefs.GetInt ("Int");
		PlayerStatus.Mdf = PlayerPrefs.GetInt ("Mdf");
		PlayerStatus.Luk = PlayerPrefs.GetInt ("Luk");
		// Flags are stored as ints, and only 1 maps to true, so a missing key (read as 0) gives
		// false.
		Town1.flg_Town1_VillageHeadman = ((PlayerPrefs.GetInt ("flg_Town1_VillageHeadman") == 1) ? true : false);
		WorldMap.flg_Town2_SparrowMan = ((PlayerPrefs.GetInt ("flg_Town2_SparrowMan") == 1) ? true : false);
		WorldMap.flg_Town2_FrogWoman = ((PlayerPrefs.GetInt ("flg_Town2_FrogWoman") == 1) ? true : false);
		WorldMap.flg_Town2_Shop = ((PlayerPrefs.GetInt ("flg_Town2_Shop") == 1) ? true : false);
		WorldMap.flg_Town4_VillageHeadman4_Dead = ((PlayerPrefs.GetInt ("flg_Town4_VillageHeadman4_Dead") == 1) ? true : false);
		WorldMap.flg_Town5_VillageHeadman5_Dead = ((PlayerPrefs.GetInt ("flg_Town5_VillageHeadman5_Dead") == 1) ? true : false);
		WorldMap.flg_Town4_Carpenter_Dead = ((PlayerPrefs.GetInt ("flg_Town4_Carpenter_Dead") == 1) ? true : false);
		WorldMap.flg_Town4_Youth_Dead = ((PlayerPrefs.GetInt ("flg_Town4_Youth_Dead") == 1) ? true : false);
		WorldMap.flg_Town5_Fisherman_Dead = ((PlayerPrefs.GetInt ("flg_Town5_Fisherman_Dead") == 1) ? true : false);
		WorldMap.flg_Town5_Boy_Dead = ((PlayerPrefs.GetInt ("flg_Town5_Boy_Dead") == 1) ? true : false);
		WorldMap.flg_Town6_MachoMan_Dead = ((PlayerPrefs.GetInt ("flg_Town6_MachoMan_Dead") == 1) ? true : false);
		WorldMap.flg_Town6_MachoWoman_Dead = ((PlayerPrefs.GetInt ("flg_Town6_MachoWoman_Dead") == 1) ? true : false);
		WorldMap.flg_Town6_Witch_Dead = ((PlayerPrefs.GetInt ("flg_Town6_Witch_Dead") == 1) ? true : false);
		WorldMap.flg_Town6_VillageHeadman6_Dead = ((PlayerPrefs.GetInt ("flg_Town6_VillageHeadman6_Dead") == 1) ? true : false);
		WorldMap.flg_Town2 = ((PlayerPrefs.GetInt ("flg_Town2") == 1) ? true : false);
		WorldMap.flg_Town3 = ((PlayerPrefs.GetInt ("flg_Town3") == 1) ? true : false);
		WorldMap.flg_Town4 = ((PlayerPrefs.GetInt ("flg_Town4") == 1) ? true : false);
		WorldMap.flg_Town5 = ((PlayerPrefs.GetInt ("flg_Town5") == 1) ? true : false);
		WorldMap.flg_Town6 = ((PlayerPrefs.GetInt ("flg_Town6") == 1) ? true : false);
		WorldMap.flg_Shop_ShortSword = ((PlayerPrefs.GetInt ("flg_Shop_ShortSword") == 1) ? true : false);
		WorldMap.flg_Shop_Cudgel = ((PlayerPrefs.GetInt ("flg_Shop_Cudgel") == 1) ? true : false);
		WorldMap.flg_Shop_Claymore = ((PlayerPrefs.GetInt ("flg_Shop_Claymore") == 1) ? true : false);
		WorldMap.flg_Shop_MithrilWand = ((PlayerPrefs.GetInt ("flg_Shop_MithrilWand") == 1) ? true : false);
		WorldMap.flg_Shop_Gungnir = ((PlayerPrefs.GetInt ("flg_Shop_Gungnir") == 1) ? true : false);
		WorldMap.flg_Shop_BronzeCap = ((PlayerPrefs.GetInt ("flg_Shop_BronzeCap") == 1) ? true : false);
		WorldMap.flg_Shop_Headband = ((PlayerPrefs.GetInt ("flg_Shop_Headband") == 1) ? true : false);
		WorldMap.flg_Shop_IronHelm = ((PlayerPrefs.GetInt ("flg_Shop_IronHelm") == 1) ? true : false);
		WorldMap.flg_Shop_MithrilMask = ((PlayerPrefs.GetInt ("flg_Shop_MithrilMask") == 1) ? true : false);
		WorldMap.flg_Shop_HadesKabuto = ((PlayerPrefs.GetInt ("flg_Shop_HadesKabuto") == 1) ? true : false);
		WorldMap.flg_Shop_Tshirt = ((PlayerPrefs.GetInt ("flg_Shop_Tshirt") == 1) ? true : false);
		WorldMap.flg_Shop_BarbarianArmor = ((PlayerPrefs.GetInt ("flg_Shop_BarbarianArmor") == 1) ? true : false);
		WorldMap.flg_Shop_GeneralMail = ((PlayerPrefs.GetInt ("flg_Shop_GeneralMail") == 1) ? true : false);
		WorldMap.flg_Shop_MithrilSuit = ((PlayerPrefs.GetInt ("flg_Shop_MithrilSuit") == 1) ? true : false);
		WorldMap.flg_Shop_Karna = ((PlayerPrefs.GetInt ("flg_Shop_Karna") == 1) ? true : false);
		WorldMap.flg_Shop_OldCloak = ((PlayerPrefs.GetInt ("flg_Shop_OldCloak") == 1) ? true : false);
		WorldMap.flg_Shop_CriticalRing = ((PlayerPrefs.GetInt ("flg_Shop_CriticalRing") == 1) ? true : false);
		WorldMap.flg_Shop_VitalityPierce = ((PlayerPrefs.GetInt ("flg_Shop_VitalityPierce") == 1) ? true : false);
		WorldMap.flg_Shop_Talisman = ((PlayerPrefs.GetInt ("flg_Shop_Talisman") == 1) ? true : false);
		WorldMap.flg_Shop_Brisingamen = ((PlayerPrefs.GetInt ("flg_Shop_Brisingamen") == 1) ? true : false);
		WorldMap.flg_Shop_Herb = ((PlayerPrefs.GetInt ("flg_Shop_Herb") == 1) ? true : false);
		WorldMap.flg_Shop_DistilledWater = ((PlayerPrefs.GetInt ("flg_Shop_DistilledWater") == 1) ? true : false);
		WorldMap.flg_Shop_LifePotion = ((PlayerPrefs.GetInt ("flg_Shop_LifePotion") == 1) ? true : false);
		WorldMap.flg_Shop_ManaPotion = ((PlayerPrefs.GetInt ("flg_Shop_ManaPotion") == 1) ? true : false);
		WorldMap.flg_Shop_MaterialSift = ((PlayerPrefs.GetInt ("flg_Shop_MaterialSift") == 1) ? true : false);
		WorldMap.flg_Shop_MagicSift = ((PlayerPrefs.GetInt ("flg_Shop_MagicSift") == 1) ? true : false);
		WorldMap.flg_Shop_Elixir = ((PlayerPrefs.GetInt ("flg_Shop_Elixir") == 1) ? true : false);
		WorldMap.flg_Shop_Nektar = ((PlayerPrefs.GetInt ("flg_Shop_Nektar") == 1) ? true : false);
		// The load comes last so the WorldMap scene starts with every restored value already in
		// place.
		Application.LoadLevel ("WorldMap");
	}

	public virtual void OnendButton ()
	{
		// Shows the quit-confirmation overlay, which OnyesButton and OnnoButton then answer.
		aoriImage.SetActive (true);
	}

	public virtual void OnyesButton ()
	{
		// Application.Quit closes a built player but has no effect in the editor.
		Application.Quit ();
	}

	public virtual void OnnoButton ()
	{
		// Hides the overlay again and leaves the title screen as it was.
		aoriImage.SetActive (false);
	}

	public virtual void OnDeleteButton ()
	{
		// Opens the delete confirmation, answered by OnDeleteYes or OnDeleteNo.
		CheckImage.SetActive (true);
	}

	public virtual void OnDeleteYes ()
	{
		// DeleteAll removes every key this application stored in PlayerPrefs, not only the ones
		// this class reads.
		PlayerPrefs.DeleteAll ();
		FinishImage.SetActive (true);
		// Translate moves the button 1000 units along its local y axis, so it leaves its current
		// spot but stays enabled.
		CountinueButton.transform.Translate (new Vector2 (0f, 1000f));
		// Invoke finds FadeOut by its string name, so renaming that method stops the overlays from
		// closing without any compile error.
		Invoke ("FadeOut", 2f);
	}

	public virtual void OnDeleteNo ()
	{
		// Closes the confirmation and leaves PlayerPrefs untouched.
		CheckImage.SetActive (false);
	}

	public virtual void FadeOut ()
	{
		// Both overlays stay visible until this runs, about two seconds after the delete.
		CheckImage.SetActive (false);
		FinishImage.SetActive (false);
	}

	public virtual void Main () { }
}
