/*
 * Runs one Unity town scene: four talkable characters, a shop and an exit, driven by UI event
 * handlers plus a per-frame dialogue loop. Each On* handler opens the talk window, shows the first
 * line of the right script, raises the shared CardinalCommon.flg_1/flg_2 flags and sets i to pick
 * the conversation. Update then advances that script one line per left click, alternating the
 * speaker name. At the end of a script it loads another scene and sets a static battle flag.
 * Setting i to 0 makes the next Update close the window and clear the shared flags and count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class Town6 : MonoBehaviour
{
	/// <summary>
	/// Dialogue scripts, one per character and state; the _2/_3 variants are used once the matching
	/// WorldMap "Dead" flag or Common.flg_NewEvent is set.
	/// </summary>
	private string[] Story1;
	private string[] Story1_2;
	private string[] Story1_3;
	private string[] Story2;
	private string[] Story2_2;
	private string[] Story3;
	private string[] Story3_2;
	private string[] Story4;
	private string[] Story4_2;
	/// <summary>
	/// Index of the line currently shown in the active script; reset to 0 whenever a conversation
	/// closes.
	/// </summary>
	private int count;
	/// <summary>
	/// Static battle flags keep their value across Application.LoadLevel calls because statics
	/// belong to the class, not the scene instance.
	/// </summary>
	[NonSerialized]
	public static bool flg_Battle = false;
	/// <summary>
	/// Conversation state: -1 idle, 0 reset requested for the next Update, 1 to 4 the active
	/// speaker (headman, male macho, female macho, witch).
	/// </summary>
	private int i;
	private GameObject StatusImage;
	private GameObject EquipmentImage;
	private GameObject SkillImage;
	private GameObject TitleImage;
	private GameObject ItemDetail;
	private GameObject WeaponWindow;
	private GameObject HeadWindow;
	private GameObject ArmorWindow;
	private GameObject AccessoryWindow;
	/// <summary>
	/// Public so the UI Text objects can be assigned in the Unity inspector; every dialogue handler
	/// writes to both.
	/// </summary>
	public Text TalkText;
	public Text NameText;
	[NonSerialized]
	public static bool flg_Battle_VillageHeadman6 = false;
	[NonSerialized]
	public static bool flg_Battle_VillageHeadman6_truth = false;
	[NonSerialized]
	public static bool flg_Battle_MachoMan = false;
	[NonSerialized]
	public static bool flg_Battle_MachoWoman = false;
	[NonSerialized]
	public static bool flg_Battle_Witch = false;
	public Town6()
	{
		this.Story1 = new string[]
		{
			"そのマントに背格好……お主が報告にあった魔族か",
			"はい？ 魔族？ 報告？\nなんのことですか？ 私はただの旅人です",
			"ほう、多少は演技ができるようのう\nじゃが儂の目は誤魔化せんぞ礼儀を知らぬ魔族め！",
			"はぁ、なにがあったのかは知らないけど俺が勝ったらお米を頂くからな！"
		};
		this.Story1_2 = new string[]
		{
			"それで俺の勝ちだが？ さぁお米を頂こうか……と言いたいことだがまずは魔族を避ける理由からだ",
			"ふんっ！ そんなの単純じゃ！\n夜が明ける前に魔族と思われる賊が儂らの大切な米を根こそぎ奪ったからじゃ！ この蛮族どもが！",
			"証拠はあるのか？",
			"あるとも！ 村人から角や牙の影を見たと証言が出ておるんじゃ！",
			"角と牙があっただけで本当に魔族だと断言できるのか？",
			"魔物だと言いたいのか？\nふんっ、浅はかだな。見たところ影は人型だったそうじゃ\nしっかりと二本足で立って負ったそうじゃからやはり魔族しかおらんわ！",
			"違う。人間の可能性ではないのか？と言っているんだ",
			"人間だと？ くだらん！ この辺りの村は他の村から食料を奪うほど飢えておらん！",
			"はぁ、まぁいいやこの話はここまで\nさて本題であるお米を貰おうか",
			"ぐぬぬぬぬ。一表が限界じゃ、持っていけ蛮族！\nただし、もう二度とこの村には立ち寄るな！",
			"おぉではありがたく\nよっし！ お米が手に入った！ やっぱ最初はおにぎりかなぁ。いや普通に炊いて食べるのもよさそうだなぁ",
			"…………"
		};
		this.Story1_3 = new string[]
		{
			"うわー！ こ、この光は！？",
			"な、なんだ！？ よぼよぼの爺さんの姿が変わっていく！？",
			"むむ、まさか忘却されし昔の姿に戻るとは……\n昔紛失したと思っていた鎧まで……",
			"う、うわー変態が居る……",
			"これが儂の真の姿じゃ！ 追い返してくれる！"
		};
		this.Story2 = new string[]
		{
			"ふんぬ！ ふんぬ！ ふんぬ！",
			"すいません、その耕している田んぼってお米の田んぼですか？",
			"ふんぬ！ ふんぬ！ ふんぬ！",
			"あのー……",
			"……そのフードに米のこと\nお前、例の魔族だな\nここから出ていけ！"
		};
		this.Story2_2 = new string[]
		{
			"何度やっても追い返す……"
		};
		this.Story3 = new string[]
		{
			"ふっ！ ふっ！ ふっ！",
			"お米ってこの村で育ててますか！？",
			"ふっ！ ふっ！ ふっ！",
			"…………",
			"お米ということはあなたが噂の魔族ね\n戦いは趣味じゃないけれど、村長に見つけたら追い出せって言われてるのよ",
			"はぁ、そうなんですか\n乗り気ではないなら一応見なかったことにもできますが……",
			"もう遅いわ\n見つけてしまったからには私の筋トレ相手になりなさい！"
		};
		this.Story3_2 = new string[]
		{
			"また筋トレ相手になってもらうわよ！"
		};
		this.Story4 = new string[]
		{
			"あなた、魔族ね？",
			"！？ ……いえ、違いますよ\nただの旅人です",
			"うふふふふ。言葉に詰まっている時点で正解と言っているようなものよ？",
			"ええ、魔族ですよ\n魔族だったらなにか問題が？",
			"今度は開き直ったのね\nそうねぇ、問題と言えばあなたと戦わなくてはいけないことかしらね"
		};
		this.Story4_2 = new string[]
		{
			"そんなにお姉さんをいじめたいの？ うふふふふ"
		};
		// Starts idle rather than at 0, so the first Update does not run the close-and-reset step.
		this.i = -1;
	}
	/// <summary>
	/// Looks up menu and detail windows by hierarchy path; GameObject.Find returns null for
	/// inactive or missing objects.
	/// </summary>
	public virtual void Start()
	{
		this.StatusImage = GameObject.Find("MenuWindow/StatusImage");
		this.EquipmentImage = GameObject.Find("MenuWindow/EquipmentImage");
		this.SkillImage = GameObject.Find("MenuWindow/SkillImage");
		this.TitleImage = GameObject.Find("MenuWindow/TitleImage");
		this.ItemDetail = GameObject.Find("DetailWindow/ItemDetail");
		this.WeaponWindow = GameObject.Find("DetailWindow/EquipmentDetail/WeaponWindow");
		this.HeadWindow = GameObject.Find("DetailWindow/EquipmentDetail/HeadWindow");
		this.ArmorWindow = GameObject.Find("DetailWindow/EquipmentDetail/ArmorWindow");
		this.AccessoryWindow = GameObject.Find("DetailWindow/EquipmentDetail/AccessoryWindow");
	}
	public virtual void Update()
	{
		// Polled every frame, so clicks are read through Input.GetMouseButtonDown rather than
		// event callbacks.
		this.Coversation();
	}
	public virtual void Coversation()
	{
		// Runs at most once per reset because i drops to -1 inside the body; it hides the window,
		// releases the shared talk flags and rewinds count.
		while (this.i == 0)
		{
			Common.TalkWindow.SetActive(false);
			CardinalCommon.flg_1 = false;
			CardinalCommon.flg_2 = false;
			this.count = 0;
			this.i--;
		}
		// flg_2 is raised by every handler that opens the window, so clicks only advance text
		// while a talk is open.
		if (CardinalCommon.flg_2)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// Incremented before checking i, so clicks during a non-script message (such as
				// the headman's refusal) also move count; EndTalk's reset puts it back to 0.
				this.count++;
				if (this.i == 1)
				{
					if (!WorldMap.flg_Town6_VillageHeadman6_Dead)
					{
						// Which headman script runs depends on Common.flg_NewEvent; the two ifs
						// exclude each other since the flag is not changed here.
						if (Common.flg_NewEvent && this.count <= this.Story1_3.Length)
						{
							if (this.count % 2 == 0)
							{
								this.NameText.text = "村長";
							}
							else if (this.count % 2 == 1)
							{
								this.NameText.text = "ティーダ";
							}
							// Reaching count == Length (after 5 clicks for the 5-line script)
							// loads the battle instead of indexing past the array; the remaining
							// statements still run, and i = 0 also keeps the later i checks in
							// this call from matching.
							if (this.count == this.Story1_3.Length)
							{
								Application.LoadLevel("BattleScene");
								this.NameText.text = "ティーダ";
								Town6.flg_Battle_VillageHeadman6_truth = true;
								this.i = 0;
							}
							else
							{
								this.TalkText.text = this.Story1_3[this.count];
							}
						}
						if (!Common.flg_NewEvent && this.count <= this.Story1.Length)
						{
							if (this.count % 2 == 0)
							{
								this.NameText.text = "村長";
							}
							else if (this.count % 2 == 1)
							{
								this.NameText.text = "ティーダ";
							}
							if (this.count == this.Story1.Length)
							{
								Application.LoadLevel("BattleScene");
								this.NameText.text = "ティーダ";
								Town6.flg_Battle_VillageHeadman6 = true;
								this.i = 0;
							}
							else
							{
								this.TalkText.text = this.Story1[this.count];
							}
						}
					}
					else if (WorldMap.flg_Town6_VillageHeadman6_Dead && this.count <= this.Story1_2.Length)
					{
						// Parity is reversed here because this script opens with ティーダ speaking.
						if (this.count % 2 == 0)
						{
							this.NameText.text = "ティーダ";
						}
						else if (this.count % 2 == 1)
						{
							this.NameText.text = "村長";
						}
						// Ends the scene with Epilogue; unlike the battle branches, neither i nor
						// a battle flag is set.
						if (this.count == this.Story1_2.Length)
						{
							Application.LoadLevel("Epilogue");
						}
						else
						{
							this.TalkText.text = this.Story1_2[this.count];
						}
					}
				}
				// The second character (Story2 or, once defeated, Story2_2) follows the same
				// click-to-battle pattern as the headman.
				if (this.i == 2)
				{
					if (!WorldMap.flg_Town6_MachoMan_Dead)
					{
						if (this.count <= this.Story2.Length)
						{
							if (this.count % 2 == 0)
							{
								this.NameText.text = "マッチョ(男)";
							}
							else if (this.count % 2 == 1)
							{
								this.NameText.text = "ティーダ";
							}
							if (this.count == this.Story2.Length)
							{
								Application.LoadLevel("BattleScene");
								this.NameText.text = "ティーダ";
								Town6.flg_Battle_MachoMan = true;
								this.i = 0;
							}
							else
							{
								this.TalkText.text = this.Story2[this.count];
							}
						}
					}
					else if (WorldMap.flg_Town6_MachoMan_Dead && this.count <= this.Story2_2.Length)
					{
						// The one-line repeat script ends on the first click: count 1 equals its
						// length and the battle loads again.
						if (this.count % 2 == 0)
						{
							this.NameText.text = "マッチョ(男)";
						}
						else if (this.count % 2 == 1)
						{
							this.NameText.text = "ティーダ";
						}
						if (this.count == this.Story2_2.Length)
						{
							Application.LoadLevel("BattleScene");
							Town6.flg_Battle_MachoMan = true;
							this.i = 0;
						}
						else
						{
							this.TalkText.text = this.Story2_2[this.count];
						}
					}
				}
				// Same flow for the third character, with Story3 and Story3_2.
				if (this.i == 3)
				{
					if (!WorldMap.flg_Town6_MachoWoman_Dead)
					{
						if (this.count <= this.Story3.Length)
						{
							if (this.count % 2 == 0)
							{
								this.NameText.text = "マッチョ(女)";
							}
							else if (this.count % 2 == 1)
							{
								this.NameText.text = "ティーダ";
							}
							if (this.count == this.Story3.Length)
							{
								Application.LoadLevel("BattleScene");
								this.NameText.text = "ティーダ";
								Town6.flg_Battle_MachoWoman = true;
								this.i = 0;
							}
							else
							{
								this.TalkText.text = this.Story3[this.count];
							}
						}
					}
					else if (WorldMap.flg_Town6_MachoWoman_Dead && this.count <= this.Story3_2.Length)
					{
						if (this.count % 2 == 0)
						{
							this.NameText.text = "マッチョ(女)";
						}
						else if (this.count % 2 == 1)
						{
							this.NameText.text = "ティーダ";
						}
						if (this.count == this.Story3_2.Length)
						{
							Application.LoadLevel("BattleScene");
							Town6.flg_Battle_MachoWoman = true;
							this.i = 0;
						}
						else
						{
							this.TalkText.text = this.Story3_2[this.count];
						}
					}
				}
				// Same flow for the fourth character, with Story4 and Story4_2.
				if (this.i == 4)
				{
					if (!WorldMap.flg_Town6_Witch_Dead)
					{
						if (this.count <= this.Story4.Length)
						{
							if (this.count % 2 == 0)
							{
								this.NameText.text = "魔女";
							}
							else if (this.count % 2 == 1)
							{
								this.NameText.text = "ティーダ";
							}
							if (this.count == this.Story4.Length)
							{
								Application.LoadLevel("BattleScene");
								this.NameText.text = "ティーダ";
								Town6.flg_Battle_Witch = true;
								this.i = 0;
							}
							else
							{
								this.TalkText.text = this.Story4[this.count];
							}
						}
					}
					else if (WorldMap.flg_Town6_Witch_Dead && this.count <= this.Story4_2.Length)
					{
						if (this.count % 2 == 0)
						{
							this.NameText.text = "魔女";
						}
						else if (this.count % 2 == 1)
						{
							this.NameText.text = "ティーダ";
						}
						if (this.count == this.Story4_2.Length)
						{
							Application.LoadLevel("BattleScene");
							Town6.flg_Battle_Witch = true;
							this.i = 0;
						}
						else
						{
							this.TalkText.text = this.Story4_2[this.count];
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Leaving for the world map is ignored while the menu is open.
	/// </summary>
	public virtual void OnExit()
	{
		if (!CardinalCommon.Menu_flg)
		{
			Application.LoadLevel("WorldMap");
		}
	}
	/// <summary>
	/// Closing the shop sets i to 0, so the next Update clears the talk flags that Shop raised.
	/// </summary>
	public virtual void OnLeave()
	{
		Common.ShopWindow.SetActive(false);
		Common.Sound_SafeBack.Play();
		this.i = 0;
	}
	/// <summary>
	/// The headman only converses once the other three characters are defeated, or after he is; the
	/// shared flags are raised in every case, which blocks other handlers until the talk ends.
	/// </summary>
	public virtual void OnVillageHeadman6()
	{
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "村長";
			if (WorldMap.flg_Town6_VillageHeadman6_Dead)
			{
				this.TalkText.text = this.Story1_2[this.count];
				this.i = 1;
			}
			else if (WorldMap.flg_Town6_MachoMan_Dead && WorldMap.flg_Town6_MachoWoman_Dead && WorldMap.flg_Town6_Witch_Dead)
			{
				// count is 0 here after any reset, so this shows the opening line of whichever
				// script matches flg_NewEvent.
				this.TalkText.text = (Common.flg_NewEvent ? this.Story1_3 : this.Story1)[this.count];
				this.i = 1;
			}
			else
			{
				// No i is set, so Update never ends this message; the delayed EndTalk closes it
				// after 2 seconds.
				this.TalkText.text = "近寄るんじゃない！";
				this.Invoke("EndTalk", 2);
			}
		}
	}
	/// <summary>
	/// The guard on flg_1 stops a second character from starting while another talk or the shop is
	/// open.
	/// </summary>
	public virtual void OnMachoMan()
	{
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "マッチョ(男)";
			if (!WorldMap.flg_Town6_MachoMan_Dead)
			{
				this.TalkText.text = this.Story2[this.count];
			}
			else if (WorldMap.flg_Town6_MachoMan_Dead)
			{
				this.TalkText.text = this.Story2_2[this.count];
			}
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			this.i = 2;
		}
	}
	public virtual void OnMachoWoman()
	{
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "マッチョ(女)";
			if (!WorldMap.flg_Town6_MachoWoman_Dead)
			{
				this.TalkText.text = this.Story3[this.count];
			}
			else if (WorldMap.flg_Town6_MachoWoman_Dead)
			{
				this.TalkText.text = this.Story3_2[this.count];
			}
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			this.i = 3;
		}
	}
	public virtual void OnWitch()
	{
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "魔女";
			if (!WorldMap.flg_Town6_Witch_Dead)
			{
				this.TalkText.text = this.Story4[this.count];
			}
			else if (WorldMap.flg_Town6_Witch_Dead)
			{
				this.TalkText.text = this.Story4_2[this.count];
			}
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			this.i = 4;
		}
	}
	public virtual void OnShop()
	{
		this.StartCoroutine(this.Shop());
	}
	/// <summary>
	/// Coroutine so the greeting can stay visible for 1.5 seconds before the shop window replaces
	/// it; the flags stay raised until OnLeave.
	/// </summary>
	public virtual IEnumerator Shop()
	{
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			Common.Sound_Welcome.Play();
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "店員";
			this.TalkText.text = "いらっしゃいませ";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			yield return new WaitForSeconds(1.5f);
			Common.TalkWindow.SetActive(false);
			Common.ShopWindow.SetActive(true);
		}
	}
	/// <summary>
	/// The buttons for the four equipment items are one-time purchases: ownership is checked before
	/// money, so an owned item is never charged again.
	/// </summary>
	public virtual void OnButtonGungnir()
	{
		Common.TalkWindow.SetActive(true);
		this.TalkText.text = "いらっしゃいませ！";
		if (WorldMap.flg_Shop_Gungnir)
		{
			this.TalkText.text = "既に持っています" + "\t\t";
		}
		else if (PlayerStatus.yen < 8000)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			WorldMap.flg_Shop_Gungnir = true;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			// The check uses <, so an exact balance buys it: 8000 yen leaves 0.
			PlayerStatus.yen -= 8000;
		}
		this.Invoke("EndTalk", 1);
	}
	/// <summary>
	/// Same one-time purchase pattern at 5800 yen.
	/// </summary>
	public virtual void OnButtonHadesKabuto()
	{
		Common.TalkWindow.SetActive(true);
		if (WorldMap.flg_Shop_HadesKabuto)
		{
			this.TalkText.text = "既に持っています" + "\t\t";
		}
		else if (PlayerStatus.yen < 5800)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			WorldMap.flg_Shop_HadesKabuto = true;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 5800;
		}
		this.Invoke("EndTalk", 1);
	}
	/// <summary>
	/// Same one-time purchase pattern at 6000 yen.
	/// </summary>
	public virtual void OnButtonKarna()
	{
		Common.TalkWindow.SetActive(true);
		if (WorldMap.flg_Shop_Karna)
		{
			this.TalkText.text = "既に持っています" + "\t\t";
		}
		else if (PlayerStatus.yen < 6000)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			WorldMap.flg_Shop_Karna = true;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 6000;
		}
		this.Invoke("EndTalk", 1);
	}
	/// <summary>
	/// Same one-time purchase pattern at 9999 yen.
	/// </summary>
	public virtual void OnButtonBrisingamen()
	{
		Common.TalkWindow.SetActive(true);
		if (WorldMap.flg_Shop_Brisingamen)
		{
			this.TalkText.text = "既に持っています" + "\t\t";
		}
		else if (PlayerStatus.yen < 9999)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			WorldMap.flg_Shop_Brisingamen = true;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 9999;
		}
		this.Invoke("EndTalk", 1);
	}
	/// <summary>
	/// Consumable: it can be bought repeatedly, each purchase adding one to
	/// CardinalCommon.CountElixir, while the shop flag only records the first purchase.
	/// </summary>
	public virtual void OnButtonElixir()
	{
		Common.TalkWindow.SetActive(true);
		if (PlayerStatus.yen < 2000)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			if (!WorldMap.flg_Shop_Elixir)
			{
				WorldMap.flg_Shop_Elixir = true;
			}
			CardinalCommon.CountElixir++;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 2000;
		}
		this.Invoke("EndTalk", 1);
	}
	/// <summary>
	/// Same consumable pattern at 5000 yen, counted in CardinalCommon.CountNektar.
	/// </summary>
	public virtual void OnButtonNektar()
	{
		Common.TalkWindow.SetActive(true);
		if (PlayerStatus.yen < 5000)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			if (!WorldMap.flg_Shop_Nektar)
			{
				WorldMap.flg_Shop_Nektar = true;
			}
			CardinalCommon.CountNektar++;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 5000;
		}
		this.Invoke("EndTalk", 1);
	}
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the delayed calls; it clears the flags
	/// right away and sets i to 0 so the next Update also rewinds count.
	/// </summary>
	public virtual void EndTalk()
	{
		Common.TalkWindow.SetActive(false);
		CardinalCommon.flg_1 = false;
		CardinalCommon.flg_2 = false;
		this.i = 0;
	}
	public virtual void Main()
	{
	}
}
