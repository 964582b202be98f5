/*
 * Runs one town's talks and shop. A click handler opens a talk, Update advances it by one line per
 * left click, and the talk ends in a battle, a return to the world map, or a reset.
 * CardinalCommon.flg_1 blocks new talks while one is open, flg_2 lets clicks advance it, count is
 * the line index and i says which talk is running. The WorldMap dead flags choose which script
 * each character plays, and the headman's fight waits until both the fisherman and the boy are
 * dead. Most ends of a talk set i to 0 and leave the cleanup to the next Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class Town5 : MonoBehaviour
{
	private string[] Story1;
	private string[] Story1_2;
	private string[] Story2;
	private string[] Story2_2;
	private string[] Story3;
	private string[] Story3_2;
	/// <summary>
	/// Index of the line being shown; the handlers read Story[count] when opening a talk, so this
	/// relies on count having been reset to 0.
	/// </summary>
	private int count;
	[NonSerialized]
	public static bool flg_Battle = false;
	/// <summary>
	/// Which talk is running: -1 none, 0 reset due on the next Update, 1 headman, 2 fisherman, 3
	/// boy.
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
	public Text TalkText;
	public Text NameText;
	[NonSerialized]
	public static bool flg_Battle_VillageHeadman5 = false;
	[NonSerialized]
	public static bool flg_Battle_Fisherman = false;
	[NonSerialized]
	public static bool flg_Battle_Boy = false;
	public Town5()
	{
		this.Story1 = new string[]
		{
			"米じゃと？",
			"ええ、こちらの方にあると他の村の村長から聞いたので",
			"そうか……彼奴がそう簡単に喋るわけがない。ということはお前が件の魔族だな！\nここが貴様の死に際じゃ！",
			"ちょっ！？ お米の在り処が知りたいだけなのに！"
		};
		this.Story1_2 = new string[]
		{
			"むむ！ 流石イール村の村長を倒しただけはあるな",
			"じゃさっさとお米の在り処を教えてね（結局戦闘になっちゃったけど、こうでもしないと吐かないから仕方がないよね）",
			"米を育てている村は……",
			"育てている村は？",
			"くっ……山を越えて北にあるバンティーユという村じゃ",
			"おぉ！ そこにお米があるんだね！\nもう堪えきれないや！ すぐに向かおう！",
			"………………物凄い速さで行ったのう\n（さてバンティーユ村に魔族が襲撃に来ると伝えねば）"
		};
		this.Story2 = new string[]
		{
			"なんじゃい。こちとら釣りに集中しているんじゃ！",
			"え……釣りですか？\nそれが？",
			"おう、そうじゃ\nこれで魚を釣っているんじゃ",
			"（えー。なんか前世と違うよ……）\nそんなことよりお米知りませんか？",
			"そんなことじゃと！？\n釣りは儂のマイライフ……お前さん、今オコメと言ったな",
			"はい、お米を探しているんです！",
			"そうか……お前さんが例の魔族か\n釣りで鍛えたこの腕っぷしでハチの巣にしてくれるわっ！",
			"またこうなるのかー\nしょうがない！ 戦おう！"
		};
		this.Story2_2 = new string[]
		{
			"ハチの巣が無理なら、今度は捌いて魚のまき餌にしてくれるわっ！"
		};
		this.Story3 = new string[]
		{
			"オコメ？ オコメ……オコメ……\nどこかで聞いたような……\nうーん",
			"本当に！？\nもうちょっとよく思い出してみて",
			"あっ思い出した！\n村長がフードを被った旅人がオコメのことを聞いてきたら魔族だから逃げろって！",
			"えっ！ いや、ちょっと待って！ 逃げないで！",
			"いいよ逃げないよ\nでもその代わり僕と戦ってよ！\nそこら辺の獣じゃ僕の相手には弱すぎるんだ！",
			"う、うーん（別にこの子が戦いたがっているし、ちょっと痛い目に合えば素直に教えてくれるかもしれないし）",
			"どうしたの？ もしかして怖気づいた？（笑）",
			"そんなわけないよ！ さぁやろうか！"
		};
		this.Story3_2 = new string[]
		{
			"うわー！？ もういいって！\n僕が悪かったから、いじめないでー！"
		};
		// Starts at -1 so that no talk is treated as running.
		this.i = -1;
	}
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
		this.Coversation();
	}
	public virtual void Coversation()
	{
		// Runs once, since i drops to -1. It hides the window, frees both flags and zeroes count,
		// which clicks during a timed line may have raised.
		while (this.i == 0)
		{
			Common.TalkWindow.SetActive(false);
			CardinalCommon.flg_1 = false;
			CardinalCommon.flg_2 = false;
			this.count = 0;
			this.i--;
		}
		if (CardinalCommon.flg_2)
		{
			if (Input.GetMouseButtonDown(0))
			{
				this.count++;
				if (this.i == 1)
				{
					if (!WorldMap.flg_Town5_VillageHeadman5_Dead)
					{
						// Clicks past the end do nothing, because the battle branch has already
						// set i to 0.
						if (this.count <= this.Story1.Length)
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
								// LoadLevel takes effect only after the frame, so the name and
								// flag set below still apply.
								Application.LoadLevel("BattleScene");
								this.NameText.text = "ティーダ";
								Town5.flg_Battle_VillageHeadman5 = true;
								this.i = 0;
							}
							else
							{
								this.TalkText.text = this.Story1[this.count];
							}
						}
					}
					else if (WorldMap.flg_Town5_VillageHeadman5_Dead && this.count <= this.Story1_2.Length)
					{
						if (this.count % 2 == 0)
						{
							this.NameText.text = "村長";
						}
						else if (this.count % 2 == 1)
						{
							this.NameText.text = "ティーダ";
						}
						// This ending opens Town6 and leaves i as it is; the scene change replaces
						// this object.
						if (this.count == this.Story1_2.Length)
						{
							Application.LoadLevel("WorldMap");
							WorldMap.flg_Town6 = true;
						}
						else
						{
							this.TalkText.text = this.Story1_2[this.count];
						}
					}
				}
				if (this.i == 2)
				{
					if (!WorldMap.flg_Town5_Fisherman_Dead)
					{
						if (this.count <= this.Story2.Length)
						{
							if (this.count % 2 == 0)
							{
								this.NameText.text = "釣り人";
							}
							else if (this.count % 2 == 1)
							{
								this.NameText.text = "ティーダ";
							}
							if (this.count == this.Story2.Length)
							{
								Application.LoadLevel("BattleScene");
								this.NameText.text = "ティーダ";
								Town5.flg_Battle_Fisherman = true;
								this.i = 0;
							}
							else
							{
								this.TalkText.text = this.Story2[this.count];
							}
						}
					}
					else if (WorldMap.flg_Town5_Fisherman_Dead && this.count <= this.Story2_2.Length)
					{
						if (this.count % 2 == 0)
						{
							this.NameText.text = "釣り人";
						}
						else if (this.count % 2 == 1)
						{
							this.NameText.text = "ティーダ";
						}
						// Story2_2 has a single line, so the first click already reaches its
						// length and starts a rematch.
						if (this.count == this.Story2_2.Length)
						{
							Application.LoadLevel("BattleScene");
							Town5.flg_Battle_Fisherman = true;
							this.i = 0;
						}
						else
						{
							this.TalkText.text = this.Story2_2[this.count];
						}
					}
				}
				if (this.i == 3)
				{
					if (!WorldMap.flg_Town5_Boy_Dead)
					{
						if (this.count <= this.Story3.Length)
						{
							if (this.count % 2 == 0)
							{
								this.NameText.text = "少年";
							}
							else if (this.count % 2 == 1)
							{
								this.NameText.text = "ティーダ";
							}
							if (this.count == this.Story3.Length)
							{
								Application.LoadLevel("BattleScene");
								this.NameText.text = "ティーダ";
								Town5.flg_Battle_Boy = true;
								this.i = 0;
							}
							else
							{
								this.TalkText.text = this.Story3[this.count];
							}
						}
					}
					else if (WorldMap.flg_Town5_Boy_Dead && this.count <= this.Story3_2.Length)
					{
						if (this.count % 2 == 0)
						{
							this.NameText.text = "少年";
						}
						else if (this.count % 2 == 1)
						{
							this.NameText.text = "ティーダ";
						}
						if (this.count == this.Story3_2.Length)
						{
							Application.LoadLevel("BattleScene");
							Town5.flg_Battle_Boy = true;
							this.i = 0;
						}
						else
						{
							this.TalkText.text = this.Story3_2[this.count];
						}
					}
				}
			}
		}
	}
	public virtual void OnExit()
	{
		if (!CardinalCommon.Menu_flg)
		{
			Application.LoadLevel("WorldMap");
		}
	}
	public virtual void OnLeave()
	{
		Common.ShopWindow.SetActive(false);
		Common.Sound_SafeBack.Play();
		// With i at 0, the next Update hides the talk window and clears the talk flags.
		this.i = 0;
	}
	public virtual void OnVillageHeadman5()
	{
		// Ignored while another talk or the menu is open.
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			CardinalCommon.flg_1 = true;
			// Both flags are set before the branch, so even the refusal blocks other talks until
			// EndTalk.
			CardinalCommon.flg_2 = true;
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "村長";
			// Checked first: after his defeat the headman plays his second script whatever the
			// other flags are.
			if (WorldMap.flg_Town5_VillageHeadman5_Dead)
			{
				this.TalkText.text = this.Story1_2[this.count];
				this.i = 1;
			}
			else if (WorldMap.flg_Town5_Fisherman_Dead && WorldMap.flg_Town5_Boy_Dead)
			{
				this.TalkText.text = this.Story1[this.count];
				this.i = 1;
			}
			else
			{
				this.TalkText.text = "米？ はてさて、知らんな";
				// In this case i is not set, so clicks do nothing and the line closes only through
				// EndTalk after 2 seconds.
				this.Invoke("EndTalk", 2);
			}
		}
	}
	public virtual void OnFisherman()
	{
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "釣り人";
			if (!WorldMap.flg_Town5_Fisherman_Dead)
			{
				this.TalkText.text = this.Story2[this.count];
			}
			else if (WorldMap.flg_Town5_Fisherman_Dead)
			{
				this.TalkText.text = this.Story2_2[this.count];
			}
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			this.i = 2;
		}
	}
	public virtual void OnBoy()
	{
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "少年";
			if (!WorldMap.flg_Town5_Boy_Dead)
			{
				this.TalkText.text = this.Story3[this.count];
			}
			else if (WorldMap.flg_Town5_Boy_Dead)
			{
				this.TalkText.text = this.Story3_2[this.count];
			}
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			this.i = 3;
		}
	}
	public virtual void OnWoman2()
	{
		if (!CardinalCommon.flg_1 && !CardinalCommon.Menu_flg)
		{
			Common.TalkWindow.SetActive(true);
			this.NameText.text = "女性";
			CardinalCommon.flg_1 = true;
			CardinalCommon.flg_2 = true;
			this.TalkText.text = "バンティーユ？ いいえ、ここはイール村ですよ";
			this.Invoke("EndTalk", 2);
		}
	}
	public virtual void OnShop()
	{
		this.StartCoroutine(this.Shop());
	}
	/// <summary>
	/// Runs as a coroutine so the greeting can stay on screen for 1.5 seconds before the shop
	/// window replaces it.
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
			// flg_1 and flg_2 stay set while the shop is open and are cleared through OnLeave or a
			// button's EndTalk.
			yield return new WaitForSeconds(1.5f);
			Common.TalkWindow.SetActive(false);
			Common.ShopWindow.SetActive(true);
		}
	}
	public virtual void OnButtonMithrilWand()
	{
		Common.TalkWindow.SetActive(true);
		this.TalkText.text = "いらっしゃいませ！";
		// Ownership is checked before money, so an owned item is refused even when the player is
		// short of yen.
		if (WorldMap.flg_Shop_MithrilWand)
		{
			this.TalkText.text = "既に持っています" + "\t\t";
		}
		else if (PlayerStatus.yen < 4300)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			WorldMap.flg_Shop_MithrilWand = true;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 4300;
		}
		// After one second EndTalk closes the reply and clears the talk flags; the shop window
		// stays as it is.
		this.Invoke("EndTalk", 1);
	}
	public virtual void OnButtonMithrilMask()
	{
		Common.TalkWindow.SetActive(true);
		if (WorldMap.flg_Shop_MithrilMask)
		{
			this.TalkText.text = "既に持っています" + "\t\t";
		}
		else if (PlayerStatus.yen < 2500)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			WorldMap.flg_Shop_MithrilMask = true;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 2500;
		}
		this.Invoke("EndTalk", 1);
	}
	public virtual void OnButtonMithrilSuit()
	{
		Common.TalkWindow.SetActive(true);
		if (WorldMap.flg_Shop_MithrilSuit)
		{
			this.TalkText.text = "既に持っています" + "\t\t";
		}
		else if (PlayerStatus.yen < 2500)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			WorldMap.flg_Shop_MithrilSuit = true;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 2500;
		}
		this.Invoke("EndTalk", 1);
	}
	public virtual void OnButtonTalisman()
	{
		Common.TalkWindow.SetActive(true);
		if (WorldMap.flg_Shop_Talisman)
		{
			this.TalkText.text = "既に持っています" + "\t\t";
		}
		else if (PlayerStatus.yen < 4000)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			WorldMap.flg_Shop_Talisman = true;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 4000;
		}
		this.Invoke("EndTalk", 1);
	}
	/// <summary>
	/// Sifts stack: there is no ownership check, the flag is only set on the first purchase, and
	/// each purchase adds one and takes 300.
	/// </summary>
	public virtual void OnButtonMaterialSift()
	{
		Common.TalkWindow.SetActive(true);
		if (PlayerStatus.yen < 300)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			if (!WorldMap.flg_Shop_MaterialSift)
			{
				WorldMap.flg_Shop_MaterialSift = true;
			}
			CardinalCommon.CountMaterialSift++;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 300;
		}
		this.Invoke("EndTalk", 1);
	}
	public virtual void OnButtonMagicSift()
	{
		Common.TalkWindow.SetActive(true);
		if (PlayerStatus.yen < 300)
		{
			this.TalkText.text = "お金が足りません" + "\t\t";
		}
		else
		{
			if (!WorldMap.flg_Shop_MagicSift)
			{
				WorldMap.flg_Shop_MagicSift = true;
			}
			CardinalCommon.CountMagicSift++;
			this.TalkText.text = "お買い上げありがとうごさいます！" + "\t\t";
			PlayerStatus.yen -= 300;
		}
		this.Invoke("EndTalk", 1);
	}
	/// <summary>
	/// Shared end of the timed lines. It clears the flags at once and sets i to 0, so the next
	/// Update also zeroes count.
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
