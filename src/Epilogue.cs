/*
 * Plays a fixed list of epilogue lines, advancing one line per mouse click, and then loads the
 * "Ending" scene. Start resets the player's status and shows the first line, and Update steps
 * count0 through Story0.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Epilogue : MonoBehaviour {

	//変数定義
	private string[] Story0 = new string[] {
													"こうして無事ティーダはお米を得ることができた",
													"しかし人間側は今回のことを機にさらに魔族へ不信感を抱いていってしまった……", 
													"だがティーダはそんなことを気にもせず、ただ久しく食していなかったお米を前に狂喜乱舞していた",
													"これが後の人魔戦争の火種になるとも知らずに……",
													""

												};

	/// <summary>
	/// Index of the next line to show; Start shows entry 0 and leaves it at 1.
	/// </summary>
	private int count0 = 0;

	//テキスト表示までに必要な変数たち
	private Text TalkText, NameText;


	// Use this for initialization
	public void Start () {

        PlayerStatus.StatusInitialize();
		
		TalkText = GameObject.Find("TalkWindow/TalkImage/TalkText").GetComponent<Text>();

		NameText = GameObject.Find("TalkWindow/NameImage/Text").GetComponent<Text>();

		//先頭文章代入
		TalkText.text = Story0[count0];

		//ネーム表示消す
        NameText.text = "";

		count0++;
	}
	
	// Update is called once per frame
	public void Update () {

		//テキストのためのコンテンツ更新
		if( count0 < Story0.Length && Input.GetMouseButtonDown (0) )
		{
                TalkText.text = Story0[count0];
				NameText.text = "";

                count0++;
		}else if( count0 == Story0.Length ){
            Application.LoadLevel("Ending");
		}




	}
}
