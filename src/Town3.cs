/*
 * Runs one town scene where NPCs talk and a shop sells gear. Talk handlers open the talk window
 * and raise CardinalCommon.flg_1 and flg_2. Update then moves the fortune teller's script on by
 * one line per left click. The Shop coroutine hands over to the shop window, whose buy buttons
 * spend PlayerStatus.yen and set WorldMap ownership flags. The field i is a state code that all of
 * these share: -1 is idle, 0 asks the next Update to reset, and 1 marks the fortune teller's
 * script.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Town3 : MonoBehaviour {

	//NPCの吹き出しのテキスト
	private string[] Story1 = { "お米の場所が知りたい？",
								"はい、お米を育てている村があると聞いてこっちの大陸に来たんです",
								"そうか……ということはお主、魔族じゃな？",
								"はい、そうです。",
								"なら悪いことは言わん。\n今すぐ戻りなさい",
								"なんでですか？ 最近人間たちが魔族に対してピリピリしていることが関係しているんですか？",
								"まさにその通りじゃ\n魔族だとバレたら村から追い出されよう",
								"むむぅ。 だからといって諦める訳にはいけないんです！\nどうしてもお米が食べたいんです！\n場所を教えてください！",
								"……しかたないのう。そこまでいうなら教えてやろう\nただ、儂が知っているわけではない。水晶に占ってもらうからじゃ。 正確な情報は保証できぬぞ？",
								"構いません\nお願いします",
								"では、ふんぬっ！\n………………\n出たぞ。 ここから南東の方向にあるそうじゃ",
								"本当ですか！？\nありがとうございました！\n早速向かいます！"
							  };

	/// <summary>
	/// Index of the line being shown. Each click raises it by one, and the reset in Coversation
	/// sets it back to 0, so a new talk opens at Story1[0].
	/// </summary>
	private int count = 0;

	/// <summary>
	/// State code: -1 idle, 0 reset pending for the next Update, 1 fortune teller script running.
	/// </summary>
	private int i = -1;

	//各ウインドウ
	public static GameObject TalkWindow;
	private GameObject MenuImage;

	private GameObject StatusImage;
	private GameObject EquipmentImage;
	private GameObject SkillImage;
	private GameObject TitleImage;
	private GameObject ItemDetail;
	private GameObject WeaponWindow;
	private GameObject HeadWindow;
	private GameObject ArmorWindow;
	private GameObject AccessoryWindow;

	//会話用のテキスト
	public static Text TalkText;
	public static Text NameText;


	
	//BattleSceneから戻ってきた時に呼び出される関数
	public virtual void Start () {
		TalkWindow = GameObject.Find ("TalkWindow");
		MenuImage = GameObject.Find ("MenuWindow/MenuImage");
		StatusImage = GameObject.Find ("MenuWindow/StatusImage");
		EquipmentImage = GameObject.Find ("MenuWindow/EquipmentImage");
		SkillImage = GameObject.Find ("MenuWindow/SkillImage");
		TitleImage = GameObject.Find ("MenuWindow/TitleImage");
		ItemDetail = GameObject.Find ("DetailWindow/ItemDetail");
		WeaponWindow = GameObject.Find ("DetailWindow/EquipmentDetail/WeaponWindow");
		HeadWindow = GameObject.Find ("DetailWindow/EquipmentDetail/HeadWindow");
		ArmorWindow = GameObject.Find ("DetailWindow/EquipmentDetail/ArmorWindow");
		AccessoryWindow = GameObject.Find ("DetailWindow/EquipmentDetail/AccessoryWindow");
		// The scene must contain these paths, because calling GetComponent on a null result from
		// GameObject.Find throws. Both labels are static, so they are shared by the class rather
		// than held per instance.
		TalkText = GameObject.Find ("TalkWindow/TalkImage/TalkText").GetComponent<Text> ();
		NameText = GameObject.Find ("TalkWindow/NameImage/Text").GetComponent<Text> ();
	}


	public virtual void Update () {
		//プレイヤーが話しかけてから開き始める
		Coversation ();
	}

	public virtual void Coversation(){

		while (i == 0) {
			Common.TalkWindow.SetActive (false);
			CardinalCommon.flg_1 = false;
			CardinalCommon.flg_2 = false;

			count = 0;
			i--;
		}

		//プレイヤーが話しかけた時に処理する場所
		if (CardinalCommon.flg_2 == true) {
 
			// count is raised before it is used. The opener at index 0 is set when the talk
			// starts, so the first click shows Story1[1].
			if (Input.GetMouseButtonDown (0)) { 

				count++;
				//占い師
				if (i == 1) { 
					if (count <= Story1.Length) {
						

						//話す人の名前を変える  
						if (count % 2 == 0) {
							NameText.text = "占い師";
						} else if (count % 2 == 1) {
							NameText.text = "ティーダ";
						}


						// Story1 has 12 lines. Click 12 is one past the last index, 11, so instead
						// of reading the array it sets WorldMap.flg_Town4, loads the world map and
						// sets i to 0 to ask for a reset.
						if (count == Story1.Length) {
							WorldMap.flg_Town4 = true;
							Application.LoadLevel ("WorldMap");
							i = 0;

						} else if (count != Story1.Length){
							Common.TalkText.text = Story1 [count];

						}



					}

				}

			}
	
		}



	}


	/// <summary>
	/// Leaves for the world map unless the menu is open.
	/// </summary>
	public virtual void OnExit(){
		if (CardinalCommon.Menu_flg == false) {
			Application.LoadLevel ("WorldMap");
		}
	}
	/// <summary>
	/// Closes the shop and sets i to 0, so the next Update clears the flags that Shop raised.
	/// </summary>
	public virtual void OnLeave(){
		Common.ShopWindow.SetActive (false);
		Common.Sound_SafeBack.Play ();
		i = 0;
	}





	/// <summary>
	/// flg_1 lets only one talk run at a time, and Menu_flg blocks talk while the menu is open.
	/// count is 0 after a reset, so this shows the opener. Setting i to 1 sends later clicks to
	/// Story1.
	/// </summary>
	public virtual void OnFortuneTeller(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {
			TalkWindow.SetActive (true);
			
			
			NameText.text = "占い師";
			
			TalkText.text = Story1[count];

			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			i = 1;

		}
	}
	/// <summary>
	/// One-line NPC: the text stays for two seconds, then EndTalk closes it. i stays -1 meanwhile,
	/// so clicks only raise count until the reset.
	/// </summary>
	public virtual void OnCleric(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {
			
			TalkWindow.SetActive (true);
			
			NameText.text = "シスター";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			TalkText.text = "決して一人取り残されたわけではないのですよ！？\nそう決して泳げない訳ではないのです……";
			Invoke ("EndTalk", 2);

		}
	}
	public virtual void OnHoodlum(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {
			
			TalkWindow.SetActive (true);
			
			
			NameText.text = "チンピラ";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			TalkText.text = "んだよ。なにこっち見てんだよ！！";
			Invoke ("EndTalk", 2);

		}
	}
	public virtual void OnGirl(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {
			TalkWindow.SetActive (true);
			
			NameText.text = "少女";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			TalkText.text =  "やっぱり港は活気があるし、物も集まるからいいわね！\n村だと何もなくてつまらないのよ";
			Invoke ("EndTalk", 2);
		}
	}


	public virtual void OnShop(){
		StartCoroutine (Shop ());
	}

	/// <summary>
	/// Greets the player, waits 1.5 seconds, then swaps the talk window for the shop window. flg_1
	/// and flg_2 stay raised while shopping, until OnLeave asks for a reset.
	/// </summary>
	public virtual IEnumerator Shop(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {
			Common.Sound_Welcome.Play ();
 
			TalkWindow.SetActive (true);
			NameText.text = "店員";
			TalkText.text = "いらっしゃいませ";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			yield return new WaitForSeconds (1.5f);
			TalkWindow.SetActive (false);
			Common.ShopWindow.SetActive (true);

 
		}
	}



	/// <summary>
	/// Buy rule for equipment: ownership is checked first, then price. Only a sale sets the flag
	/// and takes the price. For example, with 1500 yen a purchase leaves 300, and a second press
	/// reports the item is already owned.
	/// </summary>
	public virtual void OnButtonCudgel(){
 

		TalkWindow.SetActive (true);
		TalkText.text = "いらっしゃいませ！";
		if (WorldMap.flg_Shop_Cudgel == true) {
			TalkText.text = "既に持っています" + "\t\t";
		} else if (PlayerStatus.yen < 1200) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			WorldMap.flg_Shop_Cudgel = true;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 1200;
		}
		Invoke("EndTalk", 1f); 
	}
 


	public virtual void OnButtonHeadband(){
 
		TalkWindow.SetActive (true);
		if (WorldMap.flg_Shop_Headband == true) {
			TalkText.text = "既に持っています" + "\t\t";
		} else if (PlayerStatus.yen < 700) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			WorldMap.flg_Shop_Headband = true;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 700;
		}
		Invoke("EndTalk", 1f); 
	}
	public virtual void OnButtonBarbarianArmor () {
 
		TalkWindow.SetActive (true);
		if (WorldMap.flg_Shop_BarbarianArmor == true) {
			TalkText.text = "既に持っています" + "\t\t";
		} else if (PlayerStatus.yen < 600) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			WorldMap.flg_Shop_BarbarianArmor = true;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 600;
		}
		Invoke("EndTalk", 1f); 

	}

	public virtual void OnButtonCriticalRing () {
 
		TalkWindow.SetActive (true);
		if (WorldMap.flg_Shop_CriticalRing == true) {
			TalkText.text = "既に持っています" + "\t\t";
		} else if (PlayerStatus.yen < 1000) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			WorldMap.flg_Shop_CriticalRing = true;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 1000;
		}
		Invoke("EndTalk", 1f); 
	}
 
	/// <summary>
	/// Consumable: there is no ownership check, so each purchase raises the stock count, and the
	/// flag only records the first purchase. Starting from 1000 yen, two purchases leave 300 and a
	/// third reports too little money.
	/// </summary>
	public virtual void OnButtonDistilledWater () {
 
		TalkWindow.SetActive (true);
		if (PlayerStatus.yen < 350) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			if (WorldMap.flg_Shop_DistilledWater == false) {
				WorldMap.flg_Shop_DistilledWater = true;
			}
			CardinalCommon.CountDistilledWater++;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 350;
		}
		Invoke("EndTalk", 1f); 
	}
 
			
	/// <summary>
	/// Hides the window and clears the flags at once. Setting i to 0 makes the next Update run the
	/// reset as well, which rewinds count.
	/// </summary>
	public virtual void EndTalk(){
		TalkWindow.SetActive (false);
		CardinalCommon.flg_1 = false;
		CardinalCommon.flg_2 = false;

		i = 0;
	}
			


 	public virtual void Main() {

	}

}
