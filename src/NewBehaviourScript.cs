/*
 * Shows a rotating message when a button is clicked. The button click shows the first entry and
 * enables click-through. Each left click then shows the next entry. After the last entry, the
 * index wraps to 0 and the first three entries are replaced by shorter strings. Fire2 hides the
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

// 制作中の表示

public class NewBehaviourScript : MonoBehaviour {

	Text text;
	GameObject Window;
	GameObject Document;
	bool flg;
	int i;

	string [] Message = new string[]{"2DRPG", "ゲーム制作中", "Seek the Rice", "進捗どうですか!?"};

	void Start()
	{
		Window = GameObject.Find("Canvas/Button");
		text = GameObject.Find("Canvas/Text").GetComponent<Text>();
	}
	
	void Update()
	{
		if(Input.GetAxis("Fire2") != 0)
			Window.gameObject.SetActive(false);

		if(Input.GetMouseButtonDown(0) && flg)
		{
			text.text = Message[i];
			i++;
		}
		
		// Wraps to the start once all four entries have been shown. After this, the first three
		// entries are the replacement strings.
		if(i == Message.Length)
		{
			i = 0;
			Message[0] = "RPG";
			Message[1] = "制作中";
			Message[2] = "進捗";
		}
	}

    public void OnButtonClick()
    {
		// Works only once, because flg is never cleared. Later advancing happens through Update.
		if(!flg)
		{
        text.text = Message[i];
		i++;
		flg = true;
		}
    }
}
