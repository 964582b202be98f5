/*
 * Runs the battle status display. Start sets the player's HP and MP to fixed numbers and shows
 * them, and fills both enemy sliders to a maximum of 100. OnHerb restores 40 HP, capped at the
 * player's maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class Status : MonoBehaviour 
{
	int PlayerLevel;
	Text My_HP_Text;
	Text My_MP_Text;

	int My_HP;
	int My_MP;

	int My_MaxHP;
	int My_MaxMP;

	Slider Enemy_HP;
	Slider Enemy_MP;

	void Start () 
	{
		My_HP_Text = GameObject.Find("MyStatus/HP").GetComponent<Text>();
		My_MP_Text = GameObject.Find("MyStatus/MP").GetComponent<Text>();
		
		Enemy_HP = GameObject.Find("EnemyStatus/HP").GetComponent<Slider>();
		Enemy_MP = GameObject.Find("EnemyStatus/MP").GetComponent<Slider>();
		
		My_MaxHP = 320;
		My_MaxMP = 90;

		My_HP = 210;
		My_MP = 50;
		My_HP_Text.text = "HP : " + My_HP;
		My_MP_Text.text = "MP : " + My_MP;

		Enemy_HP.maxValue = 100;
		Enemy_MP.maxValue = 100;

		Enemy_HP.value = Enemy_HP.maxValue;
		Enemy_MP.value = Enemy_MP.maxValue;
	}
	
	void Update () 
	{
	}

	public void OnNormalAttack() 
	{
	}

	public void OnHerb() 
	{
		// The label first shows the uncapped sum, then gets overwritten when the cap applies. With
		// HP 300, 300 + 40 = 340, which is at least 320, so HP becomes 320 and the label shows "HP
		// : 320".
		My_HP_Text.text = "HP : " + (My_HP + 40);
		My_HP += 40;

		if(My_HP >= My_MaxHP)
		{
			My_HP = My_MaxHP;
			My_HP_Text.text = "HP : " + My_MaxHP;
		}
	}
}
