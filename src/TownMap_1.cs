/*
 * Shows a fixed list of dialogue lines one left click at a time after OnHuman starts the talk,
 * then loads the battle scene.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TownMap_1 : MonoBehaviour {

	//ストーリー
	string[] TownMap_1_Story = {"2DRPG","ゲーム制作中","Seek the Rice","進捗どうですか!?",""};

	GameObject TalkWindow;
	Text TalkText;
	int count;
	bool flg_1;

	public virtual void Start(){
		TalkWindow = GameObject.Find("TalkWindow");
		TalkText = GameObject.Find("TalkWindow/TalkImage/TalkText").GetComponent<Text>();

		TalkWindow.gameObject.SetActive (false);
	}

	/// <summary>
	/// With five entries, OnHuman shows entry 0, four clicks show entries 1 to 4, and once count
	/// reaches 5 the battle scene loads.
	/// </summary>
	public virtual void Update () {
		//会話中にすると・・・次へ進む、会話が終わるとシーン切り替え
		if (flg_1 && count < TownMap_1_Story.Length && Input.GetMouseButtonDown (0)) {
			TalkText.text = TownMap_1_Story [count];
			count++;
		} else if (count == TownMap_1_Story.Length) {
			Application.LoadLevel ("BattleScene");
		}
	}

	//会話
	public virtual void OnHuman(){
		if (flg_1 == false) {
			TalkWindow.gameObject.SetActive (true);
			TalkText.text = TownMap_1_Story [count];
			count++;
			flg_1 = true;
		}
	}
}
