/*
 * Runs the battle screen's command menu. Start caches scene objects and hides the submenus, Update
 * turns mouse and keyboard input into switches between the talk window, the command buttons and
 * the battle or tool submenus, and the button handlers open those submenus or start a flee
 * attempt. The static flags flg_1, flg_2, flg_4 and flg_turn are the shared state that decides
 * which window a click reveals, so the handlers and Update must set and clear them in step. Skills
 * and tools become visible as the player's level and the shop flags allow.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections ;

[System.Serializable]
public class Battle : MonoBehaviour {
	
	/// <summary>
	/// Being static, these references are shared by every Battle instance and reachable as
	/// Battle.ControlButtons and so on; they hold whatever the latest Start found.
	/// </summary>
	public static GameObject ControlButtons;
	public static GameObject TalkWindow;
	public static GameObject BattleWindow;
	private GameObject BattleImage;
	public static GameObject ToolWindow;
	public static Text TalkText;
	/// <summary>
	/// flg_1 is true while a submenu or a flee is open; OnBattleButton, OnToolButton and Escape
	/// each do nothing while it is set, so only one of them can be open at a time.
	/// </summary>
	public static bool flg_1;
	public static bool flg_2;
	public static bool flg_3;
	public static bool flg_4;
	/// <summary>
	/// flg_turn blocks both click branches in Update that bring the commands back; Escape sets it
	/// on a failed flee, and nothing in this class clears it.
	/// </summary>
	public static bool flg_turn;
	public static bool flg_Escape;

	private AudioSource Sound_Escape;

	private int i;
	
	/// <summary>
	/// Skill entries, hidden in Start and shown by Update once the level allows.
	/// </summary>
	private GameObject WaterCutter;
	private GameObject PetitThunder;
	private GameObject ContinuosSlash;
	private GameObject Break;
	private GameObject Absorption;
	private GameObject Damocles;
	
	/// <summary>
	/// Tool entries, hidden in Start and shown by Update once bought.
	/// </summary>
	private GameObject Herb;
	private GameObject DistilledWater;
	private GameObject LifePotion;
	private GameObject ManaPotion;
	private GameObject MaterialSift;
	private GameObject MagicSift;
	private GameObject Elixir;
	private GameObject Nektar;
	
	
	// Use this for initialization
	void Start () {

		// GameObject.Find only returns active objects, so every lookup runs before the
		// SetActive(false) calls below; moving a hide above a lookup of one of its children would
		// leave that field null.
		ControlButtons = GameObject.Find( "ControlButtons" );
		TalkWindow = GameObject.Find( "TalkWindow" );
		BattleWindow = GameObject.Find( "BattleWindow" );
		BattleImage = GameObject.Find( "BattleWindow/BattleImage" );
		ToolWindow = GameObject.Find( "ToolWindow" );

		TalkText = GameObject.Find( "TalkWindow/TalkImage/TalkText" ).GetComponent< Text > ();
		Sound_Escape = GameObject.Find( "Sound/Sound_Escape" ).GetComponent< AudioSource >();

		WaterCutter = GameObject.Find( "BattleWindow/BattleImage/WaterCutter" );
		PetitThunder = GameObject.Find( "BattleWindow/BattleImage/PetitThunder" );
		ContinuosSlash = GameObject.Find( "BattleWindow/BattleImage/ContinuosSlash" );
		Break = GameObject.Find( "BattleWindow/BattleImage/Break" );
		Absorption = GameObject.Find( "BattleWindow/BattleImage/Absorption" );
		Damocles = GameObject.Find( "BattleWindow/BattleImage/Damocles" );

		Herb = GameObject.Find( "ToolWindow/ToolImage/Herb" );
		DistilledWater = GameObject.Find( "ToolWindow/ToolImage/DistilledWater" );
		LifePotion = GameObject.Find( "ToolWindow/ToolImage/LifePotion" );
		ManaPotion = GameObject.Find( "ToolWindow/ToolImage/ManaPotion" );
		MaterialSift = GameObject.Find( "ToolWindow/ToolImage/MaterialSift" );
		MagicSift = GameObject.Find( "ToolWindow/ToolImage/MagicSift" );
		Elixir = GameObject.Find( "ToolWindow/ToolImage/Elixir" );
		Nektar = GameObject.Find( "ToolWindow/ToolImage/Nektar" );
		
		WaterCutter.SetActive( false );
		PetitThunder.SetActive( false );
		ContinuosSlash.SetActive( false );
		Break.SetActive( false );
		Absorption.SetActive( false );
		Damocles.SetActive( false );
		
		Herb.SetActive( false );
		DistilledWater.SetActive( false );
		LifePotion.SetActive( false );
		ManaPotion.SetActive( false );
		MaterialSift.SetActive( false );
		MagicSift.SetActive( false );
		Elixir.SetActive( false );
		Nektar.SetActive( false );

		// The battle opens on the talk window; the first left click handled in Update swaps it for
		// the command buttons.
		ControlButtons.gameObject.SetActive( false );
		TalkWindow.gameObject.SetActive( true );
		BattleWindow.gameObject.SetActive( false );
		ToolWindow.gameObject.SetActive( false );
	}
	
	// Update is called once per frame
	void Update () {
		
		// The Escape key leaves the battle at once without the flee roll; the lines after
		// LoadLevel still run in this frame and clear the same town battle flags that a successful
		// flee clears.
		if( Input.GetKey( KeyCode.Escape ) ) {

			Application.LoadLevel( "WorldMap" );

			Town4.flg_Battle_VillageHeadman4 = false;
			Town4.flg_Battle_Carpenter = false;
			Town4.flg_Battle_Youth = false;
			Town5.flg_Battle_VillageHeadman5 = false;
			Town5.flg_Battle_Fisherman = false;
			Town5.flg_Battle_Boy = false;
			Town6.flg_Battle_VillageHeadman6 = false;
			Town6.flg_Battle_VillageHeadman6_truth = false;
			Town6.flg_Battle_MachoMan = false;
			Town6.flg_Battle_MachoWoman = false;
			Town6.flg_Battle_Witch = false;
		}
		
		// A left click from the talk window shows the commands only if no submenu is open, it is
		// not flg_turn, and both sides still have HP above zero. GetMouseButton is true on every
		// frame the button is held, so this keeps firing while it is held.
		if( !flg_1 && !flg_turn && PlayerStatus.HP > 0 && !( EnemyStatus.HP.value <= 0 ) && Input.GetMouseButton( 0 ) ) {
			ControlButtons.gameObject.SetActive( true );
			TalkWindow.gameObject.SetActive( false );
		}
		
		// After a result is shown (flg_2 and flg_4 both set, and flg_turn clear), a left click
		// returns to the commands and resets the three flags for the next choice.
		if (flg_2 && flg_4 && !flg_turn && Input.GetMouseButton(0)) {
			ControlButtons.gameObject.SetActive(true);
			TalkWindow.gameObject.SetActive(false);
			flg_1 = false;
			flg_2 = false;
			flg_4 = false;
		}
		
		// A right click closes an open submenu and returns to the commands; while flg_2 is set a
		// result is showing, so that case is left to the branch above.
		if( flg_1  &&  !flg_2  &&  !flg_3  &&  Input.GetMouseButtonDown(1) ) {
			ControlButtons.gameObject.SetActive( true );
			BattleWindow.gameObject.SetActive( false );
			ToolWindow.gameObject.SetActive( false );
			flg_1 = false;
		}
		
		// The thresholds 3, 7, 13, 20, 28 and 35 unlock the six skills in order; at level 15, for
		// example, the first three are shown. These checks run every frame and only ever turn
		// entries on, so a level gained mid-battle reveals its skill without a reload.
		if( 3 <= PlayerStatus.Level ) {
			WaterCutter.SetActive( true );
		}
		if( 7 <= PlayerStatus.Level ) {
			PetitThunder.SetActive( true );
		}
		if( 13 <= PlayerStatus.Level ) {
			ContinuosSlash.SetActive( true );
		}
		if( 20 <= PlayerStatus.Level ) {
			Break.SetActive( true );
		}
		if( 28 <= PlayerStatus.Level ) {
			Absorption.SetActive( true );
		}
		if( 35 <= PlayerStatus.Level ) {
			Damocles.SetActive( true );
		}
		
		// Each tool entry appears once its WorldMap shop flag is set; as with the skills, none is
		// hidden again here.
		if( WorldMap.flg_Shop_Herb ) {
			Herb.SetActive( true );
		}
		if( WorldMap.flg_Shop_DistilledWater ) {
			DistilledWater.SetActive( true );
		}
		if( WorldMap.flg_Shop_LifePotion ) {
			LifePotion.SetActive( true );
		}
		if( WorldMap.flg_Shop_ManaPotion ) {
			ManaPotion.SetActive( true );
		}
		if( WorldMap.flg_Shop_MaterialSift ) {
			MaterialSift.SetActive( true );
		}
		if( WorldMap.flg_Shop_MagicSift ) {
			MagicSift.SetActive( true );
		}
		if( WorldMap.flg_Shop_Elixir ) {
			Elixir.SetActive( true );
		}
		if( WorldMap.flg_Shop_Nektar ) {
			Nektar.SetActive( true );
		}
	}
	
	/// <summary>
	/// flg_1 marks the skill list as open, so the right-click branch in Update can close it.
	/// </summary>
	public virtual void OnBattleButton() {
		if( !flg_1 ) {
			ControlButtons.gameObject.SetActive( false );
			BattleWindow.gameObject.SetActive( true );
			BattleImage.gameObject.SetActive( true );
			flg_1 = true;
		}
	}
	
	/// <summary>
	/// Each label is rebuilt from the current count before the window opens; CountHerb of 3, for
	/// example, gives "3個  HPを40回復する". Only the count changes, and the effect text is fixed per
	/// item.
	/// </summary>
	public virtual void OnToolButton() {
		if( !flg_1 ) {
			ControlButtons.gameObject.SetActive( false );
			ToolWindow.gameObject.SetActive( true );
			
			PlayerStatus.HerbText.text = CardinalCommon.CountHerb + "個  HPを40回復する";
			PlayerStatus.DistilledWaterText.text = CardinalCommon.CountDistilledWater + "個  MPを40回復する";
			PlayerStatus.LifePotionText.text = CardinalCommon.CountLifePotion + "個  HPを300回復する";
			PlayerStatus.ManaPotionText.text = CardinalCommon.CountManaPotion + "個  MPを70回復する";
			PlayerStatus.MaterialSiftText.text = CardinalCommon.CountMaterialSift + "個  魔力を犠牲に物理を強化";
			PlayerStatus.MagicSiftText.text = CardinalCommon.CountMagicSift + "個  物理を犠牲に魔力を強化";
			PlayerStatus.ElixirText.text = CardinalCommon.CountElixir + "個  HPとMPを半分回復する";
			PlayerStatus.NektarText.text = CardinalCommon.CountNektar + "個  HPとMPを完全回復する";

			flg_1 = true;
		}
	}
	
	/// <summary>
	/// Escape waits with WaitForSeconds, so it has to run as a coroutine; a direct call would only
	/// create the enumerator and do nothing.
	/// </summary>
	public virtual void OnEscapeButton() {
		StartCoroutine( Escape() );
	}
	
	public virtual IEnumerator Escape() {

		// The zero start matters: when flg_1 is already set the roll is skipped, 0 stays below 4,
		// and the coroutine ends with no flee and no change.
		int EscapeChallenge=0;
		
		if( !flg_1 ) {
		
			ControlButtons.gameObject.SetActive( false );
			TalkWindow.gameObject.SetActive( true );
			TalkText.text = "主人公は逃げ出した\t\t";
			// flg_1 and flg_2 keep Update from reopening the commands while the flee plays out;
			// flg_4 is set with the outcome, as after an attack.
			flg_1 = true;
			flg_2 = true;
			
			Sound_Escape.Play();

			// Random.Range with int bounds excludes the upper one, giving 0 to 9; 0 to 3 fail and
			// 4 to 9 succeed, a 4-in-10 failure chance.
			EscapeChallenge = Random.Range( 0, 10 );
			
			if( EscapeChallenge < 4 ) {
				yield return new WaitForSeconds( 1 );
				TalkText.text += "しかし敵に回り込まれてしまった\t\t";
				// flg_turn now keeps Update from offering the commands, and flg_4 with flg_2 marks
				// the failure message as shown.
				flg_turn = true;
				flg_4 = true;
			}
		}

		// Reached only after a roll of 4 or more; the one-second wait lets the flee sound and
		// message play before the scene switches.
		if( EscapeChallenge >= 4 ) {
			yield return new WaitForSeconds( 1 );

			flg_Escape = true;
			flg_4 = true;

			// These are the same town battle flags the Escape-key path in Update clears.
			Town4.flg_Battle_VillageHeadman4 = false;
			Town4.flg_Battle_Carpenter = false;
			Town4.flg_Battle_Youth = false;
			Town5.flg_Battle_VillageHeadman5 = false;
			Town5.flg_Battle_Fisherman = false;
			Town5.flg_Battle_Boy = false;
			Town6.flg_Battle_VillageHeadman6 = false;
			Town6.flg_Battle_VillageHeadman6_truth = false;
			Town6.flg_Battle_MachoMan = false;
			Town6.flg_Battle_MachoWoman = false;
			Town6.flg_Battle_Witch = false;

			Application.LoadLevel( "WorldMap" );
		}
	}
}
