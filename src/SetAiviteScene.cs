/*
 * Switches the view between the lobby, four betting tables and gameplay by toggling scene objects
 * and writing the matching flags on the OnClickBetButton and State singletons. Tables two to four
 * unlock at player levels above 9, 19 and 29. checkLock sets the Lv*onLock flags and hides the
 * lock visuals, and openbetui2 to openbetui4 read those flags before doing anything, so checkLock
 * must run first; Start does this. Every table switch stops all coroutines on State and restarts
 * its "BExample" coroutine, while the lobby and gameplay views only stop them.
 */
using UnityEngine;

public class SetAiviteScene : MonoBehaviour
{
		/// <summary>
		/// Set in Awake so other scripts can call these view switches; a second instance overwrites
		/// it.
		/// </summary>
		public static SetAiviteScene instance;
		private OnClickBetButton onclickbetbutton_script02 ;
		public enum changeScene : int
		{
				lobby_,
				betui_,
				gamePlay_
		}

		public GameObject open;
		public GameObject open2;
		public GameObject open3;
		public GameObject open4;
		public GameObject close;
		public GameObject buttonClose;
		public GameObject gamePlayScene;
		public GameObject gamePlaySceneUI;

		/// <summary>
		/// Unlock flags for tables two to four; only checkLock sets them, and nothing shown here
		/// sets them back to false.
		/// </summary>
		public bool Lv2onLock = false;
		public bool Lv3onLock = false;	
		public bool Lv4onLock = false;

		public GameObject lvLock02;
		public GameObject lvLock03;
		public GameObject lvLock04;

		public UISprite lv02;
		public UISprite lv02_back;
		public UISprite lv03;
		public UISprite lv03_back;
		public UISprite lv04;
		public UISprite lv04_back;

		public GameObject lock02;
		public GameObject lock03;
		public GameObject lock04;

		public UILabel lvText02;
		public UILabel lvText02_1;

		public UILabel lvText03;
		public UILabel lvText03_1;

		public UILabel lvText04;
		public UILabel lvText04_1;


		void Awake(){
				instance  = this ;
		}

		// Use this for initialization
		void Start ()
		{		
				// Sets the unlock flags at startup, so a table can be opened before the lobby has
				// ever been shown.
				checkLock ();

		}

		/// <summary>
		/// Returns to the lobby: shows open, hides the close and gameplay objects, stops State's
		/// coroutines without restarting them, and clears every table and bet flag so no table
		/// counts as selected.
		/// </summary>
		public void openlobby ()
		{


				open.SetActive (true);
				close.SetActive (false);
				buttonClose.gameObject.SetActive (false);
				gamePlayScene.SetActive (false);
				gamePlaySceneUI.SetActive (false);
				State.instance.StopAllCoroutines ();

				OnClickBetButton.instance.betScene01=false;
				OnClickBetButton.instance.betScene02=false;
				OnClickBetButton.instance.betScene03=false;
				OnClickBetButton.instance.betScene04=false;	


				OnClickBetButton.instance.bet5 = false;
				OnClickBetButton.instance.bet100_02=false;
				OnClickBetButton.instance.bet1000_03=false;
				OnClickBetButton.instance.bet2000_04=false;	

				// Re-checks the level so any table unlocked since the last check shows as open in
				// the lobby.
				checkLock ();

		}

		/// <summary>
		/// Unlocks each table whose level threshold the player exceeds: it sets the flag, hides the
		/// back sprite and lock object, and gives both labels the unlocked text. The checks are
		/// independent and only add, so at level 25 tables two and three unlock while four stays
		/// locked, and repeat calls change nothing until the level passes 29.
		/// </summary>
		public void checkLock (){
			
				// level is cast to int before comparing; level 10 is the first to pass this check.
				if ((int)PxSave.instance.level > 9) {
						Lv2onLock = true;
						lv02_back.gameObject.SetActive (false);
						lock02.SetActive (false);

						lvText02.text = "已開啟";
						lvText02_1.text = "已開啟";

				}

				if ((int)PxSave.instance.level > 19) {
						Lv3onLock = true;
						lv03_back.gameObject.SetActive (false);
						lock03.SetActive (false);

						lvText03.text = "已開啟";
						lvText03_1.text = "已開啟";
				}



				if ((int)PxSave.instance.level > 29) {
						Lv4onLock = true;
						lv04_back.gameObject.SetActive (false);
						lock04.SetActive (false);

						lvText04.text = "已開啟";
						lvText04_1.text = "已開啟";
				}
		}

		/// <summary>
		/// Opens table one, which needs no unlock. All four openers follow the same steps. Each
		/// shows the table's root, hides close and clears NewBet's score. It selects exactly one
		/// table in OnClickBetButton's betScene and bet flags and in State's P3_Scene flags. It
		/// shows only that table's objects, result panel and background, resets its two chip
		/// objects and rebuilds the table list.
		/// </summary>
		public void openbetui ()
		{ 

				open.SetActive (true);
				close.SetActive (false);
				NewBet.instance.clearScore ();
				OnClickBetButton.instance.betScene01=true;
				OnClickBetButton.instance.betScene02=false;
				OnClickBetButton.instance.betScene03=false;
				OnClickBetButton.instance.betScene04=false;
				State.instance.StopAllCoroutines ();
				// Stopping all coroutines first keeps a single BExample running; starting by name
				// needs a coroutine method of that name on State.
				State.instance.StartCoroutine ("BExample");
				OnClickBetButton.instance.bet5 = true;
				OnClickBetButton.instance.bet100_02=false;
				OnClickBetButton.instance.bet1000_03=false;
				OnClickBetButton.instance.bet2000_04=false;	

				State.instance.P3_Scene_01 = true;
				State.instance.P3_Scene_02 = false;
				State.instance.P3_Scene_03 = false;
				State.instance.P3_Scene_04 = false;

				OnClickBetButton.instance.TableS01.SetActive(true);
				OnClickBetButton.instance.TableS02.SetActive(false);
				OnClickBetButton.instance.TableS03.SetActive(false);
				OnClickBetButton.instance.TableS04.SetActive(false);


				// Puts the two chips back at their start heights, y 24 and y 11 in local space,
				// each time the table opens.
				OnClickBetButton.instance.Click_Bet_5_01.transform.localPosition = (new Vector3(0f, 24f, 0f));
				OnClickBetButton.instance.Click_Bet_5_02.transform.localPosition = (new Vector3(0f, 11f, 0f));

				OnClickBetButton.instance.bet_R_01.SetActive(true);	
				OnClickBetButton.instance.bet_R_02.SetActive(false);	
				OnClickBetButton.instance.bet_R_03.SetActive(false);	
				OnClickBetButton.instance.bet_R_04.SetActive(false);	


				// The label uses the same string as this table's entry added to listBetChange
				// below.
				OnClickBetButton.instance.betChange.text = "一般馬場";
				OnClickBetButton.instance.betSceneBG01.SetActive (true);
				OnClickBetButton.instance.betSceneBG02.SetActive (false);
				OnClickBetButton.instance.betSceneBG03.SetActive (false);
				OnClickBetButton.instance.betSceneBG04.SetActive (false);

				// Cleared before refilling so entries do not pile up across openings; the list
				// always holds table one plus every unlocked table, e.g. three entries at level
				// 25.
				OnClickBetButton.instance.listBetChange.Clear();
			
			
				OnClickBetButton.instance.listBetChange.AddItem("一般馬場");
				// These thresholds repeat checkLock's, so changing a level means changing it in
				// every opener and in checkLock.
				if ((int)PxSave.instance.level >9)
				OnClickBetButton.instance.listBetChange.AddItem("高級馬場");
				if ((int)PxSave.instance.level >19)
					OnClickBetButton.instance.listBetChange.AddItem("專家馬場");
				if ((int)PxSave.instance.level >29)
					OnClickBetButton.instance.listBetChange.AddItem("大亨馬場");
				
				// Runs after the list is built, so the lock visuals follow the same level that
				// filled the list.
				checkLock ();

		}

		/// <summary>
		/// Opens table two with the same steps as openbetui; while Lv2onLock is false only the
		/// final checkLock runs.
		/// </summary>
		public void openbetui2 ()
		{

				// Gated on the flag rather than the level, so a level reached since the last
				// checkLock is not honored until checkLock runs. The call at the end does this, so
				// a second tap then opens the table.
				if (Lv2onLock) {
						open2.SetActive (true);
						close.SetActive (false);
						NewBet.instance.clearScore ();
						OnClickBetButton.instance.betScene01=false;
						OnClickBetButton.instance.betScene02=true;
						OnClickBetButton.instance.betScene03=false;
						OnClickBetButton.instance.betScene04=false;
						State.instance.StopAllCoroutines ();
						State.instance.StartCoroutine ("BExample");
						OnClickBetButton.instance.bet5 = false;
						OnClickBetButton.instance.bet100_02=true;
						OnClickBetButton.instance.bet1000_03=false;
						OnClickBetButton.instance.bet2000_04=false;

						State.instance.P3_Scene_01 = false;
						State.instance.P3_Scene_02 = true;
						State.instance.P3_Scene_03 = false;
						State.instance.P3_Scene_04 = false;

						OnClickBetButton.instance.TableS01.SetActive(false);
						OnClickBetButton.instance.TableS02.SetActive(true);
						OnClickBetButton.instance.TableS03.SetActive(false);
						OnClickBetButton.instance.TableS04.SetActive(false);


						// Table two resets its own chip objects to the same heights as table one.
						OnClickBetButton.instance.Click_Bet_100_S02_01.transform.localPosition = (new Vector3(0f, 24f, 0f));
						OnClickBetButton.instance.Click_Bet_100_S02_02.transform.localPosition = (new Vector3(0f, 11f, 0f));

						OnClickBetButton.instance.bet_R_01.SetActive(false);
						OnClickBetButton.instance.bet_R_02.SetActive(true);
						OnClickBetButton.instance.bet_R_03.SetActive(false);
						OnClickBetButton.instance.bet_R_04.SetActive(false);

						OnClickBetButton.instance.betChange.text = "高級馬場";
						OnClickBetButton.instance.betSceneBG01.SetActive (false);
						OnClickBetButton.instance.betSceneBG02.SetActive (true);
						OnClickBetButton.instance.betSceneBG03.SetActive (false);
						OnClickBetButton.instance.betSceneBG04.SetActive (false);

						OnClickBetButton.instance.listBetChange.Clear();
			
			
						OnClickBetButton.instance.listBetChange.AddItem("一般馬場");
						if ((int)PxSave.instance.level >9)
							OnClickBetButton.instance.listBetChange.AddItem("高級馬場");
						if ((int)PxSave.instance.level >19)
							OnClickBetButton.instance.listBetChange.AddItem("專家馬場");
						if ((int)PxSave.instance.level >29)
							OnClickBetButton.instance.listBetChange.AddItem("大亨馬場");
			

				}

checkLock ();

		}

		/// <summary>
		/// Opens table three once Lv3onLock is set, mirroring openbetui2 with table three's objects
		/// and flags.
		/// </summary>
		public void openbetui3 ()
		{
				if (Lv3onLock) {

						open3.SetActive (true);
						close.SetActive (false);
						NewBet.instance.clearScore ();

						OnClickBetButton.instance.betScene01=false;
						OnClickBetButton.instance.betScene02=false;
						OnClickBetButton.instance.betScene03=true;
						OnClickBetButton.instance.betScene04=false;	

						State.instance.StopAllCoroutines ();
						State.instance.StartCoroutine ("BExample");

						OnClickBetButton.instance.bet5 = false;
						OnClickBetButton.instance.bet100_02=false;
						OnClickBetButton.instance.bet1000_03=true;
						OnClickBetButton.instance.bet2000_04=false;	

						State.instance.P3_Scene_01 = false;
						State.instance.P3_Scene_02 = false;
						State.instance.P3_Scene_03 = true;
						State.instance.P3_Scene_04 = false;

						OnClickBetButton.instance.TableS01.SetActive(false);
						OnClickBetButton.instance.TableS02.SetActive(false);
						OnClickBetButton.instance.TableS03.SetActive(true);
						OnClickBetButton.instance.TableS04.SetActive(false);


						// Chip objects for table three, placed at y 24 and y 11 like the other
						// tables.
						OnClickBetButton.instance.Click_Bet_1000__S03_01.transform.localPosition = (new Vector3(0f, 24f, 0f));
						OnClickBetButton.instance.Click_Bet_1000__S03_02.transform.localPosition = (new Vector3(0f, 11f, 0f));
	
						OnClickBetButton.instance.bet_R_01.SetActive(false);
						OnClickBetButton.instance.bet_R_02.SetActive(false);
						OnClickBetButton.instance.bet_R_03.SetActive(true);
						OnClickBetButton.instance.bet_R_04.SetActive(false);
				
						OnClickBetButton.instance.betChange.text = "專家馬場";
						OnClickBetButton.instance.betSceneBG01.SetActive (false);
						OnClickBetButton.instance.betSceneBG02.SetActive (false);
						OnClickBetButton.instance.betSceneBG03.SetActive (true);
						OnClickBetButton.instance.betSceneBG04.SetActive (false);

						OnClickBetButton.instance.listBetChange.Clear();
			
			
						OnClickBetButton.instance.listBetChange.AddItem("一般馬場");
						if ((int)PxSave.instance.level >9)
							OnClickBetButton.instance.listBetChange.AddItem("高級馬場");
						if ((int)PxSave.instance.level >19)
							OnClickBetButton.instance.listBetChange.AddItem("專家馬場");
						if ((int)PxSave.instance.level >29)
							OnClickBetButton.instance.listBetChange.AddItem("大亨馬場");
			

		
				}
				checkLock ();

		}


		/// <summary>
		/// Opens table four once Lv4onLock is set; otherwise only checkLock runs.
		/// </summary>
		public void openbetui4 ()
		{
			
				if (Lv4onLock) {

						open4.SetActive (true);
						close.SetActive (false);
						NewBet.instance.clearScore ();
						OnClickBetButton.instance.betScene01=false;
						OnClickBetButton.instance.betScene02=false;
						OnClickBetButton.instance.betScene03=false;
						OnClickBetButton.instance.betScene04=true;	

						State.instance.StopAllCoroutines ();
						State.instance.StartCoroutine ("BExample");

						OnClickBetButton.instance.bet5 = false;
						OnClickBetButton.instance.bet100_02=false;
						OnClickBetButton.instance.bet1000_03=false;
						OnClickBetButton.instance.bet2000_04=true;	

						State.instance.P3_Scene_01 = false;
						State.instance.P3_Scene_02 = false;
						State.instance.P3_Scene_03 = false;
						State.instance.P3_Scene_04 = true;

						OnClickBetButton.instance.TableS01.SetActive(false);
						OnClickBetButton.instance.TableS02.SetActive(false);
						OnClickBetButton.instance.TableS03.SetActive(false);
						OnClickBetButton.instance.TableS04.SetActive(true);

			
						OnClickBetButton.instance.Click_Bet_2000_S04_01.transform.localPosition = (new Vector3(0f, 24f, 0f));
						OnClickBetButton.instance.Click_Bet_2000_S04_02.transform.localPosition = (new Vector3(0f, 11f, 0f));
	
						OnClickBetButton.instance.bet_R_01.SetActive(false);
						OnClickBetButton.instance.bet_R_02.SetActive(false);
						OnClickBetButton.instance.bet_R_03.SetActive(false);
						OnClickBetButton.instance.bet_R_04.SetActive(true);
				
						OnClickBetButton.instance.betChange.text = "大亨馬場";
						OnClickBetButton.instance.betSceneBG01.SetActive (false);
						OnClickBetButton.instance.betSceneBG02.SetActive (false);
						OnClickBetButton.instance.betSceneBG03.SetActive (false);
						OnClickBetButton.instance.betSceneBG04.SetActive (true);

						OnClickBetButton.instance.listBetChange.Clear();
			
			
						OnClickBetButton.instance.listBetChange.AddItem("一般馬場");
						if ((int)PxSave.instance.level >9)
							OnClickBetButton.instance.listBetChange.AddItem("高級馬場");
						if ((int)PxSave.instance.level >19)
							OnClickBetButton.instance.listBetChange.AddItem("專家馬場");
						if ((int)PxSave.instance.level >29)
							OnClickBetButton.instance.listBetChange.AddItem("大亨馬場");


				}
				checkLock ();

		}



		/// <summary>
		/// Shows the gameplay scene and its UI and stops State's coroutines. Unlike openlobby it
		/// leaves the table and bet flags as they are, so the selected table stays recorded.
		/// </summary>
		public void opengamepaly ()
		{

				gamePlayScene.SetActive (true);
				gamePlaySceneUI.SetActive (true);
				close.SetActive (false);
				State.instance.StopAllCoroutines ();

		}

		// Update is called once per frame
		void Update ()
		{
		}
}
