/*
 * Holds static references to world-map UI objects through two separate steps. FindObj resolves
 * hierarchy paths into the static fields, and SetObj deactivates the windows and panels. FindObj
 * has to run first, while every target is still active. GameObject.Find skips inactive objects,
 * and SetObj dereferences each field. The MonoBehaviour callbacks are empty, so some other code
 * must invoke both methods in that order.
 */
using UnityEngine;
using UnityEngine.UI;

// コード縮め
// セーブロード

public class Initialize : MonoBehaviour {

	// WindowImage
	public static GameObject TalkWindow;
	public static GameObject MenuWindow;

	// MenuImage
	public static GameObject MenuImage;
	public static GameObject StatusImage;
	public static GameObject EquipmentImage;
	public static GameObject SkillImage;
	public static GameObject SaveImage;
	public static GameObject LoadImage;
	public static GameObject TitleImage;

	// DetailImage
	public static GameObject StatusDetail;
	public static GameObject ItemDetail;

	// PlayerStatus
	public static Text HP_Text;
	public static Text MP_Text;
	public static int yen;

	// Text
	public static Text TalkText;
	public static Text StatusImageText;
	public static Text HerbText;
	public static Text DistilledWaterText;
	public static Text SaveText;
	public static Text LoadText;

	/// <summary>
	/// These four panels sit under DetailWindow/EquipmentDetail. WeaponWindow also holds the
	/// ShortSword label.
	/// </summary>
	public static GameObject WeaponWindow;
	public static Text ShortSwordText;

	public static GameObject HeadWindow;
	public static GameObject ArmorWindow;
	public static GameObject AccessoryWindow;

	void Start() {}

	void Update(){}


	/// <summary>
	/// Only fills fields and changes no visibility. Calling it again after SetObj has hidden the
	/// panels returns null for each hidden path, and the GetComponent chains on those paths throw.
	/// </summary>
	public static void FindObj()
	{
		// WindowImage
		TalkWindow = GameObject.Find("TalkWindow");
		MenuWindow = GameObject.Find("MenuWindow");

		// MenuImage
		MenuImage = GameObject.Find("MenuWindow/MenuImage");
		StatusImage = GameObject.Find("MenuWindow/StatusImage");
		EquipmentImage = GameObject.Find("MenuWindow/EquipmentImage");
		SkillImage = GameObject.Find("MenuWindow/SkillImage");
		SaveImage = GameObject.Find("MenuWindow/SaveImage");
		LoadImage = GameObject.Find("MenuWindow/LoadImage");
		TitleImage = GameObject.Find("MenuWindow/TitleImage");

		// DetailImage
		StatusDetail = GameObject.Find("DetailWindow/StatusDetail");
		ItemDetail = GameObject.Find("DetailWindow/ItemDetail");

		// PlayerStatus
		HP_Text = GameObject.Find("PlayerStatus/HP").GetComponent<Text>();
		MP_Text = GameObject.Find("PlayerStatus/MP").GetComponent<Text>();

		// Text
		TalkText = GameObject.Find("TalkWindow/TalkImage/TalkText").GetComponent<Text>();
		StatusImageText = GameObject.Find("MenuWindow/StatusImage/Text").GetComponent<Text>();
		HerbText = GameObject.Find("DetailWindow/ItemDetail/Herb/Text").GetComponent<Text>();
		DistilledWaterText = GameObject.Find("DetailWindow/ItemDetail/DistilledWater/Text").GetComponent<Text>();
		SaveText = GameObject.Find("MenuWindow/SaveImage/SaveButton/Text").GetComponent<Text>();
		LoadText = GameObject.Find("MenuWindow/LoadImage/LoadButton/Text").GetComponent<Text>();

		// Equipment
		// Stategy時のEquipment Window表示
		WeaponWindow = GameObject.Find("DetailWindow/EquipmentDetail/WeaponWindow");
		ShortSwordText = GameObject.Find("DetailWindow/EquipmentDetail/WeaponWindow/ShortSword/Text").GetComponent<Text>();
		 
		HeadWindow = GameObject.Find("DetailWindow/EquipmentDetail/HeadWindow");
		ArmorWindow = GameObject.Find("DetailWindow/EquipmentDetail/ArmorWindow");
		AccessoryWindow = GameObject.Find("DetailWindow/EquipmentDetail/AccessoryWindow");
	}

	/// <summary>
	/// Hides the panels found by FindObj. StatusDetail is found but not touched here, so it keeps
	/// whatever state the scene gave it. A field that FindObj left null makes its SetActive call
	/// throw and stops the remaining hides.
	/// </summary>
	public static void SetObj()
	{
		TalkWindow.SetActive(false);
		MenuWindow.SetActive(false);
		
		MenuImage.SetActive(false);
		StatusImage.SetActive(false);
		EquipmentImage.SetActive(false);
		SkillImage.SetActive(false);
		SaveImage.SetActive(false);
		LoadImage.SetActive(false);
		TitleImage.SetActive(false);
		
		ItemDetail.SetActive(false);
		
		WeaponWindow.SetActive(false);
		HeadWindow.SetActive(false);
		ArmorWindow.SetActive(false);
		AccessoryWindow.SetActive(false);
	}

}	
