using UnityEngine;
using UnityEngine.UI;

// 街 1 のみで使用するイベント

public class Story : MonoBehaviour {

	public static int count1;
	public static int count3;
	public static bool flg_Battle;

	public static Text NameText;

	// Human1_
	public static string[] Story1_1 = new string[]
	{
		"進捗どうですか!?",
		"やばしやばしやばし",
		"あばばばばば",
		""
	};
	
	// Cat1_
	public static string[] Story1_2 = new string[]
	{
		"よゆー?",
		"きたきた",
		"うへうへうへ",
		""
	};

	// flg_Tool_
	public static string[] Story3_1 = new string[]
	{
		"よし",
		"やるぞう",
		""
	};

	/// <summary>
	/// Starts at -1, so Town1 does nothing until a click handler starts a conversation.
	/// </summary>
	public static int i = -1;

	void Start()
	{
	
	}
	
	void Update()
	{
		
	}

	public static void Town1()
	{
		// とりあえずのテスト・会話インベント用
		if(i == 0)
		{
			TownMap1.flg_1 = false;
			TownMap1.flg_2 = false;
			TownMap1.TalkWindow.SetActive(false);
			count1 = 0;
			i--;
		}
		
		if(TownMap1.flg_2)
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(i == 1)
				{
					if(count1 < Story1_1.Length)
					{
						// 名前表示
						switch(count1)
						{
							case 1:
							{
								TownMap1.NameText.text = "主人公";
							}break;

							case 2:
							{
								TownMap1.NameText.text = "おっちゃん";
							}break;
						}
						
						// 文章表示
						TownMap1.TalkText.text = Story1_1[count1];
						count1++;

						// 文章が最後かどうか
						if(Story1_1.Length == count1 && flg_Battle)
						{
							Application.LoadLevel("BattleScene");
							i = 0;
						}
						else if(Story1_1.Length == count1)
						{
							i = 0;
						}
					}
				}

				if(i == 2)
				{
					if(count1 < Story1_2.Length)
					{
						// 名前表示
						switch(count1)
						{
							case 1:
							case 2:
							{
								TownMap1.NameText.text = "主人公";
							}break;
						}

						// 文章表示
						TownMap1.TalkText.text = Story1_2[count1];
						count1++;
						
						// 文章が最後かどうか
						if(Story1_2.Length == count1)
						{
							flg_Battle = true;
							i = 0;
						}
					}
				}
            }
		}
		
	}

	public void OnExit()
	{
		if(!TownMap1.Menu_flg)
			Application.LoadLevel("WorldMap");
	}

	public void OnTown1_Human1()
	{
		// flg_1 stays set until the close step, so a second conversation cannot start over an open
		// one. Nor can one start while the menu is open.
		if(!TownMap1.flg_1 && !TownMap1.Menu_flg)
		{
			TownMap1.TalkWindow.SetActive(true);

			TownMap1.NameText.text = "おっちゃん";
			TownMap1.TalkText.text = Story1_1[count1];
			count1++;
			
			TownMap1.flg_1 = true;
			TownMap1.flg_2 = true;
			i = 1;
		}
	}
	
	public void OnTown1_Cat1()
	{
		if(!TownMap1.flg_1 && !TownMap1.Menu_flg)
		{
			TownMap1.TalkWindow.SetActive(true);
			
			TownMap1.NameText.text = "黒猫";
			TownMap1.TalkText.text = Story1_2[count1];
			count1++;

			TownMap1.flg_1 = true;
			TownMap1.flg_2 = true;
			i = 2;
		}
	}

}
