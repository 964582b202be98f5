/*
 * Holds state shared through static fields, which keep their values across scene loads: item
 * counts shown by the battle tool menu, the equipment-detail Text labels, and one flag per piece
 * of equipment. ObjSet is the only method with behaviour. It looks up the twenty labels in the
 * equipment-detail hierarchy and marks each equipped item's label by writing its name with an "E."
 * prefix. It has to be called while that hierarchy is active in the scene, because the lookups
 * rely on GameObject.Find.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CardinalCommon : MonoBehaviour {//共通するもの

	public static GameObject WeaponWindow;

	/// <summary>
	/// The counts start at zero and, being static, keep their values across scene loads;
	/// Battle.OnToolButton prints them in front of each item's effect text.
	/// </summary>
	public static int CountHerb=0;
	public static int CountDistilledWater=0;
	public static int CountLifePotion=0;
	public static int CountManaPotion=0;
	public static int CountMaterialSift=0;
	public static int CountMagicSift=0;
	public static int CountElixir=0;
	public static int CountNektar=0;
	
	/// <summary>
	/// These label references are filled by ObjSet and point at objects of the scene where ObjSet
	/// last ran, so they have to be refreshed by calling it again after a scene change.
	/// </summary>
	public static Text ShortSwordText;
	public static Text CudgelText;
	public static Text ClaymoreText;
	public static Text MithrilWandText;
	public static Text GungnirText;

	public static Text BronzeCapText;
	public static Text HeadbandText;
	public static Text IronHelmText;
	public static Text MithrilMaskText;
	public static Text HadesKabutoText;
	
	public static Text TshirtText;
	public static Text BarbarianArmorText;
	public static Text GeneralMailText;
	public static Text MithrilSuitText;
	public static Text KarnaText;
	
	public static Text OldCloakText;
	public static Text CriticalRingText;
	public static Text VitalityPierceText;
	public static Text TalismanText;
	public static Text BrisingamenText;
	
	/// <summary>
	/// There is one flag per item, five items in each of four slots (weapon, head, armor,
	/// accessory); ObjSet reads them, and nothing in this file sets them.
	/// </summary>
	public static bool flg_Weapon_ShortSword;
	public static bool flg_Weapon_Cudgel;
	public static bool flg_Weapon_Claymore;
	public static bool flg_Weapon_MithrilWand;
	public static bool flg_Weapon_Gungnir;
	
	public static bool flg_Head_BronzeCap;
	public static bool flg_Head_Headband;
	public static bool flg_Head_IronHelm;
	public static bool flg_Head_MithrilMask;
	public static bool flg_Head_HadesKabuto;
	
	public static bool flg_Armor_Tshirt;
	public static bool flg_Armor_BarbarianArmor;
	public static bool flg_Armor_GeneralMail;
	public static bool flg_Armor_MithrilSuit;
	public static bool flg_Armor_Karna;
	
	public static bool flg_Accessory_OldCloak;
	public static bool flg_Accessory_CriticalRing;
	public static bool flg_Accessory_VitalityPierce;
	public static bool flg_Accessory_Talisman;
	public static bool flg_Accessory_Brisingamen;
	public static bool flg_1;
	public static bool flg_2;
	public static bool Menu_flg;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Each GameObject.Find returns null when its path is missing or inactive, and calling
	/// GetComponent on that null throws. For that reason the whole DetailWindow/EquipmentDetail
	/// tree and its four slot windows must be active when this runs.
	/// </summary>
	public static void ObjSet() {
		ShortSwordText = GameObject.Find( "DetailWindow/EquipmentDetail/WeaponWindow/ShortSword/Text" ).GetComponent< Text >();
		CudgelText = GameObject.Find( "DetailWindow/EquipmentDetail/WeaponWindow/Cudgel/Text" ).GetComponent< Text >();
		ClaymoreText = GameObject.Find( "DetailWindow/EquipmentDetail/WeaponWindow/Claymore/Text" ).GetComponent< Text >();
		MithrilWandText = GameObject.Find( "DetailWindow/EquipmentDetail/WeaponWindow/MithrilWand/Text" ).GetComponent< Text >();
		GungnirText = GameObject.Find( "DetailWindow/EquipmentDetail/WeaponWindow/Gungnir/Text" ).GetComponent< Text >();
		
		BronzeCapText = GameObject.Find( "DetailWindow/EquipmentDetail/HeadWindow/BronzeCap/Text" ).GetComponent< Text >();
		HeadbandText = GameObject.Find( "DetailWindow/EquipmentDetail/HeadWindow/Headband/Text" ).GetComponent< Text >();
		IronHelmText = GameObject.Find( "DetailWindow/EquipmentDetail/HeadWindow/IronHelm/Text" ).GetComponent< Text >();
		MithrilMaskText = GameObject.Find( "DetailWindow/EquipmentDetail/HeadWindow/MithrilMask/Text" ).GetComponent< Text >();
		HadesKabutoText = GameObject.Find( "DetailWindow/EquipmentDetail/HeadWindow/HadesKabuto/Text" ).GetComponent< Text >();
		
		TshirtText = GameObject.Find( "DetailWindow/EquipmentDetail/ArmorWindow/Tshirt/Text" ).GetComponent< Text >();
		BarbarianArmorText = GameObject.Find( "DetailWindow/EquipmentDetail/ArmorWindow/BarbarianArmor/Text" ).GetComponent< Text >();
		GeneralMailText = GameObject.Find( "DetailWindow/EquipmentDetail/ArmorWindow/GeneralMail/Text" ).GetComponent< Text >();
		MithrilSuitText = GameObject.Find( "DetailWindow/EquipmentDetail/ArmorWindow/MithrilSuit/Text" ).GetComponent< Text >();
		KarnaText = GameObject.Find( "DetailWindow/EquipmentDetail/ArmorWindow/Karna/Text" ).GetComponent< Text >();
		
		OldCloakText = GameObject.Find( "DetailWindow/EquipmentDetail/AccessoryWindow/OldCloak/Text" ).GetComponent< Text >();
		CriticalRingText = GameObject.Find( "DetailWindow/EquipmentDetail/AccessoryWindow/CriticalRing/Text" ).GetComponent< Text >();
		VitalityPierceText = GameObject.Find( "DetailWindow/EquipmentDetail/AccessoryWindow/VitalityPierce/Text" ).GetComponent< Text >();
		TalismanText = GameObject.Find( "DetailWindow/EquipmentDetail/AccessoryWindow/Talisman/Text" ).GetComponent< Text >();
		BrisingamenText = GameObject.Find( "DetailWindow/EquipmentDetail/AccessoryWindow/Brisingamen/Text" ).GetComponent< Text >();
		
		// Only labels whose flag is true are rewritten, and a false flag leaves its label's
		// existing text untouched, so this method only adds the marker and never removes it. Each
		// flag is tested on its own, so every true flag in a slot gets the prefix.
		if( flg_Weapon_ShortSword ) ShortSwordText.text = "E.ショートソード";
		if( flg_Weapon_Cudgel ) CudgelText.text = "E.棍棒";
		if( flg_Weapon_Claymore ) ClaymoreText.text = "E.クレイモア";
		if( flg_Weapon_MithrilWand ) MithrilWandText.text = "E.ミスリルワンド";
		if( flg_Weapon_Gungnir ) GungnirText.text = "E.グングニール";
		
		// Head slot, marked the same way as the weapons above.
		if( flg_Head_BronzeCap ) BronzeCapText.text = "E.ブロンズキャップ";
		if( flg_Head_Headband ) HeadbandText.text = "E.鉢巻";
		if( flg_Head_IronHelm ) IronHelmText.text = "E.アイアンヘルム";
		if( flg_Head_MithrilMask ) MithrilMaskText.text = "E.ミスリルマスク";
		if( flg_Head_HadesKabuto ) HadesKabutoText.text = "E.ハデスの兜";
		
		// Armor slot, marked the same way.
		if( flg_Armor_Tshirt ) TshirtText.text = "E.Tシャツ";
		if( flg_Armor_BarbarianArmor ) BarbarianArmorText.text = "E.蛮族の鎧";
		if( flg_Armor_GeneralMail ) GeneralMailText.text = "E.将軍鎧";
		if( flg_Armor_MithrilSuit ) MithrilSuitText.text = "E.ミスリルスーツ";
		if( flg_Armor_Karna ) KarnaText.text = "E.カルナ";
		
		// Accessory slot, the last of the four; the labels keep the positions set by the lookups
		// above.
		if( flg_Accessory_OldCloak ) OldCloakText.text = "E.古びたマント";
		if( flg_Accessory_CriticalRing ) CriticalRingText.text = "E.会心の指輪";
		if( flg_Accessory_VitalityPierce ) VitalityPierceText.text = "E.活人のピアス";
		if( flg_Accessory_Talisman ) TalismanText.text = "E.魔除けの護符";
		if( flg_Accessory_Brisingamen ) BrisingamenText.text = "E.ブリ―シンガメン";
	}
}
