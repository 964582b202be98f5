/*
 * Runs the first town's talks. Clicking the village headman starts a dialogue that advances one
 * line per click and, the first time it ends, pays 200 yen, sets WorldMap.flg_Town2 and returns to
 * the world map. Two other residents say a single line that closes itself after two seconds. Every
 * talk sets CardinalCommon.flg_1 and flg_2, which block new talks and let clicks advance the text,
 * and the field i carries the talk state from the click handlers to Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class Town1 : MonoBehaviour
{
	//テキスト
	string[] Story1 = new string[]{
		"そういえばティーダよ、おぬしは転生前は日本にいたんだったか",
		"そうだよー。懐かしいなぁ",
		"そういや日本ってところはお米の国と言っておったな",
		"あー、お米かぁ、そっちも本当、懐かしいなぁ\n" +
		"こっちじゃないから食べたくても食べれないしなぁ",
		"いや、そんなことないぞい\n" +
		"こちらでもお米は存在するみたいじゃよ。風の便りによると人間の領地ではお米を育ててるらしいのじゃ",
		"村長！それ本当に！？",
		"あくまで噂じゃがな。だが儂は本当だと思うぞ",
		"そっか……\n" +
		"でも存在する可能性はあるんだよね！\n" +
		"これは探しにいかなきゃ！想像したら食べたくなっちゃった！",
		"そうかそうか\nまぁおぬしの年にならば一度は世界を見るのもよいじゃろう",
		"うん！すぐにでも出発するよ！",
		"ほっほっほ\n" +
		"まぁまぁそんなに慌てなさんな\n" +
		"せめて今日1日ゆっくりせい。",
		"はーい",
		"それとこれは選別じゃ\n" +
		"\nティーダは200yenをもらった",
		"え！？お金くれるの？\n" +
		"でもこれだけじゃ微妙だなー",
		"まったく……本当に素直じゃな(ﾋﾟｷﾋﾟｷ)\n" +
		"それが長所でもあるがな。",
		"えへへ",
		"取りあえずそれでマントが買えるはずじゃ\n" +
		"足りないものは仕事でもして稼ぐのじゃな",
		"はーい。ん？\n" +
		"でもマントを？なんのため？",
		"それはじゃな、儂ら魔族は人間に嫌われているからじゃよ\n" +
		"中には魔族というだけで襲い掛かってくるきゃつも居るからのう",
		"そうなんだ\n" +
		"だからマントで姿を隠すんだね！",
		"そうじゃ\n" +
		"だからくれぐれも魔族であることがばれないように気をつけるのじゃぞ！",
		"はーい。",
		"本当にわかっているのかの？",
		"はーい",
		"本当に本当か！？",
		"はーい",
		"くっ、ティーダめ悲惨な目にあっても知らぬからな！",
		"はいはいわかってるって。うるさいなー",
		"しかしまぁ、身体には気を付けるのじゃぞ",
		"うん、わかった\n" +
		"村長ありがとう！",
		"うむ"
	};
	
	private int count;
	public static bool flg_Battle;
	
	/// <summary>
	/// Talk state: -1 idle, 1 headman dialogue in progress, 0 finished and waiting for Coversation
	/// to reset it on the next frame.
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

	/// <summary>
	/// Set once the headman's reward has been paid, so replaying the dialogue later gives no second
	/// 200 yen.
	/// </summary>
	public static bool flg_Town1_VillageHeadman;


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
		Coversation();
	}
	
	public void Coversation()
	{
		// Deferred reset: handlers end a talk by setting i = 0, and this step hides
		// Common.TalkWindow, clears both flags, rewinds count so the next talk starts at its first
		// line, and drops i to -1 so the step runs only once.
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
			// Any click while a talk is open advances count, even during one-line talks; the reset
			// puts it back to 0.
			if(Input.GetMouseButtonDown(0))
			{
				count++;
				if(i == 1)
				{
					if(count <= Story1.Length)
					{
						// The speaker follows the parity of the line index: Story1 starts with the
						// headman at index 0, so even lines are his and odd lines the hero's, and
						// adding or removing one line shifts every later speaker.
						if(count % 2 == 0)
						{
							NameText.text = "村長";
						}else if(count % 2 == 1)
						{
							NameText.text = "ティーダ";
						}
						// The click that raises count to Story1.Length ends the talk instead of
						// indexing past the array.
						if(Story1.Length == count)
						{
							if(!flg_Town1_VillageHeadman)
							{
								PlayerStatus.yen = PlayerStatus.yen + 200;
								//入手後
								flg_Town1_VillageHeadman = true;
								
								WorldMap.flg_Town2 = true;
								//ワールドマップへ
								Application.LoadLevel ("WorldMap");
							}
							
							i = 0;
						}else
						{
							Common.TalkText.text = Story1[count];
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
	
	//村長
	public void OnVillageHeadman()
	{
		// Ignored while another talk or the menu is open; the text starts from count, which the
		// end-of-talk reset returns to 0.
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{		
			TalkWindow.SetActive(true);
			NameText.text = "村長";
			TalkText.text = Story1[count];
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			
			i = 1;
		}
	}
	
	//犬獣人のおっちゃん
	public void OnDogMan()
	{
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			TalkWindow.SetActive(true);
			NameText.text = "犬獣人のおっちゃん";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			TalkText.text = "旅に出るんだって？\n" + 
							"やられないようにちゃんと武器や防具はつけるんだぞ！";
			// EndTalk runs two seconds later and closes the talk, so this line needs no click.
			Invoke("EndTalk",2);
		}
	}
	
	//白熊のお姉さん
	public void OnBearWoman()
	{
		if(!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			TalkWindow.SetActive(true);
			NameText.text = "白熊のお姉さん";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			TalkText.text = "あらティーダちゃん。\n" + 
							"HPが少なくなったら早めに道具を使って回復するのよ？";
			Invoke("EndTalk",2);
		}
	}
	
	//終了
	public void EndTalk()
	{
		TalkWindow.SetActive(false);
		CardinalCommon.flg_1 = false;
		CardinalCommon.flg_2 = false;
		// i = 0 hands the remaining cleanup to the next Coversation call.
		i = 0;
	}
}
