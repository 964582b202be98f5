/*
 * Plays the opening monologue one line per left click and then loads the world map; Start resets
 * the player's status and shows the first line.
 */
using UnityEngine;
using UnityEngine.UI;

public class Prologue : MonoBehaviour
{
	string[] Story0 = new string[]{
		"俺の名はティーダ\n" +
		"魔族に転生してから18年。まだ生まれ育った町のウリヤーンから一歩も出たことがない",
		"転生って言葉で大体わかったかもしれないけれど、俺には前世の記憶がある\n" +
		"元は日本人だ",
		"だからこちらの世界でも元・主食であったお米を食べたかったが、こちらにはないようなのでもう一生食べられないのかと諦めていた",
		"でも風の便りでこちらにもお米が存在すると知ってしまった",
		"よし、これは探しに行くしかないな！\n" +
		"思い立ったら即、行動だ！",
		"まずは村長がなにか知っていそうだから詳しい話を聞きに行こう！",
		string.Empty
	};
	
	private int count0;
	
	Text TalkText;
	Text NameText;

	// Use this for initialization
	void Start () {
		//初期ステータス
		PlayerStatus.StatusInitialize();
		
		//取得
		TalkText = GameObject.Find("TalkWindow/TalkImage/TalkText").GetComponent<Text>();
		NameText = GameObject.Find("TalkWindow/NameImage/Text").GetComponent<Text>();
		
		TalkText.text = Story0[count0];
		NameText.text = "ティーダ";
		count0++;
	}	

	// Update is called once per frame
	void Update ()
	{
		// count0 indexes the next line to show; the final empty entry blanks the text, and on the
		// frame after that click count0 equals Story0.Length, so the map loads.
		if(count0 < Story0.Length)
		{
			if(Input.GetMouseButtonDown(0))
			{
				TalkText.text = Story0[count0];
				NameText.text = "ティーダ";
				count0++;
			}
		}else if(Story0.Length == count0)
		{
			//ワールドマップへ
			Application.LoadLevel ("WorldMap");
		}
	}
}
