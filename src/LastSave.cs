/*
 * Drives the save screen. Start caches the panels, hides the save summary and finish message, and
 * clears one Town6 flag. OnSaveYes writes the player's stats and every world, town and shop flag
 * into PlayerPrefs, then shows the summary and the completion message. Update then waits for a
 * left click to load the start scene. OnSaveNo instead loads the same scene after one second.
 * flg_Yes and flg_No lock each other out, so only the first button pressed takes effect.
 */
using UnityEngine;
using UnityEngine.UI;

// セーブロード完了以降

public class LastSave : MonoBehaviour {

	GameObject SaveImage;
	Text SaveText;
	GameObject SaveCheck;

	GameObject Finish;
	Text FinishText;
	/// <summary>
	/// Set by OnSaveYes. It blocks OnSaveNo and lets Update react to the next click.
	/// </summary>
	bool flg_Yes;
	/// <summary>
	/// Set by OnSaveNo to keep a later Yes from saving during the one-second delay.
	/// </summary>
	bool flg_No;

	void Start() 
	{
			SaveImage = GameObject.Find("MenuWindow/SaveImage");                         // セーブを決定する前
			SaveText = GameObject.Find("MenuWindow/SaveImage/Text").GetComponent<Text>();
			// Hidden after the Text lookup because Find can no longer reach children of an
			// inactive object.
			SaveImage.SetActive(false);
		
			// SaveCheck stays visible here and is hidden only once the player confirms.
			SaveCheck = GameObject.Find("MenuWindow/SaveCheck");                         // セーブするか選択する所

			Finish = GameObject.Find("MenuWindow/Finish");                               // セーブ完了後
			FinishText = GameObject.Find("MenuWindow/Finish/Text").GetComponent<Text>();
			Finish.SetActive(false);

			// Cleared before any save, so OnSaveYes writes 0 for this key unless other code sets
			// the flag again in between.
			WorldMap.flg_Town6_VillageHeadman6_Dead = false;
	}

	void Update()
	{
        // セーブしたときにマウスをクリックして、Start画面へ移行
        if(flg_Yes)
		{
			// Checked only while flg_Yes is set, so a click leaves the screen only after a save
			// has finished.
			if(Input.GetMouseButtonDown(0))
				Application.LoadLevel("start,g");
		}
	}

	public void OnSaveYes() 
	{
		// A pending No wins, and the save is skipped during the delayed scene change.
		if(flg_No)
			return;
		
		flg_Yes = true;
		SaveImage.SetActive(true);
		SaveCheck.SetActive(false);

		// Set before writing, so the saved flg_SaveLoad key is always 1.
		WorldMap.flg_SaveLoad = true;

		// プレイヤーステータス
		PlayerPrefs.SetInt("yen", PlayerStatus.yen);
		PlayerPrefs.SetInt("Level", PlayerStatus.Level);
		PlayerPrefs.SetInt("EXP", PlayerStatus.EXP);
		PlayerPrefs.SetInt("HP", PlayerStatus.HP);
		PlayerPrefs.SetInt("MP", PlayerStatus.MP);
		PlayerPrefs.SetInt("MaxHP", PlayerStatus.MaxHP);
		PlayerPrefs.SetInt("MaxMP", PlayerStatus.MaxMP);
		// These stats are cast to int before storing, and the cast drops any fraction toward zero.
		// For example, 12.7 is stored as 12.
		PlayerPrefs.SetInt("Str", (int)PlayerStatus.Str);
		PlayerPrefs.SetInt("vit", (int)PlayerStatus.Vit);
		PlayerPrefs.SetInt("Int", (int)PlayerStatus.Int);
		PlayerPrefs.SetInt("Mdf", (int)PlayerStatus.Mdf);
		PlayerPrefs.SetInt("Luk", (int)PlayerStatus.Luk);

		// セーブ・ロード
		PlayerPrefs.SetInt("flg_SaveLoad", WorldMap.flg_SaveLoad ? 1 : 0);
		
		// TOWN1
		// Human・VillageHeadman
		PlayerPrefs.SetInt("flg_Town1_VillageHeadman", Town1.flg_Town1_VillageHeadman ? 1 : 0);

		// TOWN2
		// Human・SparrowMan
		PlayerPrefs.SetInt("flg_Town2_SparrowMan", WorldMap.flg_Town2_SparrowMan ? 1 : 0);

		// Human・FrogWoman
		PlayerPrefs.SetInt("flg_Town2_FrogWoman", WorldMap.flg_Town2_FrogWoman ? 1 : 0);

		// Shop
		PlayerPrefs.SetInt("flg_Town2_Shop", WorldMap.flg_Town2_Shop ? 1 : 0);
		
		// TOWN4
		// VillageHeadman・Dead
		PlayerPrefs.SetInt("flg_Town4_VillageHeadman4_Dead", WorldMap.flg_Town4_VillageHeadman4_Dead ? 1 : 0);

		// Carpenter・Dead
		PlayerPrefs.SetInt("flg_Town4_Carpenter_Dead", WorldMap.flg_Town4_Carpenter_Dead ? 1 : 0);

		// Youth・Dead
		PlayerPrefs.SetInt("flg_Town4_Youth_Dead", WorldMap.flg_Town4_Youth_Dead ? 1 : 0);

		// TOWN5
		// VillageHeadman・Dead
		PlayerPrefs.SetInt("flg_Town5_VillageHeadman5_Dead", WorldMap.flg_Town5_VillageHeadman5_Dead ? 1 : 0);

		// Fisherman・Dead
		PlayerPrefs.SetInt("flg_Town5_Fisherman_Dead", WorldMap.flg_Town5_Fisherman_Dead ? 1 : 0);

		// Boy・Dead
		PlayerPrefs.SetInt("flg_Town5_Boy_Dead", WorldMap.flg_Town5_Boy_Dead ? 1 : 0);

		// TOWN6
		// MachoMan・Dead
		PlayerPrefs.SetInt("flg_Town6_MachoMan_Dead", WorldMap.flg_Town6_MachoMan_Dead ? 1 : 0);

		// MachoWoman・Dead
		PlayerPrefs.SetInt("flg_Town6_MachoWoman_Dead", WorldMap.flg_Town6_MachoWoman_Dead ? 1 : 0);

		// Witch・Dead
		PlayerPrefs.SetInt("flg_Town6_Witch_Dead", WorldMap.flg_Town6_Witch_Dead ? 1 : 0);

		// VillageHeadman・Dead
		PlayerPrefs.SetInt("flg_Town6_VillageHeadman6_Dead", WorldMap.flg_Town6_VillageHeadman6_Dead ? 1 : 0);

		// MAP解禁
		PlayerPrefs.SetInt("flg_Town2", WorldMap.flg_Town2 ? 1 : 0);
		PlayerPrefs.SetInt("flg_Town3", WorldMap.flg_Town3 ? 1 : 0);
		PlayerPrefs.SetInt("flg_Town4", WorldMap.flg_Town4 ? 1 : 0);
		PlayerPrefs.SetInt("flg_Town5", WorldMap.flg_Town5 ? 1 : 0);
		PlayerPrefs.SetInt("flg_Town6", WorldMap.flg_Town6 ? 1 : 0);

		// 買った武器・装備数
		// 武器
		PlayerPrefs.SetInt("flg_Shop_ShortSword", WorldMap.flg_Shop_ShortSword ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Cudgel", WorldMap.flg_Shop_Cudgel ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Claymore", WorldMap.flg_Shop_Claymore ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_MithrilWand", WorldMap.flg_Shop_MithrilWand ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Gungnir", WorldMap.flg_Shop_Gungnir ? 1 : 0);

		// 兜
		PlayerPrefs.SetInt("flg_Shop_BronzeCap", WorldMap.flg_Shop_BronzeCap ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Headband", WorldMap.flg_Shop_Headband ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_IronHelm", WorldMap.flg_Shop_IronHelm ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_MithrilMask", WorldMap.flg_Shop_MithrilMask ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_HadesKabuto", WorldMap.flg_Shop_HadesKabuto ? 1 : 0);

		// 鎧
		PlayerPrefs.SetInt("flg_Shop_Tshirt", WorldMap.flg_Shop_Tshirt ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_BarbarianArmor", WorldMap.flg_Shop_BarbarianArmor ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_GeneralMail", WorldMap.flg_Shop_GeneralMail ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_MithrilSuit", WorldMap.flg_Shop_MithrilSuit ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Karna", WorldMap.flg_Shop_Karna ? 1 : 0);

		// アクセサリー
		PlayerPrefs.SetInt("flg_Shop_OldCloak", WorldMap.flg_Shop_OldCloak ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_CriticalRing", WorldMap.flg_Shop_CriticalRing ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_VitalityPierce", WorldMap.flg_Shop_VitalityPierce ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Talisman", WorldMap.flg_Shop_Talisman ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Brisingamen", WorldMap.flg_Shop_Brisingamen ? 1 : 0);

		// 道具
		PlayerPrefs.SetInt("flg_Shop_Herb", WorldMap.flg_Shop_Herb ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_DistilledWater", WorldMap.flg_Shop_DistilledWater ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_LifePotion", WorldMap.flg_Shop_LifePotion ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_ManaPotion", WorldMap.flg_Shop_ManaPotion ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_MaterialSift", WorldMap.flg_Shop_MaterialSift ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_MagicSift", WorldMap.flg_Shop_MagicSift ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Elixir", WorldMap.flg_Shop_Elixir ? 1 : 0);
		PlayerPrefs.SetInt("flg_Shop_Nektar", WorldMap.flg_Shop_Nektar ? 1 : 0);
		
		// テキストの表示
		SaveText.text = " 所持金 : " + PlayerStatus.yen + "\n Level　: " + PlayerStatus.Level + "\n EXP　 : " + PlayerStatus.EXP;

		// セーブ完了の表示
		Finish.SetActive(true);
		FinishText.text = "セーブしました。";
	}

	public void OnSaveNo() 
	{
		// After a save, No does nothing, and Update handles leaving the screen.
		if(flg_Yes)
			return;

		flg_No = true;
		// Invoke finds the method by its string name, so renaming MoveScene without changing this
		// string makes the delayed load silently never happen.
		this.Invoke("MoveScene", 1.0f);
    }
	
	// 遅延
	public void MoveScene() 
	{
		Application.LoadLevel("start,g");
	}
}
