/*
 * Looks up world-map UI objects by hierarchy path, stores them in static fields that any script
 * can read, then deactivates every window, menu panel and detail panel so the map opens with all
 * of them closed. Start runs WorldMap once. Each Find runs before any SetActive(false).
 * GameObject.Find returns only active objects, so a lookup made after its target has been hidden
 * would come back null. The text fields keep their Text components, and they stay usable after
 * their parent panels are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

// コード縮め用

public class Find_Set : MonoBehaviour {

	// WindowImage
	public static GameObject TalkWindow;
	public static GameObject MenuWindow;

	// MenuImage
	public static GameObject MenuImage;
	public static GameObject StatusImage;
	public static GameObject ItemImage;
	public static GameObject EquipmentImage;
	public static GameObject SkillImage;
	public static GameObject SaveImage;
	public static GameObject LoadImage;
	public static GameObject TitleImage;

	// DetailImage
	public static GameObject StatusDetail;
	public static GameObject ItemDetail;
	public static GameObject EquipmentDetail;

	// PlayerStatus
	public static Text HP_Text;
	public static Text MP_Text;

	// Text
	public static Text TalkText;
	public static Text StatusDetailText;
	public static Text SaveText_1;
	public static Text SaveText_2;
	public static Text SaveText_3;
	public static Text LoadText_1;
	public static Text LoadText_2;
	public static Text LoadText_3;

	/// <summary>
	/// Runs the lookup and the hiding once, when this component starts in the loaded scene.
	/// </summary>
	void Start()
	{
		WorldMap();
	}

	/// <summary>
	/// The whole lookup block runs before the hiding block because the paths can only resolve while
	/// the objects are still active. A second call after the panels are hidden would store nulls,
	/// and its first SetActive would throw.
	/// </summary>
	public static void WorldMap()
	{
		// WindowImage
		TalkWindow = GameObject.Find("TalkWindow");
		MenuWindow = GameObject.Find("MenuWindow");

		// MenuImage
		MenuImage = GameObject.Find("MenuWindow/MenuImage");
		StatusImage = GameObject.Find("MenuWindow/StatusImage");
		ItemImage = GameObject.Find("MenuWindow/ItemImage");
		EquipmentImage = GameObject.Find("MenuWindow/EquipmentImage");
		SkillImage = GameObject.Find("MenuWindow/SkillImage");
		SaveImage = GameObject.Find("MenuWindow/SaveImage");
		LoadImage = GameObject.Find("MenuWindow/LoadImage");
		TitleImage = GameObject.Find("MenuWindow/TitleImage");

		// DetailImage
		StatusDetail = GameObject.Find("DetailWindow/StatusDetail");
		ItemDetail = GameObject.Find("DetailWindow/ItemDetail");
		EquipmentDetail = GameObject.Find("DetailWindow/EquipmentDetail");

		// PlayerStatus
		HP_Text = GameObject.Find("PlayerStatus/HP").GetComponent<Text>();
		MP_Text = GameObject.Find("PlayerStatus/MP").GetComponent<Text>();

		// Text
		TalkText = GameObject.Find("TalkWindow/TalkImage/TalkText").GetComponent<Text>();
		StatusDetailText = GameObject.Find("DetailWindow/StatusDetail/StatusText").GetComponent<Text>();
		SaveText_1 = GameObject.Find("MenuWindow/SaveImage/SaveButton_1/SaveText").GetComponent<Text>();
		SaveText_2 = GameObject.Find("MenuWindow/SaveImage/SaveButton_2/SaveText").GetComponent<Text>();
		SaveText_3 = GameObject.Find("MenuWindow/SaveImage/SaveButton_3/SaveText").GetComponent<Text>();
		LoadText_1 = GameObject.Find("MenuWindow/LoadImage/LoadButton_1/LoadText").GetComponent<Text>();
		LoadText_2 = GameObject.Find("MenuWindow/LoadImage/LoadButton_2/LoadText").GetComponent<Text>();
		LoadText_3 = GameObject.Find("MenuWindow/LoadImage/LoadButton_3/LoadText").GetComponent<Text>();

		// 非表示
		// 画像
		TalkWindow.SetActive(false);
		MenuWindow.SetActive(false);

		MenuImage.SetActive(false);
		StatusImage.SetActive(false);
		ItemImage.SetActive(false);
		EquipmentImage.SetActive(false);
		SkillImage.SetActive(false);
		SaveImage.SetActive(false);
		LoadImage.SetActive(false);
		TitleImage.SetActive(false);

		StatusDetail.SetActive(false);
		ItemDetail.SetActive(false);
		EquipmentDetail.SetActive(false);
	}

	void Update()
	{
		
	}

}
