/*
 * Runs a village where talking to NPCs leads into battles. The carpenter and the youth each go
 * through a scripted exchange, then load BattleScene with a static flag that names the opponent.
 * The headman's battle script is offered only once WorldMap marks both of them dead. After the
 * headman is beaten, his second script ends by loading the world map and setting
 * WorldMap.flg_Town5. Coversation, called from Update, moves dialogue on one line per left click,
 * using count as the line index and i to choose the script.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Town4 : MonoBehaviour {


	//NPCの吹き出しのテキスト
	//村長バトル
	private string[] Story1 = { "むむ、お米じゃと……？",
								"はい、もしかしたら村長ならしっているかもしれないと村の人たちが言っていたので",
								"そうか、どこでお米のことを知ったかは知らぬがお主には消えてもらうしかないのぅ",
								"えっなんでですか！？",
								"なんでもかんでもじゃ！ ウィンドボム！",
								"うぁぁぁ！！！",
								"なっ、お主魔族じゃったのか！？\n通りで……",
								"くっ （またもばれちゃったか。 でも情報は知っているみたいだしここは戦闘に勝って無理やりにでも吐かせるっ！）"
							  };
	//村長バトル後
	private string[] Story1_2 = { "ぐっ、儂がガキなんぞに負けるとは……\nもう歳と言ったところかの",
								  "言い訳はいいからさ、お米のこと知ってるんだよね？\n教えて欲しいなー",
								  "……分かった。しかし儂も正確な場所だけは知らないのだ",
								  "うん、それでもいいから早く早く！",
								  "ここから北東にあるというバンティーヤ村がお米を育てているようじゃ",
								  "そっかわかった。教えてくれてありがとう！\nすぐに探しにいくよ！ じゃあね！",
								  "………………行ったか\n（隣の村に魔族が向かっていると知らせなくては、な）"
								};

	//大工さん
	private string[] Story2 = {
								"お、旅人とは珍しいな",
								"すいません、ここの村でお米を作ってると聞いたんですけど……",
								"いや、残念ながらうちではそんなもんつくっていないな",
								"そうですか……",
								"でも村長ならなにか知っているかもしれねぇな\nあとで案内してやるよ",
								"本当ですか！？\nありがとうございます",
								"そういやお前さんどこから来たんだ？",
								"うぇ？ えぇっと、き、北の方から来ました！",
								"北……北か\nよく見ればボロボロのフードで顔を隠しているし怪しいな",
								"な、なにがですか？",
								"ちょっと失礼するぞ！",
								"うわ、ちょまっ",
								"……もしかしたらと思っていたがお前さん、魔族だったのか\nすまねぇが魔族が村にきたら追い出せと言われていてな",
								"ちょ、ちょっと！ 話し合えばわかりあえるはずです！\nそれに僕はお米を探しに来ただけですから！",
								"こちらにもいろいろと事情があってな\nすまないが強制的に追い出させてもらう！"
							};
	//大工さんバトル後
	private string[] Story2_2 = {
		"む、まだ居たのか！今度こそはっ！"
	};
									



	//青年
	private string[] Story3 = {
	                             	"オコメ……ですか？",
									"はいそれを探して北から旅をしているのですが、この村にありますか？",
									"すいません、オコメという言葉自体初めて聞きました。もしかしたら村長が知っているかもしれないですが……\nあまり力になれなく申し訳ありません",
									"いえいえ、それだけでも十分ですよ(ﾍﾟｺﾍﾟｺ)",
									"大したことないですから、そんなに頭下げないでください\n……あっそ、その角は！？",
									"うぇ！？ (勢いよくペコペコしずぎてフードが取れちゃったのか)",
									"あーこれはそのですね……",
									"すいまいせんが魔族とわかってしまった以上、村から追い出さなくてはいけません……\nお覚悟！"
								};
	/// <summary>
	/// Each of the single-line rematch scripts (Story2_2 and this one) has Length 1, so the first
	/// click already equals the length and the battle starts right after the opener.
	/// </summary>
	private string[] Story3_2 = {
								   "またこの村に来たのですか……\n見つけたからには、逃げ出すわけにはいきません！"
    								};




	//Battle判定用bool
	private int count = 0;
	public static bool flg_Battle = false;
	
	/// <summary>
	/// State code: -1 idle, 0 reset pending, 1 headman, 2 carpenter, 3 youth. It picks which script
	/// a click advances in Coversation.
	/// </summary>
	private int i = -1;
	
	//各ウインドウ
	public GameObject TalkWindow;
	public GameObject MenuImage;

	private GameObject StatusImage;
	private GameObject EquipmentImage;
	private GameObject SkillImage;
	private GameObject TitleImage;
	private GameObject ItemDetail;
	private GameObject WeaponWindow;
	private GameObject HeadWindow;
	private GameObject ArmorWindow;
	private GameObject AccessoryWindow;

	//会話用テキスト
	public Text TalkText;
	public Text NameText;

	//フラグ1: バトル入る前 バトル入る事によってtrue 負ければ戻る
	//フラグ2: 戦闘後
	public static bool flg_Battle_VillageHeadman4;
	public static bool flg_Battle_Carpenter;
	public static bool flg_Battle_Youth;


	//BattleSceneから戻ってきた時に呼び出される関数
	public virtual void Start () {
		// Only the menu and detail windows are looked up here. This class never assigns
		// TalkWindow, TalkText or NameText, so they hold whatever is set on the component.
		StatusImage = GameObject.Find ("MenuWindow/StatusImage");
		EquipmentImage = GameObject.Find ("MenuWindow/EquipmentImage");
		SkillImage = GameObject.Find ("MenuWindow/SkillImage");
		TitleImage = GameObject.Find ("MenuWindow/TitleImage");
		ItemDetail = GameObject.Find ("DetailWindow/ItemDetail");
		WeaponWindow = GameObject.Find ("DetailWindow/EquipmentDetail/WeaponWindow");
		HeadWindow = GameObject.Find ("DetailWindow/EquipmentDetail/HeadWindow");
		ArmorWindow = GameObject.Find ("DetailWindow/EquipmentDetail/ArmorWindow");
		AccessoryWindow = GameObject.Find ("DetailWindow/EquipmentDetail/AccessoryWindow");
	}
	
	public virtual void Update () {
		Coversation ();

	}

	public virtual void Coversation(){

		// Single-pass reset, since i leaves the loop at -1. It hides the shared talk window,
		// clears both talk flags and rewinds count.
		while (i == 0) {
			Common.TalkWindow.SetActive (false);
			CardinalCommon.flg_1 = false;
			CardinalCommon.flg_2 = false;

			count = 0; 
			i--;
		}
		//プレイヤーが話しかけた時に処理する場所
		if (CardinalCommon.flg_2 == true) {
			
			if (Input.GetMouseButtonDown (0)) { 

				// count is raised before any script is read, so after the opener at index 0 the
				// first click shows index 1.
				count++;
				//村長
				if (i == 1) {
 				
					//村長のバトルフラグが立っていない時
					if (WorldMap.flg_Town4_VillageHeadman4_Dead == false) {
						// Before the headman's defeat: Story1 has 8 lines, so click 8 loads
						// BattleScene. Static fields keep their value across LoadLevel, so
						// flg_Battle_VillageHeadman4 is still set after the new scene loads.
						if (count <= Story1.Length) {

							
							//話す人の名前を変える  
							if (count % 2 == 0) {
								NameText.text = "村長";
							} else if (count % 2 == 1) {
								NameText.text = "ティーダ";
							}
							
				
							if (count == Story1.Length) {
								Application.LoadLevel ("BattleScene");
								flg_Battle_VillageHeadman4 = true;
								i = 0;
								
							} else if (count != Story1.Length){
								TalkText.text = Story1 [count];
							}

						}

					} else if (WorldMap.flg_Town4_VillageHeadman4_Dead == true) {
						// After his defeat: Story1_2 has 7 lines, so click 7 loads the world map
						// and sets WorldMap.flg_Town5. Even counts name the headman, so the
						// closing index 6 is labelled as his.
						if (count <= Story1_2.Length) {


							
							//話す人の名前を変える
							if (count % 2 == 0) {
								NameText.text = "村長";
							} else if (count % 2 == 1) {
								NameText.text = "ティーダ";
							}
							
							if (count == Story1_2.Length) {
								Application.LoadLevel("WorldMap");
								WorldMap.flg_Town5 = true;
								
							} else if (count != Story1_2.Length){
								TalkText.text = Story1_2 [count];
							}


						}
						
					}

				}

				//大工さん
				if (i == 2) {

					//大工さんのバトルフラグが立っていない時
					if (WorldMap.flg_Town4_Carpenter_Dead == false) {
 
						// Story2 has 15 lines, indices 0 to 14, so click 15 starts the carpenter
						// battle. Even counts show the carpenter's name, odd counts ティーダ.
						if (count <= Story2.Length) {

							

							//話す人の名前を変える
							if (count % 2 == 0) {
								NameText.text = "大工さん";
							} else if (count % 2 == 1) {
								NameText.text = "ティーダ";
							}
							
							
							
							
							if (count == Story2.Length) {
								Application.LoadLevel ("BattleScene");
								flg_Battle_Carpenter = true;
								i = 0;
								
							} else if (count != Story2.Length){
								TalkText.text = Story2 [count];

							}


						}
						
					} else if (WorldMap.flg_Town4_Carpenter_Dead == true) {
						// Once beaten, the carpenter gives a one-line rematch. Talking shows index
						// 0, and click 1 equals the length, so BattleScene loads again with the
						// same flag.
						if (count <= Story2_2.Length) {


							//話す人の名前を変える
							if (count % 2 == 0) {
								NameText.text = "大工さん";
							} else if (count % 2 == 1) {
								NameText.text = "ティーダ";
							}
							
							if (count == Story2_2.Length) {
								Application.LoadLevel ("BattleScene");
								flg_Battle_Carpenter = true;
								i = 0;
								
							} else if (count != Story2_2.Length){
								TalkText.text = Story2_2 [count];
								
							}
							
							
						}


					}
					
				}

				//青年
				if (i == 3) {
					
					//青年のバトルフラグが立っていない時
					if (WorldMap.flg_Town4_Youth_Dead == false) {
						// Story3 has 8 lines, so click 8 starts the youth battle.
						if (count <= Story3.Length) {


							
							//話す人の名前を変える
							// Lines 5 and 6 are both the hero's, so from line 6 on the speakers swap.
							if (count % 2 == 0 && count != 6 || count == 7) {
								NameText.text = "青年";
							} else if (count % 2 == 1 || count == 6) {
								NameText.text = "ティーダ";
							}

							if (count == Story3.Length) {
								Application.LoadLevel ("BattleScene");
								flg_Battle_Youth = true;
								i = 0;
								
							} else if (count != Story3.Length){
								TalkText.text = Story3 [count];
								
							}
							
							
						}
						
					} else if (WorldMap.flg_Town4_Youth_Dead == true) {
						// Same one-line rematch as the carpenter's, for the youth.
						if (count <= Story3_2.Length) {


							
							//話す人の名前を変える
							if (count % 2 == 0) {
								NameText.text = "青年";
							} else if (count % 2 == 1) {
								NameText.text = "ティーダ";
							}
							
							if (count == Story3_2.Length) {
								Application.LoadLevel ("BattleScene");
								flg_Battle_Youth = true;
								i = 0;
								
							} else if (count != Story3_2.Length){
								TalkText.text = Story3_2 [count];
								
							}
							
							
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
	/// Closes the shop and sets i to 0, so the next Update clears the talk flags.
	/// </summary>
	public virtual void OnLeave(){
		Common.ShopWindow.SetActive (false);
		Common.Sound_SafeBack.Play ();
		i = 0;
	}

 

 
 
	/// <summary>
	/// Both flags are raised before any branch. After the headman's defeat, his post-battle script
	/// runs. Otherwise, if the carpenter and the youth are both dead, the battle script runs.
	/// Otherwise a refusal closes after two seconds; i stays -1 during it, so clicks advance no
	/// script.
	/// </summary>
	public virtual void OnVillageHeadman4(){
	
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {

			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			Common.TalkWindow.SetActive (true);
			NameText.text = "村長";

			if (WorldMap.flg_Town4_VillageHeadman4_Dead == true) {
				TalkText.text = Story1_2 [count];
				i = 1;

			} else if (WorldMap.flg_Town4_Carpenter_Dead == true && WorldMap.flg_Town4_Youth_Dead == true){
				TalkText.text = Story1 [count];
				i = 1;

			} else { 
				TalkText.text = "この村では米など育てておらんぞ";
				Invoke ("EndTalk", 2);
			}
		}
	}

	/// <summary>
	/// Chooses the first script or the rematch line from the carpenter's dead flag. count is 0 here
	/// after a reset, so index 0 is the opener.
	/// </summary>
	public virtual void OnCarpenter(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {

			Common.TalkWindow.SetActive (true);
			
			NameText.text = "大工さん";
			if (WorldMap.flg_Town4_Carpenter_Dead == false) {
				TalkText.text = Story2 [count];

			} else if (WorldMap.flg_Town4_Carpenter_Dead == true) {
				TalkText.text = Story2_2 [count];
			}

			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			i = 2;
		}
	}

	/// <summary>
	/// Same choice as OnCarpenter, using the youth's dead flag and i = 3.
	/// </summary>
	public virtual void OnYouth(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {


			Common.TalkWindow.SetActive (true);
			
			NameText.text = "青年";

			if (WorldMap.flg_Town4_Youth_Dead == false) {
				TalkText.text = Story3 [count];

			} else if (WorldMap.flg_Town4_Youth_Dead == true){
				TalkText.text = Story3_2 [count];

			}

			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			i = 3;
		}
	}

	/// <summary>
	/// One-line NPC: the text closes through EndTalk after two seconds.
	/// </summary>
	public virtual void OnWoman(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {
			Common.TalkWindow.SetActive (true);
			
			NameText.text = "女性";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			TalkText.text =  "ここがお米を育てている村かですって？\nうふふっ。うちの村ではそのような食べものはありませんよ";
			Invoke ("EndTalk", 2);
		}
	}
	


	public virtual void OnShop(){
		StartCoroutine (Shop ());
	}

	/// <summary>
	/// Greets the player, waits 1.5 seconds, then swaps the talk window for the shop window. The
	/// talk flags stay raised until OnLeave asks for a reset.
	/// </summary>
	public virtual IEnumerator Shop(){
		if (CardinalCommon.flg_1 == false && CardinalCommon.Menu_flg == false) {
			Common.Sound_Welcome.Play ();
 
			Common.TalkWindow.SetActive (true);
			NameText.text = "店員";
			TalkText.text = "いらっしゃいませ";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			yield return new WaitForSeconds (1.5f);
			Common.TalkWindow.SetActive (false);
			Common.ShopWindow.SetActive (true);

 
		}
	}
 
	/// <summary>
	/// Ownership is checked before money, and only a sale sets the flag and takes the price. For
	/// example, with 3500 yen a purchase leaves 200, and a second press reports it is already
	/// owned.
	/// </summary>
	public virtual void OnButtonClaymore(){ 
 
		Common.TalkWindow.SetActive (true);
		TalkText.text = "いらっしゃいませ！";
		if (WorldMap.flg_Shop_Claymore == true) {
			TalkText.text = "既に持っています" + "\t\t";
		} else if (PlayerStatus.yen < 3300) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			WorldMap.flg_Shop_Claymore = true;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 3300;
		}
		Invoke("EndTalk", 1f); 
	}
 

 
	/// <summary>
	/// Same buy rule as the claymore, at 1800.
	/// </summary>
	public virtual void OnButtonIronHelm(){
 
		Common.TalkWindow.SetActive (true);
		if (WorldMap.flg_Shop_IronHelm == true) {
			TalkText.text = "既に持っています" + "\t\t";
		} else if (PlayerStatus.yen < 1800) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			WorldMap.flg_Shop_IronHelm = true;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 1800;
		}
		Invoke("EndTalk", 1f); 
	}

	/// <summary>
	/// This button sells the General's Mail for 1700; it keeps the name the scene's button calls.
	/// </summary>
	public virtual void OnButtonBarbarianArmor () {
 
		Common.TalkWindow.SetActive (true);
		if (WorldMap.flg_Shop_GeneralMail == true) {
			TalkText.text = "既に持っています" + "\t\t";
		} else if (PlayerStatus.yen < 1700) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			WorldMap.flg_Shop_GeneralMail = true;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 1700;
		}
		Invoke("EndTalk", 1f); 

	}
 
	/// <summary>
	/// Same buy rule, at 3000.
	/// </summary>
	public virtual void OnButtonVitalityPierce () {
 
		Common.TalkWindow.SetActive (true);
		if (WorldMap.flg_Shop_VitalityPierce == true) {
			TalkText.text = "既に持っています" + "\t\t";
		} else if (PlayerStatus.yen < 3000) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			WorldMap.flg_Shop_VitalityPierce = true;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 3000;
		}
		Invoke("EndTalk", 1f); 
	}
  
 
	/// <summary>
	/// Consumable: there is no ownership check, so each purchase adds one to CountLifePotion.
	/// Starting from 1000 yen, two purchases leave 100 and a third reports too little money.
	/// </summary>
	public virtual void OnButtonLifePotion () {
 
		Common.TalkWindow.SetActive (true);
		if (PlayerStatus.yen < 450) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			if (WorldMap.flg_Shop_LifePotion == false) {
				WorldMap.flg_Shop_LifePotion = true;
			}
			CardinalCommon.CountLifePotion++;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 450;
		}
		Invoke("EndTalk", 1f); 
	}

	/// <summary>
	/// Same consumable rule as the life potion, at 300 each.
	/// </summary>
	public virtual void OnButtonManaPotion () {
 
		Common.TalkWindow.SetActive (true);
		if (PlayerStatus.yen < 300) {
			TalkText.text = "お金が足りません" + "\t\t";
		}
		else {
			if (WorldMap.flg_Shop_ManaPotion == false) {
				WorldMap.flg_Shop_ManaPotion = true;
			}
			CardinalCommon.CountManaPotion++;
			TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 300;
		}
		Invoke("EndTalk", 1f); 
	}
 
	/// <summary>
	/// Closes the talk at once, then the reset on the next Update rewinds count, because i is set
	/// to 0.
	/// </summary>
	public virtual void EndTalk(){
		Common.TalkWindow.SetActive (false);
		CardinalCommon.flg_1 = false;
		CardinalCommon.flg_2 = false;
 
		i = 0;
	}

	public virtual void Main() {

	}

}
