using UnityEngine;

/// <summary>
/// Hides the battle text panel while a command is chosen and shows it again on a mouse click.
/// </summary>
public class BattleTextController : MonoBehaviour {

	public GameObject Canvas;
	bool text_flg;

	void Start()
	{
		Canvas.gameObject.SetActive(false);
	}
	
	void Update () 
	{
		bool flg = true;
		
		// Holding the left button reopens the panel at any time, and clears text_flg so the next
		// command hides it again.
		if(Input.GetMouseButton(0))
		{
			Canvas.gameObject.SetActive(true);
			text_flg = false;
		}
		
		if(text_flg == flg)
		{
			if(Input.GetMouseButtonDown(1))
			{
				Canvas.gameObject.SetActive(true);
				text_flg = false;
			}
		}
	}

    /// <summary>
    /// The battle, tool and escape buttons behave the same: they hide the panel only if it was not
    /// already hidden by a command.
    /// </summary>
    public void OnBattleButton()
    {
		if(!text_flg)
		{
			Canvas.gameObject.SetActive(false);
			text_flg = true;
		}
    }

	public void OnToolButton()
	{
		if(!text_flg)
		{
			Canvas.gameObject.SetActive(false);
			text_flg = true;
		}
	}

	public void OnEscapeButton()
	{
		if(!text_flg)
		{
			Canvas.gameObject.SetActive(false);
			text_flg = true;
		}
	}

}
