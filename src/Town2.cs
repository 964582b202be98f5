/*
 * Runs the port town's talks and its weapon shop, with progress gated by WorldMap flags. The
 * clerk's first dialogue opens the shop and unlocks two jobs that pay 100 yen each. The old cloak
 * must be bought before any other item, and owning it lets the ship dialogue set flg_Town3 and
 * return to the world map. Click handlers open a talk and set i to choose which story array
 * Coversation advances. Update restarts Coversation every frame, and setting i = 0 makes the next
 * run close the window and reset count and the CardinalCommon flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Town2 : MonoBehaviour
{
	//テキスト
	string[] Story1 = new string[]{
		"なに、船に乗りたいだとぅ？",
		"はい、向こうの大陸まで乗りたいのですが",
		"ダメだダメだ\n" +
		"今、人間大陸では俺たち魔族に対してピリピリしているんだ\n" +
		"こちとらなにもしでかしていないのにな",
		"そんなことが……でもそこをなんとか！\n" +
		"密入国でも構いませんので！",
		"俺が構うわボケェ！\n" +
		"そんなに船に乗りたいならまずは身を隠すものを買うんだな",
		"てことは布のようなものを纏えばいいのかな？"
	};
	string[] Story2 = new string[]{
		"バイトをしたい？ そうだな……あっならあそこにある荷物を青い屋根の倉庫に運んでくれないか?",
		"わかりました。特急で行ってきます！",
		"………………\n" +
		"おぉ早いな。もう戻ってきたのか",
		"はぁはぁはぁ。言った通り特急で行ってきましたから\n" +
		"はぁはぁはぁ……",
		"おぅありがとな。これは働いてくれた分のお金だ\n" +
		"\nティーダは100yenをもらった",
		"うん！ ありがとう！",
	};
	string[] Story4 = new string[]{
		"え、手伝うこと？\n" +
		"丁度良かった！ だったら海底にあるゴミを取り除いてほしいの！",
		"えー海底ですか\n" +
		"そんな深くはもぐれないですよ",
		"大丈夫大丈夫。 浅瀬だけでいいから！",
		"んーわかりました。 いってきます",
		"………………\n" +
		"ありがとー。 いっぱいとってきてくれたね",
		"頑張りましたからね……",
		"じゃぁはい、これお礼\n" +
		"\nティーダは100yenをもらった"
	};
	string[] Story5 = new string[]{
		"マントは買ったし船に乗れるかな？",
		"いや待て。あの態度だと乗せていってくれそうになかったな……",
		"よし決めた！ 見つからないように船に忍び込もう！"
	};
	string[] Story6 = new string[]{
		"いらっしゃいませ！\n" +
		"なにかお探しですか",
		"あ、はい。マントをお願いします",
		"マントですか、只今うちのおすすめですと……こちらですね！ 狼の毛皮でつくられていてとても暖かいんですよ！お値段はずばり2万yen！",
		"いえ、身体が隠せればいいので機能性はいらないです",
		"そうですかー\n" +
		"では少し古いのですがこちらはどうでしょうか？",
		"んーぼろっぼろだなぁ\n" +
		"まぁ隠せるからこれでいいや。下さい！",
		"かしこまりませた。\n" +
		"400yenになります",
		"え？ 村長には200yenで買えるって聞いたのに……",
		"それが……最近になって税金が上がってしまって\n" +
		"それに加え港全体が品薄な状況なんです",
		"そっかー。しょうがない\n" +
		"どこかアルバイトでもできないかな？",
	};
	
	private int count;
	
	/// <summary>
	/// Active talk: -1 idle, 0 close on the next frame, 1 captain, 2 sparrow job, 4 frog job, 5
	/// ship, 6 clerk's first visit; each value selects the branch that reads the matching story
	/// array.
	/// </summary>
	int i = -1;

	public static GameObject TalkWindow;

	GameObject MenuImage;
	GameObject StatusImage;
	GameObject EquipmentImage;
	GameObject SkillImage;
	GameObject TitleImage;
	
	GameObject ItemDetail;
	GameObject WeaponWindow;
	GameObject HeadWindow;
	GameObject ArmorWindow;
	GameObject AccessoryWindow;

	public static Text TalkText;
	public static Text NameText;


	//開始
	void Start ()
	{
		//取得
		TalkWindow = GameObject.Find("TalkWindow");
		
		MenuImage = GameObject.Find("MenuWindow/MenuImage");
		StatusImage = GameObject.Find("MenuWindow/StatusImage");
		EquipmentImage = GameObject.Find("MenuWindow/EquipmentImage");
		SkillImage = GameObject.Find("MenuWindow/SkillImage");
		TitleImage = GameObject.Find("MenuWindow/TitleImage");
		
		ItemDetail = GameObject.Find("DetailWindow/ItemDetail");
		WeaponWindow = GameObject.Find("DetailWindow/EquipmentDetail/WeaponWindow");
		HeadWindow = GameObject.Find("DetailWindow/EquipmentDetail/HeadWindow");
		ArmorWindow = GameObject.Find("DetailWindow/EquipmentDetail/ArmorWindow");
		AccessoryWindow = GameObject.Find("DetailWindow/EquipmentDetail/AccessoryWindow");

		TalkText = GameObject.Find("TalkWindow/TalkImage/TalkText").GetComponent<Text>();
		NameText = GameObject.Find("TalkWindow/NameImage/Text").GetComponent<Text>();
	}
	
	void Update()
	{
		// A new coroutine starts every frame; it runs synchronously up to its first yield, so it
		// acts like a direct call except when the ship talk finishes and pauses before loading.
		StartCoroutine("Coversation");
	}
	
	public IEnumerator Coversation()
	{
		// Same deferred reset as in the first town: hide Common.TalkWindow, clear both flags,
		// rewind count, and set i to -1 so this runs only once.
		if(i == 0)
		{
			Common.TalkWindow.SetActive(false);
			CardinalCommon.flg_1 = false;
			CardinalCommon.flg_2 = false;
			
			count = 0;
			i--;
		}
				
		if(CardinalCommon.flg_2)
		{
			if(Input.GetMouseButtonDown(0))
			{
				count++;
				if(i == 1)
				{
					if(count <= Story1.Length)
					{
						// Even indices are the captain's lines and odd ones the hero's, matching
						// Story1's alternation from index 0.
						if(count % 2 == 0)
						{
							NameText.text = "オーガ船長";
						}else if(count % 2 == 1)
						{
							NameText.text = "ティーダ";
						}
						if(Story1.Length == count)
						{
							i = 0;
						}else
						{
							Common.TalkText.text = Story1[count];
						}
					}
				}
				
				if(i == 2)
				{
					if(count <= Story2.Length)
					{
						if(count % 2 == 0)
						{
							NameText.text = "すずめのおっちゃん";
						}else if(count % 2 == 1)
						{
							NameText.text = "ティーダ";
						}
						// Job finished: the flag stops OnSparowMan from offering it again, and 100
						// yen is paid. The headman's 200 plus 100 from each job reaches the old
						// cloak's 400-yen price.
						if(Story2.Length == count)
						{
							//すずめのおっちゃんbusy
							WorldMap.flg_Town2_SparrowMan = true;
							PlayerStatus.yen = PlayerStatus.yen + 100;
							i = 0;
						}else
						{
							Common.TalkText.text = Story2[count];
						}
					}
				}
				
				if(i == 4)
				{
					if(count <= Story4.Length)
					{
						if(count % 2 == 0)
						{
							NameText.text = "かえるさん";
						}else if(count % 2 == 1)
						{
							NameText.text = "ティーダ";
						}
						// Same pattern as the sparrow job: flag the frog's job as done and pay 100
						// yen.
						if(Story4.Length == count)
						{
							//かえるさんbusy
							WorldMap.flg_Town2_FrogWoman = true;
							PlayerStatus.yen = PlayerStatus.yen + 100;
							
							i = 0;
						}else
						{
							Common.TalkText.text = Story4[count];
						}
					}
				}
				
				if(i == 5)
				{
					// Without the cloak, the talk is closed after two seconds and this run stops
					// here.
					if(!WorldMap.flg_Shop_OldCloak)
					{
						Invoke("EndTalk",2);
						yield break;
					}
					
					// Every Story5 line is the hero's, so the name that OnShip set is left
					// unchanged.
					if(count <= Story5.Length)
					{
						if(Story5.Length == count)
						{
							
							// Unlocks the next destination before the half-second pause; clicks
							// during the pause start new runs whose count exceeds Story5.Length,
							// so the <= check ignores them.
							WorldMap.flg_Town3 = true;	//とりあえず港へいこう！
							
							yield return new WaitForSeconds(0.5f);
						
							//ワールドマップへ
							Application.LoadLevel ("WorldMap");
							i = 0;
						}else
						{
							Common.TalkText.text = Story5[count];
						}
					}
				}
				
				if(i == 6)
				{
					if(count <= Story6.Length)
					{
						if(count % 2 == 0)
						{
							NameText.text = "店員さん";
						}else if(count % 2 == 1)
						{
							NameText.text = "ティーダ";
						}
						
						// Advances only while the clerk's first visit is unfinished; ending it
						// sets flg_Town2_Shop, which makes OnShop open the shop and unlocks both
						// jobs.
						if(!WorldMap.flg_Town2_Shop)
						{
							if(Story6.Length == count)
							{
								//店員busy
								WorldMap.flg_Town2_Shop = true;
								
								i = 0;
							}else
							{
								Common.TalkText.text = Story6[count];
							}
						}
						
					}
				}
			}
		}

	}
	
	//ワールドマップへ
	public void OnExit()
	{
		if(!CardinalCommon.Menu_flg)
		{
			Application.LoadLevel ("WorldMap");
		}
	}
	
	//入口
	public void OnLeave()
	{
		// Closing the shop sets i = 0, so the next Coversation run hides the talk window and
		// clears the flags that Shop set.
		Common.ShopWindow.SetActive(false);
		Common.Sound_SafeBack.Play();
		i = 0;
	}
	
	//オーガ船長
	public void OnOgre()
	{
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			TalkWindow.SetActive(true);
			NameText.text = "オーガ船長";
			TalkText.text = Story1[count];
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			i = 1;
		}
	}
	
	//すずめのおっちゃん
	public void OnSparowMan()
	{
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			TalkWindow.SetActive(true);
			NameText.text = "すずめのおっちゃん";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			// The sparrow offers the job only once the shop flag is set and the job flag is not;
			// in every other case he says a one-liner that closes after two seconds.
			if(!WorldMap.flg_Town2_Shop)
			{
				TalkText.text = "はぁ仕事辛い\t\t";
				Invoke("EndTalk",2);
			}else
			{
				if(!WorldMap.flg_Town2_SparrowMan)
				{
					TalkText.text = Story2[count];
					i = 2;
				}else if(WorldMap.flg_Town2_SparrowMan && !WorldMap.flg_Town2_FrogWoman)
				{
					TalkText.text = "はぁ仕事辛い\t\t";
					Invoke("EndTalk",2);
				}else if(WorldMap.flg_Town2_SparrowMan && WorldMap.flg_Town2_FrogWoman)
				{
					TalkText.text = "はぁ仕事辛い\t\t";
					Invoke("EndTalk",2);
				}else
				{
					TalkText.text = "はぁ仕事辛い\t\t";
					Invoke("EndTalk",2);
				}
			}
		}
	}
		
	//ペングー
	public void OnPenguinMan()
	{
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			TalkWindow.SetActive(true);
			NameText.text = "ペングー";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			TalkText.text = "マントを買いたい？ それなら右にある木の小屋が武具屋だぞ";
			Invoke("EndTalk",2);
		}
	}
	
	//かえるさん
	public void OnFrogWoman()
	{
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			TalkWindow.SetActive(true);
			NameText.text = "かえるさん";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			if(!WorldMap.flg_Town2_Shop)
			{
				TalkText.text = "海泳ぎたいなー\t\t";
				Invoke("EndTalk",2);
			}else
			{
				// Same gating as the sparrow: the job is offered only after the shop visit and
				// until flg_Town2_FrogWoman is set.
				if(!WorldMap.flg_Town2_FrogWoman)
				{
					TalkText.text = Story4[count];
					i = 4;
				}else if(WorldMap.flg_Town2_FrogWoman && !WorldMap.flg_Town2_SparrowMan)
				{
					TalkText.text = "海泳ぎたいなー\t\t";
					Invoke("EndTalk",2);
				}else if(WorldMap.flg_Town2_FrogWoman && WorldMap.flg_Town2_SparrowMan)
				{
					TalkText.text = "海泳ぎたいなー\t\t";
					Invoke("EndTalk",2);
				}else
				{
					TalkText.text = "海泳ぎたいなー\t\t";
					Invoke("EndTalk",2);
				}
			}
		}
	}
	
	//船
	public void OnShip()
	{
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			TalkWindow.SetActive(true);
			NameText.text = "ティーダ";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			// The ship dialogue needs the old cloak; without it the hero remarks on the ship and
			// the talk closes after two seconds.
			if(!WorldMap.flg_Shop_OldCloak)
			{
				TalkText.text = "大きな船だ\n" +
								"何か隠すのもでもあれば侵入できるかもしれない";
				Invoke("EndTalk",2);
			}else if(WorldMap.flg_Shop_OldCloak)
			{
				TalkText.text = Story5[count];
				i = 5;
			}else
			{
				TalkText.text = "大きな船だ\n" +
								"何か隠すのもでもあれば侵入できるかもしれない";
				Invoke("EndTalk",2);
			}
		}
	}
	
	//武具屋
	public void OnShop()
	{
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			// After the first visit, clicks open the shop through the Shop coroutine; before it,
			// the clerk's Story6 dialogue runs with i = 6.
			if(WorldMap.flg_Town2_Shop)
			{
				Common.Sound_Welcome.Play();
				StartCoroutine("Shop");
			}else
			{
				TalkWindow.SetActive(true);
				NameText.text = "店員";
				TalkText.text = Story6[count];
				CardinalCommon.flg_1 = true;
				CardinalCommon.flg_2 = true;
				i = 6;
			}
		}
	}
	
	/// <summary>
	/// Greets the player and sets both flags so that other talk handlers and OnShop ignore clicks,
	/// then after 1.5 seconds swaps the talk window for the shop window.
	/// </summary>
	public IEnumerator Shop()
	{
		TalkWindow.SetActive(true);
		NameText.text = "店員";
		TalkText.text = "いらっしゃいませ";
		
		CardinalCommon.flg_1 = true;
		CardinalCommon.flg_2 = true;
		
		yield return new WaitForSeconds(1.5f);
		
		TalkWindow.SetActive(false);
		Common.ShopWindow.SetActive(true);
		
	}
	
	//ボタン
	//ショートソード
	public void OnButtonShortSword()
	{
		TalkWindow.SetActive(true);
		// Every item except the cloak requires owning the cloak first. The checks then run in
		// order: already owned, then funds. For example, with 599 yen the sword's 600 price fails
		// and nothing changes; with 600 the flag is set and yen drops to 0.
		if(!WorldMap.flg_Shop_OldCloak)
		{
			TalkText.text = "まずはマントを買わなきゃ\t";
			Invoke("EndTalk",1);
		}else
		{
			if(WorldMap.flg_Shop_ShortSword)
			{
				TalkText.text = "既に持っています\t\t";
			}else if(PlayerStatus.yen < 600)
			{
				TalkText.text = "お金が足りません\t\t";
			}else
			{
				WorldMap.flg_Shop_ShortSword = true;
				TalkText.text = "お買い上げありがとうごさいます！\t\t";
				PlayerStatus.yen = PlayerStatus.yen - 600;
			}
			// Whatever the message, EndTalk closes the talk window one second later.
			Invoke("EndTalk",1);
		}
	}
	
	//ブロンズキャップ
	public void OnButtonBronzeCap()
	{
		TalkWindow.SetActive(true);
		if(!WorldMap.flg_Shop_OldCloak)
		{
			TalkText.text = "まずはマントを買わなきゃ\t";
			Invoke("EndTalk",1);
		}else
		{
			if(WorldMap.flg_Shop_BronzeCap)
			{
				TalkText.text = "既に持っています\t\t";
			}else if(PlayerStatus.yen < 300)
			{
				TalkText.text = "お金が足りません\t\t";
			}else
			{
				WorldMap.flg_Shop_BronzeCap = true;
				TalkText.text = "お買い上げありがとうごさいます！\t\t";
				PlayerStatus.yen = PlayerStatus.yen - 300;
			}
			Invoke("EndTalk",1);
		}
	}
	
	//Tシャツ
	public void OnButtonTshirt()
	{
		TalkWindow.SetActive(true);
		if(!WorldMap.flg_Shop_OldCloak)
		{
			TalkText.text = "まずはマントを買わなきゃ\t";
			Invoke("EndTalk",1);
		}else
		{
			if(WorldMap.flg_Shop_Tshirt)
			{
				TalkText.text = "既に持っています\t\t";
			}else if(PlayerStatus.yen < 200)
			{
				TalkText.text = "お金が足りません\t\t";
			}else
			{
				WorldMap.flg_Shop_Tshirt = true;
				TalkText.text = "お買い上げありがとうごさいます！\t\t";
				PlayerStatus.yen = PlayerStatus.yen - 200;
			}
			Invoke("EndTalk",1);
		}
	}
	
	//古いマント
	public void OnButtonOldCloak()
	{
		TalkWindow.SetActive(true);
			// The cloak has no prerequisite; buying it unlocks the other items and the ship
			// dialogue.
			if(WorldMap.flg_Shop_OldCloak)
			{
				TalkText.text = "既に持っています\t\t";
			}else if(PlayerStatus.yen < 400)
			{
				TalkText.text = "お金が足りません\t\t";
			}else
			{
				WorldMap.flg_Shop_OldCloak = true;
				TalkText.text = "お買い上げありがとうごさいます！\t\t";
				PlayerStatus.yen = PlayerStatus.yen - 400;
			}
			Invoke("EndTalk",1);
	}
		
	//薬草
	public void OnButtonHerb()
	{
		TalkWindow.SetActive(true);
		if(!WorldMap.flg_Shop_OldCloak)
		{
			TalkText.text = "まずはマントを買わなきゃ\t";
			Invoke("EndTalk",1);
		}else
		{
			// Herbs can be bought repeatedly: each purchase adds one to CardinalCommon.CountHerb
			// and costs 150 yen, while flg_Shop_Herb only records the first purchase.
			if(PlayerStatus.yen < 150)
			{
				TalkText.text = "お金が足りません\t\t";
			}else
			{
				if(!WorldMap.flg_Shop_Herb)
				{
					WorldMap.flg_Shop_Herb = true;
				}
				CardinalCommon.CountHerb = CardinalCommon.CountHerb + 1;
				TalkText.text = "お買い上げありがとうごさいます！\t\t";
				PlayerStatus.yen = PlayerStatus.yen - 150;
			}
			Invoke("EndTalk",1);
		}
	}
	
	//終了
	public void EndTalk()
	{
		TalkWindow.SetActive(false);
		CardinalCommon.flg_1 = false;
		CardinalCommon.flg_2 = false;
		// As in the first town, i = 0 defers the count reset to the next Coversation run.
		i = 0;
	}
}
