/*
 * Caches a button and a text label, and hides the button when it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript1 : MonoBehaviour {

	Text text;
	GameObject Window;
	GameObject Document;
	bool flg;

	void Start()
	{
		Window = GameObject.Find("Canvas/Button");
		text = GameObject.Find("Canvas/Text").GetComponent<Text>();
	}
	
	void Update(){}

    public void OnButtonClick()
    {
		Window.gameObject.SetActive(false);
    }
}
