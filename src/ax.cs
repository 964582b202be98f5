/*
 * Shows scenario lines, then moves to battle. The button click opens the canvas and shows the
 * first line. Each left click shows the next line. Once every line has been shown, BattleScene
 * loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class ax : MonoBehaviour {

	public string [] scenarios;
	public Text Text;
	public GameObject Canvas;
	int currentLine;
	bool text_flg;

	void Start()
	{
		Canvas.gameObject.SetActive(false);
	}

	void Update()
	{
		TextUpdate();
	}

	public virtual void TextUpdate()
	{
		// The button already showed index 0, so clicks show lines from index 1 onward.
		if(currentLine < scenarios.Length && Input.GetMouseButtonDown(0) && text_flg)
		{
			Text.text = scenarios[currentLine];
			currentLine++;
		}
		else if(currentLine == scenarios.Length)
		{
			Application.LoadLevel("BattleScene");
			Canvas.gameObject.SetActive(false);
			text_flg = false;
		}
	}

	public virtual void OnButtonClick()
	{
		if(!text_flg)
		{
			Canvas.gameObject.SetActive(true);
			Text.text = scenarios[currentLine];
			currentLine++;
			text_flg = true;
		}
	}
}
