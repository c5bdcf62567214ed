/*
 * Keeps game-wide state in static fields, survives scene loads, and runs every scene change
 * through a numbered loading-screen state machine. Other code asks for a change by setting
 * LoadGameLevel or LoadGameMenu. Update turns that request into a chosen loading screen and a
 * WhatToLoad value, and Loading_Screen_Update then animates the screen in, starts an async load
 * through StartInGame or LoadMainMenu, shows progress, waits for a tap and animates out. Run
 * statistics are committed snapshots plus current-run values: UpdateStats computes them and
 * ResetStatsVariables commits them. Saved state is written as '|'-joined, Base64-encoded
 * PlayerPrefs strings, and a startup coroutine fetches three heart-timer values from a web text
 * file.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Game_Controller_Script : MonoBehaviour
{
		/// <summary>
		/// Written as the first field of the Store save string; GetStore skips that field when
		/// reading.
		/// </summary>
		private string gameVersion = "1.1";

		/// <summary>
		/// OnLevelWasLoaded sets this from the marker object the new scene contains. Update uses it
		/// to decide whether the loading logic runs and which load type to pick.
		/// </summary>
		[System.NonSerialized]
		public static bool InsideMenu = true;
		[System.NonSerialized]
		public static bool GamePaused = false;
		[System.NonSerialized]
		public static bool GameOver = false;
		private InGame_Script InGame_Script_H;

		[System.NonSerialized]
		public static int Current_Objective = 0;
		[System.NonSerialized]
		public static int Story_Current_Objective = 0;
		[System.NonSerialized]
		public static int NumObjectiveCompleted = 0;

		/// <summary>
		/// Spendable balance. UpdateStats recomputes it as the committed snapshot plus the units
		/// collected this run, and update_counter compares it against shop prices.
		/// </summary>
		[System.NonSerialized]
		public static int Current_Currency = 0;
		private int prev_Current_Currency = 0;

		[System.NonSerialized]
		public static int Helmet = 7;
		public Material helmet_mat;
		public Material armor_mat;
		public Material chaddi_mat;
		public Material feather_mat;
		public Material wings_mat;
		public Material[] nitoBody_mat;
		
		public Texture2D[] costumes_tex;
		public Texture2D blankness_mat;
		/// <summary>
		/// Sixteen purchase flags created in Start. update_counter maps shop rows onto them with an
		/// offset, and GetStore fills only the first thirteen from a save in the shorter layout.
		/// </summary>
		[System.NonSerialized]
		public static bool[] costumes_buy_list;
		[System.NonSerialized]
		public static int Chest_Plate = 0;
		[System.NonSerialized]
		public static int Chadi = 0;
		[System.NonSerialized]
		public static int bodyTexture = 0;

		[System.NonSerialized]
		public static bool ShopOpendOnce = false;

		/// <summary>
		/// Six integers written to and read from the Store string directly after the three
		/// equipment fields.
		/// </summary>
		[System.NonSerialized]
		public static int[] OTUI = new int[6];
		/// <summary>
		/// Per-row upgrade levels for seven shop rows. Start sets them to 0,0,0,1,1,1,1,
		/// update_counter treats 5 as the cap, and they are saved after OTUI in the Store string.
		/// </summary>
		[System.NonSerialized]
		public static int[] CurrentOrbLevels = new int [7];

		[System.NonSerialized]
		public static bool SoundEnabled = true;
		[System.NonSerialized]
		public static bool MusicEnabled = true;
		[System.NonSerialized]
		public static int NumWorlds = 3;
		[System.NonSerialized]
		public static int MissionsUnlocked = 27;
		[System.NonSerialized]
		public static int WorldsUnlocked = 1;

		[System.NonSerialized]
		public static int Total_Score = 0;
		private int prev_Total_Score = 0;

		[System.NonSerialized]
		public static int Total_Mileage = 0;
		private int prev_Total_Mileage = 0;

		[System.NonSerialized]
		public static int Total_Currency = 0;
		private int prev_Total_Currency = 0;
		
		[System.NonSerialized]
		public static int Total_Endless_Mileage = 0;
		private int prev_Total_Endless_Mileage = 0;	
		
		[System.NonSerialized]
		public static int Highest_Score = 0;
		[System.NonSerialized]
		public static int Highest_Mileage = 0;
		[System.NonSerialized]
		public static int Highest_Currency = 0;

		[System.NonSerialized]
		public static int Total_Games = 0;
		private int prev_Total_Games = 0;

		/// <summary>
		/// Two world unlock flags, saved as the last two Stats fields. When a save lacks them, they
		/// are derived from WorldsUnlocked.
		/// </summary>
		[System.NonSerialized]
		public static bool[] worldUnlockList = new bool[2];
		private Ach_Script Ach_Script_H;

		[System.NonSerialized]
		public static bool Ipad = true;
		[System.NonSerialized]
		public static bool IPhone5 = true;
		[System.NonSerialized]
		public static bool Tut_Mode = false;
		[System.NonSerialized]
		public static bool Story_Mode = false;

		/// <summary>
		/// Set by StartInGame or LoadMainMenu. Loading-screen state 3 reads its progress, so a load
		/// coroutine must have started before that state runs.
		/// </summary>
		private AsyncOperation levelLoad_ASO;
		[System.NonSerialized]
		public static int LoadGameLevel = 0;
		[System.NonSerialized]
		public static int LoadGameMenu = 0;
		
		private Transform Loading_Screen_Group_T;
		public Material[] Loading_Image_mat_list;

		private Transform LS_NowLoading_Group_T;
		private Transform LS_NowLoading_Glow_T;
		private Transform LS_TapToStart_Group_T;
		private Transform LS_TapToStart_Text_T;
		
		private int Current_Loading_Screen = 1;
		/// <summary>
		/// Loading-screen state: 0 idle, 1 setup, 2 slide in, 3 load progress, 4 to 6 glow
		/// flourish, 7 and 8 swap the labels, 9 wait for a tap, 10 slide out. Update calls
		/// Loading_Screen_Update only while this is nonzero.
		/// </summary>
		[System.NonSerialized]
		public static int Loading_Screen_Status = 0; 
		
		private string[] Tip_Text;
		
		private float Loading_Delay_Time;
		private float Curr_Lerp_ISin_Val;
		private float Curr_Lerp_Val;
		
		private Vector3[] LS_Elements_Pos = new Vector3[5];
		private Transform[] LS_Elements_T = new Transform[5];
		
		/// <summary>
		/// 1 or 2 routes to LoadMainMenu, and 3 or 4 to StartInGame. Value 4 is chosen when a level
		/// starts from a menu outside story mode; it also hides the background, headings, image and
		/// tip, and uses a larger group scale.
		/// </summary>
		private int WhatToLoad;
		private int SceneNumberToLoad;
		private bool TapToContinue_Clicked = false;

		/// <summary>
		/// Loaded from the Stats string, whose hearts slot holds HeartsUpdate; GetStats then copies
		/// it back into HeartsUpdate.
		/// </summary>
		[System.NonSerialized]
		public static int HeartsLeft = 15;
		[System.NonSerialized]
		public static int HeartsUpdate = 15;
		[System.NonSerialized]
		public static int TimeReward = 3;
		[System.NonSerialized]
		public static int HeartCharge = 0;
		[System.NonSerialized]
		public static int HeartsTimerStartLimit = 15;
		/// <summary>
		/// Start sets 900; GetServerValues and the server fetch may replace it.
		/// </summary>
		[System.NonSerialized]
		public static int HeartsChargeTime;
		[System.NonSerialized]
		public static bool HeartsTimerOn = true;
		[System.NonSerialized]
		public static bool ReviewOpen = true;
		[System.NonSerialized]
		public static int powerup_count = 0;
		[System.NonSerialized]
		public static int Utility_count = 0;
		[System.NonSerialized]
		public static int WorldUnlock_count = 0;
		[System.NonSerialized]
		public static int Costumes_count = 0;
		[System.NonSerialized]
		public static int Hearts_count = 0;
		[System.NonSerialized]
		public static bool Wings_bought = false;

		/// <summary>
		/// Seconds accumulated by Update before the first menu scene loads. It is set to negative
		/// infinity afterwards so that load fires once.
		/// </summary>
		private float LoadInitialMenu = 0;

		private MusicManager_Script MusicManager_Script_H;
		/// <summary>
		/// Queue of pending social posts, each a string of the form type|message where type is t or
		/// f; postSocial drains it.
		/// </summary>
		[System.NonSerialized]
		public static UnityScript.Lang.Array Post_Msg;
		/// <summary>
		/// Time of the last postSocial attempt; Update waits 15 seconds, scaled by Time.timeScale,
		/// after it.
		/// </summary>
		private float post_time=0;
		/// <summary>
		/// Failed Facebook attempts, counted once per failing queued entry. Above 6, every Facebook
		/// entry is dropped.
		/// </summary>
		private int post_try_fb = 0;
		private int post_try_t = 0;
		
		private GameCenter_Script GameCenter_Script_H;

		[System.NonSerialized]
		public static Game_Controller_Script instance = null;
		[System.NonSerialized]
		public static bool DreamMaker_Enabled = false;
		[System.NonSerialized]
		public static bool PaidGame = false;
		[System.NonSerialized]
		public static bool armorBonusGiven = false;

		/// <summary>
		/// These three-entry label arrays are indexed by Localization.activeLanguage in
		/// LocalizationInit, so that value must be 0, 1 or 2.
		/// </summary>
		private string[] nowLoadingText;
		private string[] TipText1;
		private string[] TipText2;
		private string[] TapToContinueText;
		
		/// <summary>
		/// Sets the singleton reference, keeps this object across scene loads, fills defaults and
		/// localized labels, and starts the server fetch. GameCenter_Script_H is fetched before
		/// ResetStatsVariables(1) below because that call reports scores through it.
		/// </summary>
		public void Start()
		{
				instance = this;
				print("jordan");

				DontDestroyOnLoad(gameObject);
				QualitySettings.antiAliasing = 0;
				Application.targetFrameRate = 60;

				GameCenter_Script_H = transform.GetComponent(typeof(GameCenter_Script)) as GameCenter_Script;
				
				// Builds the first shuffled order of the twelve loading screens. current_Screen is
				// reset to 0 here, so the first Get_Current_Loading_Screen call returns the entry
				// at index 1.
				Loading_sequance = Random_Sort(Loading_sequance);
				
				current_Screen = 0;

				nowLoadingText = new string[3];
				nowLoadingText[0] = "Now Loading";
				nowLoadingText[1] = "En cours de\nchargement";
				nowLoadingText[2] = "Cargando";
				
				// The tip heading is split over two text meshes, LS_Heading_1 and LS_Heading_2,
				// with one part held in each of these arrays.
				TipText1 = new string[3];
				TipText1[0] = "t";
				TipText1[1] = "c";
				TipText1[2] = "c";
				
				TipText2 = new string[3];
				TipText2[0] = "ip";
				TipText2[1] = "onseils";
				TipText2[2] = "onsejo";
				
				TapToContinueText = new string[3];
				TapToContinueText[0] = "tap to continue";
				TapToContinueText[1] = "cliquer pour\ncontinuer";
				TapToContinueText[2] = "pulsa para\ncontinuar";

				Post_Msg = new UnityScript.Lang.Array();
				post_time = Time.time;

				// Stamps the heart-recharge clock with the current time on the ToSeconds scale.
				// GetStats overwrites it with the saved value when a Stats save exists.
				HeartCharge = ToSeconds(System.DateTime.Now);
				HeartsChargeTime = 900;
				Ach_Script_H = gameObject.GetComponent(typeof(Ach_Script)) as Ach_Script;
				MusicManager_Script_H = GameObject.Find("MusicManager").GetComponent(typeof(MusicManager_Script)) as MusicManager_Script;
				
				// All flags start false; GetStore overwrites them from a Store save.
				costumes_buy_list = new bool[16];
				
				for(int i=0; i<costumes_buy_list.Length; i++)
						costumes_buy_list[i] = false;

				Debug.Log("<:: game Initialized ::>");

				GamePaused = false;
				GameOver = false;
				InsideMenu = true;

				// The first three upgrades start at level 0 and the other four at level 1.
				CurrentOrbLevels = new int[7]{0, 0, 0, 1, 1, 1, 1};
				Tip_Text = new string[12];
				Tip_Text = new string[12]{
						"Collect orbs in a chain\nwhile boosting to go\nto level 2 boost, and\nthen again to reach\nthe ultimate level 3\nboost. You can also\nupgrade the boost in\nshop to make it\nlevel-up faster.",
						
						"The dream orbs lay\nscattered across the\nrealms. \tCollect them\nto buy items and\nupgrades and get\nhighscores.",
						
						"In the Story mode you\ncan sustain only 3 hits.\n\nIn the Endless mode,\nthe life bar depletes\nover time. Get to the\ncheckpoint before it\ndrains out to replenish\nit.",
						
						"You can upgrade alot\nof attributes in the\ngame, including health\nand boost. Go to the\nshop to upgrade\neverything from the\nmagnetism amulet to\nthe boosting ability.",
						
						"Go to the shop to buy\npowerups, utilities,\nweapons, alternate\ncostumes and a whole\nlot of other goodies.",

						"There are 2 worlds to\nrun through. Unlock\nthe Forest world in\nthe shop to enjoy it\nin the endless mode.",

						"Nito is a young night\nspirit who has been\ntasked with finding\nthe 2 gemini crystals,\nstolen by the guardian\nspirits of the tower of\ndreams.",

						"The God of Dreams,\nMorpheus, built the\ntower of dreams but\nthe tower broke down,\nleaving him crumpled.",

						"This magic stone is\nyour last hope when\nall else is lost. Tap on\nit and there is a small\nchance that you will\nget to the next check-\npoint.Increase your \nchances by upgrading \nthis in the shop.",

						"Use these magic wings \nand no pit is too \nbig to glide over. \nHowever, remember \nthat gliding is slower \nthan running so \nwatch out for your \nlife gauge.",
						
						"These hearts \ndetermine how many \ntries you have left in \nthe story mode. They \nrecharge over time \nand can be bought \nfrom the shop with \ndream orbs",
						
						"Appearing only in the \nendless mode, these \ngates serve as health-\nrefill points, Nito \nmust get to these \ncheckpoints before \nhis armor runs out \nof energy."
				};
				
				LoadInitialMenu = 0;
				
				ResetStatsVariables(1);

				if(Screen.width==1024 || Screen.height==1024 || Screen.width==2048 || Screen.height==2048)
						Ipad = false;
				else
						Ipad = false;

				if(Screen.width==1136 || Screen.height==1136)
						IPhone5 = false;
				else
						IPhone5 = false;

				// Placeholder price texts and currency symbol; GetStore replaces them from a Store
				// save.
				Shop_Script.PriceInDollars = new string[6]{"___","___","___","___","___","___"};
				Shop_Script.currencySymbols = " ";

				powerup_count = 0;
				Utility_count = 0;
				WorldUnlock_count = 0;
				Costumes_count= 0;
				Hearts_count = 0;

				// Runs alongside the frame loop, so the values arrive only after the request
				// completes.
				StartCoroutine(UpdateVariablesFromServer());
		}
		
		/// <summary>
		/// Identifies the new scene by marker objects: Ball for a gameplay scene, Menu_UI_GO for a
		/// menu. In both cases setInitialButtonPos caches the loading screen baseline that
		/// SetScreenResolution later reads. A scene with neither marker leaves InsideMenu
		/// unchanged.
		/// </summary>
		public void OnLevelWasLoaded()
		{ 
				GameOver = false;
		
				if(GameObject.Find("Ball"))  //Game mode
				{
						InGame_Script_H = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;

						setInitialButtonPos();
		
						InsideMenu = false;
				}
				else if(GameObject.Find("Menu_UI_GO")) //Menu mode
				{
						Animation animation = GameObject.Find("Murphy_01").GetComponent(typeof(Animation)) as Animation;
						// Plays the menu character's idle clip at half speed.
						animation["idle"].speed = 0.5f;

						setInitialButtonPos();

						InsideMenu = true;
				}
		}
		
		//Achievement.................................................................//////
		public void GCAuthTry() {
				GCAuthTryCount++;
				GCAuthTrytime = Time.time;
		}

		int GCAuthTryCount = 1;
		float GCAuthTrytime = 0;
		int maxReTries = 1;

		/// <summary>
		/// Per-frame driver. It first retries queued social posts. Then, only in menus or while the
		/// gameplay scene is paused, it times the first menu load and converts pending load
		/// requests into a loading-screen run.
		/// </summary>
		public void Update ()
		{
				// Retries queued posts once Time.time has advanced more than 15 times
				// Time.timeScale past the last attempt.
				if(Post_Msg.Count>0 && (Time.time-post_time > 15*Time.timeScale))
						postSocial();
				
				if(InsideMenu==false)
				{
						// In a gameplay scene this mirrors the in-game pause flag. An unpaused
						// game returns here, so load requests made during play wait until the game
						// is paused or a menu is active.
						GamePaused = InGame_Script.GamePaused;
						
						if(GamePaused==false)
								return;
				}
				
				LoadInitialMenu += Time.deltaTime;
				
				// About three seconds after startup, the menu scene at build index 1 loads and the
				// update check starts. Negative infinity keeps the sum from crossing 3 again.
				if(LoadInitialMenu>3)
				{
						LoadInitialMenu = float.NegativeInfinity;
				
						Application.LoadLevel(1);

						StartCoroutine(((AppUpdaterCheck)gameObject.GetComponent(typeof(AppUpdaterCheck))).CheckForNewVersion());
				}
				
				//Load From Game
				if(LoadGameLevel != 0)
				{
						// Consumes the request: the scene index is copied and the static cleared
						// so the request fires once, then the next screen is taken from the
						// shuffled sequence.
						SceneNumberToLoad = LoadGameLevel;
						LoadGameLevel = 0;
						Current_Loading_Screen = Get_Current_Loading_Screen();

						// Picks 4 only when a level starts from a menu outside story mode; story
						// mode and loads from a paused game use 3.
						if(Story_Mode==true)
								WhatToLoad = 3; //load ingame level
						else if(InsideMenu==true)
								WhatToLoad = 4; //load ingame level
						else
								WhatToLoad = 3; //load ingame level

						// Setting 1 lets the check at the end of Update start the loading screen
						// in this same frame.
						Loading_Screen_Status = 1;
				}
				
				//Load to menu
				if(LoadGameMenu != 0)
				{
						// Menu requests always use WhatToLoad 2, which routes to LoadMainMenu.
						SceneNumberToLoad = LoadGameMenu;
						LoadGameMenu = 0;
						Current_Loading_Screen = Get_Current_Loading_Screen();

						WhatToLoad = 2; //load Game Menu
						Loading_Screen_Status = 1;
				}
				
				if(Loading_Screen_Status != 0)
						Loading_Screen_Update();
		}
		
		/// <summary>
		/// Callback for a posting result; only a non-null error is acted on, by logging it.
		/// </summary>
		public void completionHandler(string error, object result) {
								if (error != null) {
										//error while post on wall
										Debug.LogError(error);
								}
		}

		/// <summary>
		/// Walks the queue once, posting each entry whose network is logged in and removing it.
		/// After each RemoveAt the index steps back, so the entry that shifts into that slot is not
		/// skipped. Entries are split on '|', so only the text between the first and second '|' is
		/// posted. Each failed entry adds one to its network's counter, and a Twitter failure also
		/// opens the login dialog.
		/// </summary>
		public void postSocial()
		{
				string mesType = null;
				string mes = null;
				for(int i=0;i<Post_Msg.Count;i++)
				{
						string allData = (string)(Post_Msg[i]);
						
						mesType = allData.Split('|')[0];
						mes = allData.Split('|')[1];

						if(mesType == "t")
						{
								Debug.Log ("Twitter try No.= " + post_try_t);
								if(SocialPluginsCommon.instance.IsTwitterLoggedIn())
								{
										SocialPluginsCommon.instance.PostOnTwitter(mes);
										FlurryCommon.logEvent("Posted to Twitter", false);
										Debug.Log ("Twitter Post Success: " + mes);
										Post_Msg.RemoveAt(i);
										i--;
								}
								else
								{
										TwitterCombo.showLoginDialog();
										post_try_t++;
								}
						}

						if(mesType == "f")
						{
								Debug.Log("Facebook try No.= "+post_try_fb);
								if(SocialPluginsCommon.instance.IsFacebookLoggedIn() && SocialPluginsCommon.instance.FacebookSessionOpened())
								{
										Debug.Log("Facebook try "+post_try_fb+" passed");
										SocialPluginsCommon.instance.PostOnFacebook(mes);
										FlurryCommon.logEvent("Posted to Facebook", false);
										Debug.Log ("Facebook Post Success: " + mes);
										Post_Msg.RemoveAt(i);
										i--;
								}
								else
								{
										Debug.Log("Facebook try "+post_try_fb+" failed");
										post_try_fb++;
								}
						}
				}

				// After more than 6 accumulated Twitter failures, every Twitter entry is dropped
				// and the counter restarts; Facebook entries stay queued.
				if(post_try_t>6)
				{
						Debug.Log("Twitter List cleared");
					
						for(int i=0;i<Post_Msg.Count;i++)
						{
								string allData = (string)(Post_Msg[i]);
								
								mesType = allData.Split('|')[0];
								mes = allData.Split('|')[1];

								if(mesType == "t")
								{
										Post_Msg.RemoveAt(i);
										i--;
								}
						}
						
						post_try_t = 0;
				}
				
				// The same cutoff applies to Facebook entries independently.
				if(post_try_fb>6)
				{
						Debug.Log("facebook List cleared");
						
						for(int i=0;i<Post_Msg.Count;i++)
						{
								string allData = (string)(Post_Msg[i]);
								
								mesType = allData.Split('|')[0];
								mes = allData.Split('|')[1];

								if(mesType == "f")
								{
										Post_Msg.RemoveAt(i);
										i--;
								}
						}
						
						post_try_fb = 0;
				}

				// Restarts the wait that Update checks before the next retry.
				post_time = Time.time;
		}

		/// <summary>
		/// Loads the gameplay scene for worldNumber at build index worldNumber + 1, since index 1
		/// is the menu; world 1 loads scene 2. The world is published to the achievement and
		/// mission scripts before loading. After the load completes, the stats snapshot is
		/// committed and achievements are reinitialized.
		/// </summary>
		public IEnumerator StartInGame(int worldNumber)
		{
				Ach_Script_H.HideAchievement();
				
				print("IN-GAME LOADING START");
				
				Ach_Script.Curr_World = worldNumber;
				Missions_Script.Curr_World = worldNumber;

				// Assigned before the first yield. When Loading_Screen_Update starts this
				// coroutine, the field is therefore set in time for state 3 in the same frame.
				levelLoad_ASO = Application.LoadLevelAsync(worldNumber+1);
				yield return levelLoad_ASO;
				
				ResetStatsVariables(1);
				Ach_Script_H.Init();
		}
		
		/// <summary>
		/// Clears story mode, loads build index 1, and commits the stats snapshot once the load
		/// completes.
		/// </summary>
		public IEnumerator LoadMainMenu(int menuNumber)
		{
				Story_Mode = false;
				Ach_Script_H.HideAchievement();

				levelLoad_ASO = Application.LoadLevelAsync(1);
				yield return levelLoad_ASO;
				
				ResetStatsVariables(1);
		}

		/// <summary>
		/// Recomputes totals from the committed snapshots plus the current run, so repeated calls
		/// during one run do not double count. ResetStatsVariables(1) makes the results the new
		/// snapshot. The highest values compare only the current run's figures.
		/// </summary>
		public void UpdateStats()
		{
				Current_Currency = prev_Current_Currency + Powerups_Main_Script.Currency_Units;
				Total_Currency = prev_Total_Currency + Powerups_Main_Script.Currency_Units;
				
				if(Powerups_Main_Script.Currency_Units>Highest_Currency)
						Highest_Currency = Powerups_Main_Script.Currency_Units;

				// Endless mileage grows only outside story mode.
				Total_Mileage = prev_Total_Mileage + Score_and_Shaska_Displayer.Current_Visual_Mileage;
				
				if(InGame_Script.Story_Mode==false)
						Total_Endless_Mileage = prev_Total_Endless_Mileage + Score_and_Shaska_Displayer.Current_Visual_Mileage;
				
				if(Score_and_Shaska_Displayer.Current_Visual_Mileage>Highest_Mileage)
						Highest_Mileage = Score_and_Shaska_Displayer.Current_Visual_Mileage;

				// Caps the total score at 999999999. For example, a snapshot of 999999990 plus a
				// level score of 20 gives 999999999 rather than 1000000010.
				if((prev_Total_Score + InGame_Script.Level_Score)>999999999)
						Total_Score = 999999999;
				else
						Total_Score = prev_Total_Score + InGame_Script.Level_Score;

				if(InGame_Script.Level_Score>Highest_Score)
						Highest_Score = InGame_Script.Level_Score;

				// Counts the current run as one game on top of the snapshot, however often this
				// runs.
				Total_Games = prev_Total_Games + 1;
		}

		/// <summary>
		/// State 1 commits every snapshot, and state 2 commits only the spendable currency. Any
		/// other value commits nothing. Every call then reports six scores under IDs 0 to 5.
		/// </summary>
		public void ResetStatsVariables(int state)
		{
				if(state==1)
				{
						prev_Current_Currency = Current_Currency;
						prev_Total_Currency = Total_Currency;
						
						prev_Total_Mileage = Total_Mileage;
						
						prev_Total_Score = Total_Score;
						
						prev_Total_Games = Total_Games;
						
						prev_Total_Endless_Mileage = Total_Endless_Mileage;
				}
				else if(state==2)
						prev_Current_Currency = Current_Currency;
					
				GameCenter_Script_H.ReportScore(0,Total_Score);
				GameCenter_Script_H.ReportScore(1,Total_Currency);
				GameCenter_Script_H.ReportScore(2,Total_Mileage);
				GameCenter_Script_H.ReportScore(3,Highest_Score);
				GameCenter_Script_H.ReportScore(4,Highest_Currency);
				GameCenter_Script_H.ReportScore(5,Highest_Mileage);
		}
		
		private Vector3[] itemsPosInit;
		private Vector3[] itemsScaleInit;
		
		/// <summary>
		/// Finds the loading screen group under the main camera, or under the HUD camera when the
		/// scene has none. It records the LS_Image position and the group scale as the baseline for
		/// SetScreenResolution; each array holds one entry.
		/// </summary>
		public void setInitialButtonPos()
		{
				itemsPosInit = new Vector3[1];
				itemsScaleInit = new Vector3[1];

				if(GameObject.Find("Camera_Group/Main Camera/Loading_Screen_Group"))
						Loading_Screen_Group_T = GameObject.Find("Camera_Group/Main Camera/Loading_Screen_Group").transform;
				else
						Loading_Screen_Group_T = GameObject.Find("HUD_Main_Group/HUD_Camera/Loading_Screen_Group").transform;

				itemsPosInit[0] = Loading_Screen_Group_T.Find("LS_Image").localPosition;

				itemsScaleInit[0] = Loading_Screen_Group_T.localScale;
		}
			
		/// <summary>
		/// Adapts the loading screen to the aspect ratio against a 1.5 reference. Ratios below 1.43
		/// scale the group by ratio/1.5, ratios above 1.51 shift LS_Image left, and ratios in
		/// between are left alone. It reads the baselines cached by setInitialButtonPos, so that
		/// must have run first.
		/// </summary>
		public void SetScreenResolution()
		{
				float resWidth = Screen.width;
				float resHeight = Screen.height;
				
				float ratio = resWidth/resHeight;

				// Horizontal offset for wide screens. For 16:9 the ratio is about 1.778, so (1.778
				// / 1.5 - 1) * 5 gives about 0.93 units moved left from the cached position.
				float custom_delta_x = ratio/1.5f;

				custom_delta_x -= 1;
				custom_delta_x *= 5f;

				if(GameObject.Find("Camera_Group/Main Camera/Loading_Screen_Group"))
						Loading_Screen_Group_T = GameObject.Find("Camera_Group/Main Camera/Loading_Screen_Group").transform;
				else
						Loading_Screen_Group_T = GameObject.Find("HUD_Main_Group/HUD_Camera/Loading_Screen_Group").transform;
				
				// camera setup
				if (ratio < 1.43f) 
				{
						// For a 4:3 screen the factor is 1.333 / 1.5, about 0.889. The
						// menu-to-level case further divides by 0.40625, making it about 2.19
						// times larger.
						if(WhatToLoad==4 && InsideMenu==true)
								Loading_Screen_Group_T.localScale = new Vector3(itemsScaleInit[0].x*(ratio/1.5f)/0.40625f, itemsScaleInit[0].y*(ratio/1.5f)/0.40625f, 1.0f);
						else
								Loading_Screen_Group_T.localScale = new Vector3(itemsScaleInit[0].x*(ratio/1.5f), itemsScaleInit[0].y*(ratio/1.5f), 1.0f);
				} 
				else if(ratio > 1.51f)
				{
						Vector3 tmp_pos = Loading_Screen_Group_T.Find("LS_Image").localPosition;
						tmp_pos.x = itemsPosInit[0].x - custom_delta_x*(1.0f);
						Loading_Screen_Group_T.Find("LS_Image").localPosition = tmp_pos;
				}
		}
		
		/// <summary>
		/// Writes the localized labels into the loading screen's text meshes. LS_TapToStart_Group_T
		/// must already be assigned; Loading_Screen_Update does that just before calling this.
		/// </summary>
		void LocalizationInit()
		{
				Transform loadingText = Loading_Screen_Group_T.Find("LS_NowLoading_Group/LS_NowLoading_Text");
				(loadingText.GetComponent(typeof(TextMesh)) as TextMesh).text = nowLoadingText[Localization.activeLanguage];
				(LS_TapToStart_Group_T.Find("LS_TapToStart_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = TapToContinueText[Localization.activeLanguage];
				(Loading_Screen_Group_T.Find("LS_Heading_Group/LS_Heading_1").GetComponent(typeof(TextMesh)) as TextMesh).text = TipText1[Localization.activeLanguage];
				(Loading_Screen_Group_T.Find("LS_Heading_Group/LS_Heading_2").GetComponent(typeof(TextMesh)) as TextMesh).text = TipText2[Localization.activeLanguage];
				
				// Language 1's loading label contains a line break, so that text is placed at y
				// 0.4.
				if(Localization.activeLanguage==1)
				{
						Vector3 tmp = loadingText.localPosition; 
						tmp.y = 0.4f; 
						loadingText.localPosition = tmp;
				}
		}
				
		/// <summary>
		/// Runs once per frame while Loading_Screen_Status is nonzero. Each frame it locates the
		/// group, refreshes the aspect handling, places the group at y 0, and sets the tip, image
		/// frame and labels. It then advances the sequence; the timed states use Time.time or
		/// accumulated deltaTime.
		/// </summary>
		private void Loading_Screen_Update()
		{
				int i;
				
				// X coordinate used as the off-screen parking spot for whichever label is not
				// shown.
				float Temp_Sprite_Size = 14;
					
				if(GameObject.Find("Camera_Group/Main Camera/Loading_Screen_Group"))
						Loading_Screen_Group_T = GameObject.Find("Camera_Group/Main Camera/Loading_Screen_Group").transform;
				else{
							// In scenes without the main-camera group, the HUD is parked at y
							// 10000 while loading and restored to 0 at the end of state 10.
							Loading_Screen_Group_T = GameObject.Find("HUD_Main_Group/HUD_Camera/Loading_Screen_Group").transform;
							GameObject.Find("HUD_Main_Group/HUD_Group").transform.localPosition = new Vector3(GameObject.Find("HUD_Main_Group/HUD_Group").transform.localPosition.x, 10000, GameObject.Find("HUD_Main_Group/HUD_Group").transform.localPosition.z);
				}
				
				SetScreenResolution();
				
				// Y 0 shows the group; state 10 moves it to 10000 to hide it.
				Loading_Screen_Group_T.localPosition = new Vector3(Loading_Screen_Group_T.localPosition.x, 0, Loading_Screen_Group_T.localPosition.z);
				
				(Loading_Screen_Group_T.Find("LS_Tip").GetComponent(typeof(TextMesh)) as TextMesh).text = Localization.Loading_Tips[Current_Loading_Screen];
				
				// Twelve screens map four per sheet: 0-3 to sheet 0, 4-7 to sheet 1 and 8-11 to
				// sheet 2. The frame within a 2x2 sheet is screen % 4 + 1, so screen 6 uses sheet
				// 1, frame 3.
				int SheetIndex = 0;
					
				if(Current_Loading_Screen<4)
						SheetIndex = 0;
				else if(Current_Loading_Screen<8)
						SheetIndex = 1;
				else if(Current_Loading_Screen<12)
						SheetIndex = 2;

				//Image update
				SetFrameInSpriteSheet_X(2, 2, Current_Loading_Screen%4 + 1, Loading_Image_mat_list[SheetIndex]);
				(Loading_Screen_Group_T.Find("LS_Image").GetComponent(typeof(Renderer)) as Renderer).material = Loading_Image_mat_list[SheetIndex];
				
				LS_NowLoading_Glow_T = Loading_Screen_Group_T.Find("LS_NowLoading_Group/LS_NowLoading_Glow");
				LS_NowLoading_Group_T = Loading_Screen_Group_T.Find("LS_NowLoading_Group");
				LS_TapToStart_Group_T = Loading_Screen_Group_T.Find("LS_TapToStart_Group");
				
				LocalizationInit();
				
				// The menu-to-level load hides these parts every frame, leaving only the labels.
				if(WhatToLoad==4)
				{
						(Loading_Screen_Group_T.Find("LS_BG").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = false;
						(Loading_Screen_Group_T.Find("LS_Heading_Group/LS_Heading_1").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = false;
						(Loading_Screen_Group_T.Find("LS_Heading_Group/LS_Heading_2").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = false;
						(Loading_Screen_Group_T.Find("LS_Image").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = false;
						(Loading_Screen_Group_T.Find("LS_Tip").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = false;
				}
				
				// State 1 hides the tap label and puts the loading label at its shown position. It
				// records the element home positions, places each element pushed outward, and
				// makes the background transparent, ready to slide in.
				if(Loading_Screen_Status == 1)
				{
						(LS_TapToStart_Group_T.Find("LS_TapToStart_Text").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = false;
						
						Vector3 tmp_Pos = LS_NowLoading_Group_T.localPosition;
						tmp_Pos.x = 2.5f;
						LS_NowLoading_Group_T.localPosition = tmp_Pos;
					
						// This fixed scale applies on the setup frame. On later frames,
						// SetScreenResolution sets the scale again when the ratio is below 1.43.
						if(InsideMenu==true)
						{
								if(WhatToLoad==4)
										Loading_Screen_Group_T.localScale = new Vector3(0.96f, 0.64f, 1.0f);
								else
										Loading_Screen_Group_T.localScale = new Vector3(0.39f, 0.26f, 1.0f);
						}

						if(WhatToLoad!=4)
						{
								(Loading_Screen_Group_T.Find("LS_BG").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = true;
								(Loading_Screen_Group_T.Find("LS_Heading_Group/LS_Heading_1").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = true;
								(Loading_Screen_Group_T.Find("LS_Heading_Group/LS_Heading_2").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = true;
								(Loading_Screen_Group_T.Find("LS_Image").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = true;
								(Loading_Screen_Group_T.Find("LS_Tip").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = true;
						}

						Fill_LS_Elements_Pos();
						
						// Fill_LS_Elements_Pos must fill all five slots, or this loop reaches an
						// empty entry.
						for(i=0; i<LS_Elements_Pos.Length; i++)
								LS_Elements_T[i].localPosition = GetOutPos(LS_Elements_Pos[i], new Vector3(0, 0, 0));

						(Loading_Screen_Group_T.Find("LS_BG").GetComponent(typeof(Renderer)) as Renderer).material.SetColor ("_Color", new Color(1, 1, 1, 0));

						Loading_Delay_Time = Time.time;
						Loading_Screen_Status = 2;
				}
				else if(Loading_Screen_Status == 2)
				{
						// State 2 eases elements in along a sine curve. The argument grows by 3
						// per second, and the state ends once it passes 1.54, just under π/2,
						// after about 0.51 s. The background alpha follows the same value.
						Curr_Lerp_ISin_Val = (Time.time - Loading_Delay_Time)*3;
						Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
						
						for(i=0; i<LS_Elements_Pos.Length; i++)
								LS_Elements_T[i].localPosition = Vector3.Lerp(GetOutPos(LS_Elements_Pos[i], new Vector3(0, 0, 0)), LS_Elements_Pos[i], Curr_Lerp_Val);

						(Loading_Screen_Group_T.Find("LS_BG").GetComponent(typeof(Renderer)) as Renderer).material.SetColor ("_Color", new Color(1, 1, 1, Curr_Lerp_Val));
						
						// sin(1.54) is about 0.9995, so the elements and alpha are snapped to
						// exact final values before the load starts.
						if(Curr_Lerp_ISin_Val > 1.54f)
						{
								for(i=0; i<LS_Elements_Pos.Length; i++)
										LS_Elements_T[i].localPosition = LS_Elements_Pos[i];

								(Loading_Screen_Group_T.Find("LS_BG").GetComponent(typeof(Renderer)) as Renderer).material.SetColor ("_Color", new Color(1, 1, 1, 1));

								if(WhatToLoad==3 || WhatToLoad==4){
									StartCoroutine(StartInGame(SceneNumberToLoad));
								}
								else if(WhatToLoad==1 || WhatToLoad==2)
									StartCoroutine(LoadMainMenu(SceneNumberToLoad));

								// State 3 is checked by a separate if rather than an else, so it
								// runs in this same frame with the load already started.
								Loading_Screen_Status = 3;
						}
				}

				// State 3 mirrors load progress in the glow: x = -2 + progress * 2, and the scales
				// are progress/2 times 0.2 and 0.3. At progress 0.5 the glow sits at x -1 with x
				// scale 0.05.
				if(Loading_Screen_Status == 3)
				{
						Vector3 tmp_Pos = LS_NowLoading_Group_T.localPosition;
						tmp_Pos.x = 2.5f;
						LS_NowLoading_Group_T.localPosition = tmp_Pos;
						
						tmp_Pos = LS_TapToStart_Group_T.localPosition;
						tmp_Pos.x = Temp_Sprite_Size;
						LS_TapToStart_Group_T.localPosition = tmp_Pos;
						
						tmp_Pos = LS_NowLoading_Glow_T.localPosition;
						tmp_Pos.x = -2 + levelLoad_ASO.progress/2*4;
						LS_NowLoading_Glow_T.localPosition = tmp_Pos;
						
						Vector3 tmp_Scale = LS_NowLoading_Glow_T.localScale;
						tmp_Scale.x = levelLoad_ASO.progress/2*0.2f;
						LS_NowLoading_Glow_T.localScale = tmp_Scale;
						
						tmp_Scale = LS_NowLoading_Glow_T.localScale;
						tmp_Scale.y = levelLoad_ASO.progress/2*0.3f;
						LS_NowLoading_Glow_T.localScale = tmp_Scale;
						
						// Moves on only when progress equals exactly 1.
						if(levelLoad_ASO.progress==1)
						{
								Loading_Screen_Status = 4;
								Loading_Delay_Time = 0;
						}
				}
				else if(Loading_Screen_Status == 4)
				{
						Vector3 tmp_Pos = LS_NowLoading_Group_T.localPosition;
						tmp_Pos.x = 2.5f;
						LS_NowLoading_Group_T.localPosition = tmp_Pos;
						
						tmp_Pos = LS_TapToStart_Group_T.localPosition;
						tmp_Pos.x = Temp_Sprite_Size;
						LS_TapToStart_Group_T.localPosition = tmp_Pos;
						
						tmp_Pos = LS_NowLoading_Glow_T.localPosition;
						tmp_Pos.x = 0;
						LS_NowLoading_Glow_T.localPosition = tmp_Pos;
						
						Vector3 tmp_Scale = LS_NowLoading_Glow_T.localScale;
						tmp_Scale.x = 0.1f;
						LS_NowLoading_Glow_T.localScale = tmp_Scale;
						
						tmp_Scale = LS_NowLoading_Glow_T.localScale;
						tmp_Scale.y = 0.15f;
						LS_NowLoading_Glow_T.localScale = tmp_Scale;
						
						// State 4 resets the glow to the centre at half size. States 4 to 6 time
						// their holds with accumulated deltaTime: 0.2 s, 0.5 s and 0.2 s.
						Loading_Delay_Time += Time.deltaTime;
						
						if(Loading_Delay_Time>0.2f)
						{
								Loading_Screen_Status = 5;
								Loading_Delay_Time = 0;
						}
				}
				else if(Loading_Screen_Status == 5)
				{
						Vector3 tmp_Pos = LS_NowLoading_Group_T.localPosition;
						tmp_Pos.x = 2.5f;
						LS_NowLoading_Group_T.localPosition = tmp_Pos;
						
						tmp_Pos = LS_TapToStart_Group_T.localPosition;
						tmp_Pos.x = Temp_Sprite_Size;
						LS_TapToStart_Group_T.localPosition = tmp_Pos;
						
						Vector3 tmp_Scale = LS_NowLoading_Glow_T.localScale;
						// State 5 grows the glow and moves it right by 4 units per second, then
						// pins it at x 2 when the hold ends.
						tmp_Scale.x = LS_NowLoading_Glow_T.localScale.x + Time.deltaTime*0.1f;
						LS_NowLoading_Glow_T.localScale = tmp_Scale;
						
						tmp_Scale = LS_NowLoading_Glow_T.localScale;
						tmp_Scale.y = LS_NowLoading_Glow_T.localScale.y + Time.deltaTime*0.15f;
						LS_NowLoading_Glow_T.localScale = tmp_Scale;
						
						tmp_Pos = LS_NowLoading_Glow_T.localPosition;
						tmp_Pos.x = LS_NowLoading_Glow_T.localPosition.x + Time.deltaTime*4f;
						LS_NowLoading_Glow_T.localPosition = tmp_Pos;
											
						Loading_Delay_Time += Time.deltaTime;
						
						if(Loading_Delay_Time>0.5f)
						{
								tmp_Pos = LS_NowLoading_Glow_T.localPosition;
								tmp_Pos.x = 2f;
								LS_NowLoading_Glow_T.localPosition = tmp_Pos;
								
								Loading_Delay_Time = 0;
								Loading_Screen_Status = 6;
						}
				}
				else if(Loading_Screen_Status == 6)
				{
						Vector3 tmp_Pos = LS_NowLoading_Group_T.localPosition;
						tmp_Pos.x = 2.5f;
						LS_NowLoading_Group_T.localPosition = tmp_Pos;
						
						tmp_Pos = LS_TapToStart_Group_T.localPosition;
						tmp_Pos.x = Temp_Sprite_Size;
						LS_TapToStart_Group_T.localPosition = tmp_Pos;
						
						tmp_Pos = LS_NowLoading_Glow_T.localPosition;
						tmp_Pos.x = 2;
						LS_NowLoading_Glow_T.localPosition = tmp_Pos;
						
						Vector3 tmp_Scale = LS_NowLoading_Glow_T.localScale;
						tmp_Scale.x = 0.2f;
						LS_NowLoading_Glow_T.localScale = tmp_Scale;
						
						tmp_Scale = LS_NowLoading_Glow_T.localScale;
						tmp_Scale.y = 0.3f;
						LS_NowLoading_Glow_T.localScale = tmp_Scale;
						
						Loading_Delay_Time += Time.deltaTime;
						
						// After the last hold, the tap label becomes visible for the slides in the
						// next states.
						if(Loading_Delay_Time>0.2f)
						{
								Loading_Screen_Status = 7;
								
								(LS_TapToStart_Group_T.Find("LS_TapToStart_Text").GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = true;
						}
				}
				else if(Loading_Screen_Status == 7)
				{
						Vector3 tmp_Pos = LS_NowLoading_Group_T.localPosition;
						// State 7 moves the loading label toward the parking x with a
						// frame-rate-scaled lerp and snaps it there once it is within 0.05.
						tmp_Pos.x = Mathf.Lerp(LS_NowLoading_Group_T.localPosition.x, Temp_Sprite_Size, Time.deltaTime*10);
						LS_NowLoading_Group_T.localPosition = tmp_Pos;
					
						if((Mathf.Abs(LS_NowLoading_Group_T.localPosition.x-Temp_Sprite_Size))<0.05f)
						{
								tmp_Pos = LS_NowLoading_Group_T.localPosition;
								tmp_Pos.x = Temp_Sprite_Size;
								LS_NowLoading_Group_T.localPosition = tmp_Pos;
									
								Loading_Screen_Status = 8;
						}
				}
				else if(Loading_Screen_Status == 8)
				{
						Vector3 tmp_Pos = LS_TapToStart_Group_T.localPosition;
						// State 8 brings the tap label to x 2.5 the same way while it pulses. A
						// tap here is remembered and acted on in state 9.
						tmp_Pos.x = Mathf.Lerp(LS_TapToStart_Group_T.localPosition.x, 2.5f, Time.deltaTime*10);
						LS_TapToStart_Group_T.localPosition = tmp_Pos;
						
						LS_TapToStart_Text_T = LS_TapToStart_Group_T.Find("LS_TapToStart_Text");
						
						Vector3 tmp_Scale = LS_TapToStart_Text_T.localScale;
						// Pulses the x scale between 0.11 and 0.13, with a period of about 1.57 s
						// since it uses |sin| of 2t; y is 1.5 times x.
						tmp_Scale.x = 0.11f + 0.02f*Mathf.Abs(Mathf.Sin(Time.time*2));
						LS_TapToStart_Text_T.localScale = tmp_Scale;

						tmp_Scale = LS_TapToStart_Text_T.localScale;
						tmp_Scale.y = LS_TapToStart_Text_T.localScale.x*1.5f;
						LS_TapToStart_Text_T.localScale = tmp_Scale;
						
						// Taps are ignored while a video plays.
						if((Input.GetMouseButton(0) && videoPlayer.PlayingVideo==false))
								TapToContinue_Clicked = true;
						
						if((Mathf.Abs(LS_TapToStart_Group_T.localPosition.x - 2.5f))<0.05f)
						{
								tmp_Pos = LS_TapToStart_Group_T.localPosition;
								tmp_Pos.x = 2.5f;
								LS_TapToStart_Group_T.localPosition = tmp_Pos;
									
								Loading_Screen_Status = 9;
						}
				}
				else if(Loading_Screen_Status == 9)
				{
						LS_TapToStart_Text_T = LS_TapToStart_Group_T.Find("LS_TapToStart_Text");
						
						Vector3 tmp_Scale = LS_TapToStart_Text_T.localScale;
						tmp_Scale.x = 0.11f + 0.02f*Mathf.Abs(Mathf.Sin(Time.time*2));
						LS_TapToStart_Text_T.localScale = tmp_Scale;
						
						tmp_Scale = LS_TapToStart_Text_T.localScale;
						tmp_Scale.y = LS_TapToStart_Text_T.localScale.x*1.5f;
						LS_TapToStart_Text_T.localScale = tmp_Scale;
						
						// State 9 accepts a tap or the Escape key, again only when no video is
						// playing.
						if((Input.GetMouseButton(0) && videoPlayer.PlayingVideo==false)|| (Input.GetKeyDown(KeyCode.Escape) && videoPlayer.PlayingVideo==false))
								TapToContinue_Clicked = true;
						
						if(TapToContinue_Clicked)
						{
								TapToContinue_Clicked = false;
								// Home positions are re-read so the slide-out starts from the
								// current layout.
								Fill_LS_Elements_Pos();
								Loading_Delay_Time = Time.time;
								Loading_Screen_Status = 10;
						}
				}
				else if(Loading_Screen_Status == 10)
				{
						// State 10 reverses state 2: elements move from home toward their
						// pushed-out positions and the background fades out over the same 0.51 s
						// or so.
						Curr_Lerp_ISin_Val = (Time.time - Loading_Delay_Time)*3;
						Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
						
						for(i=0; i<LS_Elements_Pos.Length; i++)
								LS_Elements_T[i].localPosition = Vector3.Lerp(LS_Elements_Pos[i], GetOutPos(LS_Elements_Pos[i], new Vector3(0, 0, 0)), Curr_Lerp_Val);

						(Loading_Screen_Group_T.Find("LS_BG").GetComponent(typeof(Renderer)) as Renderer).material.SetColor ("_Color", new Color(1, 1, 1, 1-Curr_Lerp_Val));
						
						if(Curr_Lerp_ISin_Val > 1.54f)
						{
								// The group is hidden at y 10000 and the elements restored to
								// their home positions, so the next run's setup starts from the
								// layout it expects.
								Loading_Screen_Group_T.localPosition = new Vector3(Loading_Screen_Group_T.localPosition.x, 10000, Loading_Screen_Group_T.localPosition.z);
							
								for(i=0; i<LS_Elements_Pos.Length; i++)
										LS_Elements_T[i].localPosition = LS_Elements_Pos[i];

								(Loading_Screen_Group_T.Find("LS_BG").GetComponent(typeof(Renderer)) as Renderer).material.SetColor ("_Color", new Color(1, 1, 1, 0));
								
								Loading_Delay_Time = 0;
								Loading_Screen_Status = 0;
								
								if(GameObject.Find("HUD_Main_Group/HUD_Group"))
								{
										GameObject.Find("HUD_Main_Group/HUD_Group").transform.localPosition = new Vector3(GameObject.Find("HUD_Main_Group/HUD_Group").transform.localPosition.x, 0, GameObject.Find("HUD_Main_Group/HUD_Group").transform.localPosition.z);
								}
						}
				}
		}
		
		/// <summary>
		/// Records every child of the group except LS_BG, in hierarchy order, with its current
		/// local position as its home position. The arrays hold five entries, so the group must
		/// have at most five such children. When IPhone5 is set, LS_Image's home x is fixed at
		/// -3.5.
		/// </summary>
		private void Fill_LS_Elements_Pos()
		{
				int i = 0;
				
				foreach(Transform childT in Loading_Screen_Group_T)
				{
						if(!(childT.name).Contains("LS_BG"))
						{
								LS_Elements_T[i] = childT;
								
								LS_Elements_Pos[i] = LS_Elements_T[i].localPosition;
								
								if((childT.name).Contains("LS_Image") && IPhone5==true)
								{
										LS_Elements_Pos[i].x = -3.5f; 
								}

								i++;
						}
				}
		}
		
		/// <summary>
		/// Shuffled order of the twelve loading screens; Random_Sort replaces it in Start and
		/// whenever the cursor wraps.
		/// </summary>
		int[] Loading_sequance = new int[12]; 
		/// <summary>
		/// Cursor into Loading_sequance; Start sets it to 0 before first use.
		/// </summary>
		int current_Screen = 7; 
			
		/// <summary>
		/// Advances the cursor and returns the screen there. On reaching 12 it reshuffles and
		/// restarts at index 0, so each screen appears once per pass.
		/// </summary>
		private int Get_Current_Loading_Screen()
		{
				current_Screen++;

				if(current_Screen == 12)
				{
						//sort
						Loading_sequance = Random_Sort(Loading_sequance);
						current_Screen = 0;
				}
				
				return Loading_sequance[current_Screen];
		}
		
		/// <summary>
		/// Builds a fresh array holding 0 to 11 and shuffles it with Fisher-Yates. From the last
		/// slot down, each slot i swaps with a random slot j in 0..i; the int overload of
		/// Random.Range excludes its upper bound, hence i + 1.
		/// </summary>
		private int[] Random_Sort(int[] intArray)
		{
				intArray = new int[12]{0,1,2,3,4,5,6,7,8,9,10,11};
				
				int i = 0;
				int tempToSwap = 0;
				int j = 0;
				
				for (i = intArray.Length - 1; i > 0; i--) { 
						j = UnityEngine.Random.Range(0,i+1); 
						tempToSwap = intArray[i]; 
						intArray[i] = intArray[j]; 
						intArray[j] = tempToSwap; 
				} 

				return intArray;
		}

		/// <summary>
		/// Pushes a point 17 units further out along the direction from groupC to the point, giving
		/// the off-screen end of a slide. With groupC at the origin, (2, 1, 0) maps to about (17.2,
		/// 8.6, 0). A point equal to groupC has no direction and stays put.
		/// </summary>
		private Vector3 GetOutPos(Vector3 inputV, Vector3 groupC)
		{
				float cameraWidth = 17;
				Vector3 returnVal = inputV + (inputV - groupC).normalized*cameraWidth;
				
				return returnVal;
		}
		
		/// <summary>
		/// Points the material's texture at one cell of a grid, with frames numbered from 1, left
		/// to right, top row first. In a 2x2 sheet each cell is 0.5 by 0.5. Frame 3 gives x = 0 and
		/// y = 1 - (1 * 0.5 + 0.5) = 0, the bottom-left cell, while frame 1 gives the top-left cell
		/// at offset (0, 0.5). The row comes from integer division.
		/// </summary>
		private void SetFrameInSpriteSheet_X(int numberOfFramesX, int numberOfFramesY, int FrameNumber, Material Input_Mat)
		{
				float w = 1f / numberOfFramesX;
				float h = 1f / numberOfFramesY;
				float x = ( FrameNumber - 1 ) % numberOfFramesX * w;
				float y = Mathf.Floor( ( FrameNumber - 1 ) / numberOfFramesX) * h + h;
				
				Input_Mat.mainTextureScale = new Vector2( w, h );
				
				Input_Mat.mainTextureOffset = new Vector2( x, Input_Mat.mainTextureOffset.y );
				// Texture offsets count from the bottom, so the top-down row position is flipped.
				y = 1 - y;
				Input_Mat.mainTextureOffset = new Vector2( x, y );
		}
			
		/// <summary>
		/// Converts a date and time to seconds on a scale that starts at the base year in the code.
		/// It adds the whole days of the years since then, the day of the year and the time of day.
		/// DayOfYear starts at 1, so in the base year itself, day 10 at 01:00:00 gives 10 * 86400 +
		/// 3600 = 867600.
		/// </summary>
		public int ToSeconds (System.DateTime DT) {
				int finalD = (int)(new System.DateTime(DT.Year, 1, 1) - new System.DateTime(2013, 1, 1)).TotalDays;
				return (finalD * 86400 + DT.DayOfYear * 86400 + DT.Hour * 3600 + DT.Minute * 60 + DT.Second);
		}

		/// <summary>
		/// Recounts, for each shop category, how many items Current_Currency can afford; every
		/// count starts at zero on each call.
		/// </summary>
		public void update_counter() {

				//get count for shop button 
				powerup_count = 0;
				Utility_count = 0;
				WorldUnlock_count = 0;
				Costumes_count = 0;
				Hearts_count = 0;

				int rows = 0, columns = 7;
		
						// Upgrade prices are laid out in rows of seven per level, so row r at
						// level L reads index r + 7 * L; row 2 at level 3 reads index 23. Rows at
						// level 5 or more are not counted.
						for(rows = 0; rows < columns; rows++)
								if(CurrentOrbLevels[rows] < 5 && Game_Controller_Script.Current_Currency >= Shop_Script.PriceInCurrency_upgrades[rows + columns*CurrentOrbLevels[rows]]) 
										powerup_count++;
						// Every utility price except the last is counted each time; the last one
						// counts only while Wings_bought is false.
						for(rows = 0; rows < Shop_Script.PriceInCurrency_utility.Length-1; rows++)
								if(Game_Controller_Script.Current_Currency >= Shop_Script.PriceInCurrency_utility[rows])			
										Utility_count++;
						
						if(Wings_bought == false)
								if(Game_Controller_Script.Current_Currency >= Shop_Script.PriceInCurrency_utility[Shop_Script.PriceInCurrency_utility.Length-1])			
										Utility_count++;
								
						if(worldUnlockList[0] == false)
								if(Game_Controller_Script.Current_Currency >= Shop_Script.PriceInCurrency_Worlds[0])			
										WorldUnlock_count++;
										
						if(worldUnlockList[1] == false)
								if(Game_Controller_Script.Current_Currency >= Shop_Script.PriceInCurrency_Worlds[1])			
										WorldUnlock_count++;
									
						// Shop costume row r maps to flag r + 13 for r below 3 and to r - 3
						// otherwise. Rows 0-2 therefore use flags 13-15 and row 3 uses flag 0,
						// which allows at most 16 rows.
						for(rows = 0; rows < Shop_Script.PriceInCurrency_costume.Length; rows++)
						{
								if(costumes_buy_list[rows < 3 ? rows + 13 : rows - 3] == false)
										if(Game_Controller_Script.Current_Currency >= Shop_Script.PriceInCurrency_costume[rows])			
												Costumes_count++;
						}
						
						// Every heart price but the last is counted, and only while HeartsUpdate
						// is at most 999.
						for(rows = 0; rows < Shop_Script.PriceInCurrency_Hearts.Length-1; rows++)
						{
								if(Game_Controller_Script.Current_Currency >= Shop_Script.PriceInCurrency_Hearts[rows] && Game_Controller_Script.HeartsUpdate <= 999)			
										Hearts_count++;
						}
		}
		
		/// <summary>
		/// Loads every saved group. GetAch runs first and, when there is no achievement save, calls
		/// SaveData. On a first run the current defaults are therefore written before GetStats and
		/// GetStore read them back.
		/// </summary>
		public void GetData()
		{
				GetAch();
				GetStats();
				GetStore();
				GetServerValues();

				Debug.Log("Data Retrieved");
		}
		
		/// <summary>
		/// Writes all four groups, each flushing PlayerPrefs.
		/// </summary>
		public void SaveData()
		{
				SaveAch();
				SaveStats();
				SaveStore();
				SaveServerValues();

				Debug.Log("Data Saved");
		}

		/// <summary>
		/// Writes twenty fields, each followed by '|', so splitting yields 21 entries with an empty
		/// last one. Booleans are written through ToString as True or False, which GetStats
		/// compares against. The hearts slot stores HeartsUpdate.
		/// </summary>
		private void SaveStats()
		{
				string tempData = Total_Score+"|"+Total_Mileage+"|"+Total_Currency+
						"|"+Total_Endless_Mileage+
					"|"+Highest_Score+"|"+Highest_Mileage+"|"+Highest_Currency+
					"|"+Total_Games+"|"+HeartsUpdate+"|"+HeartCharge+"|"+
					MissionsUnlocked+"|"+WorldsUnlocked+"|"+
					Current_Currency+"|";
				tempData +=  SoundEnabled+"|"+MusicEnabled+"|"+ReviewOpen+"|"+Wings_bought+"|"+Tut_Mode+"|"
						+worldUnlockList[0]+"|"+worldUnlockList[1]+"|";
				
				PlayerPrefs.SetString("Stats",Encrypt(tempData));
				PlayerPrefs.Save();
		}

		/// <summary>
		/// Reads fields by fixed position in SaveStats order. A string with fewer than 18 entries,
		/// or a number field that does not parse, throws.
		/// </summary>
		private void GetStats()
		{
				if(PlayerPrefs.HasKey("Stats"))
				{
						string tempData = Decrypt(PlayerPrefs.GetString("Stats"));
						
						string[] splitData = tempData.Split('|');
						Total_Score = int.Parse(splitData[0]);
						Total_Mileage = int.Parse(splitData[1]);
						Total_Currency = int.Parse(splitData[2]);
						Total_Endless_Mileage = int.Parse(splitData[3]);
						Highest_Score = int.Parse(splitData[4]);
						Highest_Mileage = int.Parse(splitData[5]);
						Highest_Currency = int.Parse(splitData[6]);
						Total_Games = int.Parse(splitData[7]);
						HeartsLeft  = int.Parse(splitData[8]);
						HeartCharge  = int.Parse(splitData[9]);
						MissionsUnlocked  = int.Parse(splitData[10]);
						WorldsUnlocked  = int.Parse(splitData[11]);
						Current_Currency  = int.Parse(splitData[12]);
					
						HeartsUpdate = HeartsLeft;
						
						if(splitData[13]=="True")
								SoundEnabled = true;
						else
								SoundEnabled = false;
						
						if(splitData[14]=="True")
								MusicEnabled = true;
						else
								MusicEnabled = false;
							
						if(splitData[15]=="True")
								ReviewOpen = true;
						else
								ReviewOpen = false;

						if(splitData[16]=="True")
								Wings_bought = true;
						else
								Wings_bought = false;
						
						if(splitData[17]=="True")
								Tut_Mode = true;
						else
								Tut_Mode = false;

						// A save without the two world flags has an empty entry at index 18, after
						// the trailing '|'. In that case the first flag is derived from
						// WorldsUnlocked being 2, and the second is false.
						if(splitData.Length > 18 && splitData[18] != string.Empty)
						{
								if(splitData[18]=="True")
										worldUnlockList[0] = true;
								else
										worldUnlockList[0] = false;

								print(splitData[18]);
								
								if(splitData[19]=="True")
										worldUnlockList[1] = true;
								else
										worldUnlockList[1] = false;
						}
						else
						{
								if(WorldsUnlocked == 2)
									worldUnlockList[0] = true;
								else
									worldUnlockList[0] = false;

							worldUnlockList[1] = false;
						}		
				
				}
		}

		/// <summary>
		/// Field order: version, Helmet, Chest_Plate, Chadi, six OTUI values, seven orb levels,
		/// sixteen costume flags, currency symbol, six price texts, then DreamMaker_Enabled,
		/// armorBonusGiven and bodyTexture. That is 43 fields plus the empty entry after the final
		/// '|'.
		/// </summary>
		private void SaveStore()
		{
				string tempData = gameVersion+"|"+Helmet+"|"+Chest_Plate+"|"+Chadi+"|";

				int i = 0;
				for(i=0; i<OTUI.Length; i++)
						tempData += OTUI[i]+"|";
				for(i=0; i<CurrentOrbLevels.Length; i++)
						tempData += CurrentOrbLevels[i]+"|";

				for(i=0; i<costumes_buy_list.Length; i++)
				{
						if(costumes_buy_list[i]==true)
								tempData +=  "True|";
						else if(costumes_buy_list[i]==false)
								tempData +=  "False|";
				}

				// The symbol and price texts are stored as they are; a '|' inside one would shift
				// every later field on load.
				tempData +=  Shop_Script.currencySymbols+"|";
				for(i=0; i<Shop_Script.PriceInDollars.Length; i++)
						tempData +=  Shop_Script.PriceInDollars[i]+"|";
				
				tempData +=  DreamMaker_Enabled+"|";
				tempData +=  armorBonusGiven+"|";
				tempData +=  bodyTexture+"|";
				
				PlayerPrefs.SetString("Store",Encrypt(tempData));
				PlayerPrefs.Save();
		}
		
		/// <summary>
		/// Reads fields positionally with a running counter, in SaveStore order. A 40-entry split
		/// is treated as the shorter layout: 4 + 6 + 7 + 13 costume flags + 1 + 6 + 2 flags, plus
		/// the empty trailing entry, with no bodyTexture field.
		/// </summary>
		private void GetStore()
		{
				if(PlayerPrefs.HasKey("Store"))
				{
						string tempData = Decrypt(PlayerPrefs.GetString("Store"));
						
						string[] splitData = tempData.Split('|');
						
						int counter = 0, counter1 = 0, length = 0;
						bool gameUpgraded = false;

						if(splitData.Length == 40)
							gameUpgraded = true;
						
						counter++; //1st element i.e. the game version number
						
						Helmet = int.Parse(splitData[counter]);	counter++;
						Chest_Plate = int.Parse(splitData[counter]);	counter++;
						Chadi = int.Parse(splitData[counter]);	counter++;
						
						length = counter;
						
						for(counter = length; counter < length+OTUI.Length; counter++)
						{
								OTUI[counter1] = int.Parse(splitData[counter]);
								counter1++;
						}
						
						counter1=0;
						
						length = counter;
						
						for(counter = length; counter < length+CurrentOrbLevels.Length; counter++)
						{
								CurrentOrbLevels[counter1] = int.Parse(splitData[counter]);
								counter1++;
						}
						
						counter1=0;
						
						length = counter;
						
						// In the shorter layout only the first 13 costume flags are read, and the
						// last three are set false.
						if(gameUpgraded)
						{
								for(counter = length; counter < length+costumes_buy_list.Length-3; counter++)
								{
										if(splitData[counter]=="True")
												costumes_buy_list[counter1] = true;
										else if(splitData[counter]=="False")
												costumes_buy_list[counter1] = false;
										
										counter1++;
								}

								costumes_buy_list[counter1] =	false;
								costumes_buy_list[counter1+1] =	false;
								costumes_buy_list[counter1+2] =	false;
						}
						else
						{
								for(counter = length; counter < length+costumes_buy_list.Length; counter++)
								{
										if(splitData[counter]=="True")
												costumes_buy_list[counter1] = true;
										else if(splitData[counter]=="False")
												costumes_buy_list[counter1] = false;
										
										counter1++;
								}
						}
							
						Shop_Script.currencySymbols = splitData[counter]; counter++;
						
						counter1=0;
						
						for(counter1 = 0; counter1 < Shop_Script.PriceInDollars.Length; counter1++)
						{
								Shop_Script.PriceInDollars[counter1] = splitData[counter]; counter++;
						}
						
						if(splitData[counter]=="True")
								DreamMaker_Enabled = true;
						else if(splitData[counter]=="False")
								DreamMaker_Enabled = false;
						
						counter++;
						
						if(splitData[counter]=="True")
								armorBonusGiven = true;
						else if(splitData[counter]=="False")
								armorBonusGiven = false;
						
						counter++;
						
						// For the shorter layout, bodyTexture becomes 0, and Chest_Plate and Chadi
						// each advance by one, wrapping 3 to 0; a saved Chest_Plate of 1 becomes
						// 2.
						if(gameUpgraded)
						{
								bodyTexture = 0;
						
								Chest_Plate++;
								if(Chest_Plate == 4)
									Chest_Plate = 0;

								Chadi++;
								if(Chadi == 4)
									Chadi = 0;
						}
						else
								bodyTexture = int.Parse(splitData[counter]);
				}
		}
		
		/// <summary>
		/// Writes the three achievement unlock arrays as True|False lists and a numeric stats list,
		/// each under its own key, then flushes.
		/// </summary>
		private void SaveAch()
		{
				bool bTrue = true;
				
				string tempData_S = string.Empty;
				string tempData_A = string.Empty;
				string tempData_M = string.Empty;
				string tempData_Stats = string.Empty;
				
				int i = 0;
				
				for(i=0; i<Ach_Script.AchUnlockArray_S.Length; i++)
				{
						if(Ach_Script.AchUnlockArray_S[i] == bTrue)
								tempData_S += "True|";
						else if(Ach_Script.AchUnlockArray_S[i] == false)
								tempData_S += "False|";
				}
				for(i=0; i<Ach_Script.AchUnlockArray_A.Length; i++)
				{
						if(Ach_Script.AchUnlockArray_A[i] == bTrue)
								tempData_A += "True|";
						else if(Ach_Script.AchUnlockArray_A[i] == false)
								tempData_A += "False|";
				}	
				for(i=0; i<Ach_Script.AchUnlockArray_M.Length; i++)
				{
						if(Ach_Script.AchUnlockArray_M[i] == bTrue)
								tempData_M += "True|";
						else if(Ach_Script.AchUnlockArray_M[i] == false)
								tempData_M += "False|";
				}
				
				//Stats
				for(i=0; i<Ach_Script.AchElementsDestroyerTotalsArray.Length; i++)
				{
						tempData_Stats += Ach_Script.AchElementsDestroyerTotalsArray[i] +"|";
				}
				// These two counters follow the destroyer totals, so GetAch finds them at indexes
				// length and length + 1.
				tempData_Stats += Ach_Script.TotalHeadStartsUsed +"|";
				tempData_Stats += Ach_Script.BoostUsed_3 +"|";
				
				PlayerPrefs.SetString("Achievements_S",Encrypt(tempData_S));
				PlayerPrefs.SetString("Achievements_A",Encrypt(tempData_A));
				PlayerPrefs.SetString("Achievements_M",Encrypt(tempData_M));
				PlayerPrefs.SetString("Achievements_Stats",Encrypt(tempData_Stats));
				
				PlayerPrefs.Save();
		}
		
		/// <summary>
		/// When the S key exists, all four keys are read; otherwise SaveData writes the defaults.
		/// The S list is padded with False when the save is shorter than the current array. The A,
		/// M and stats lists are read by index without padding.
		/// </summary>
		private void GetAch()
		{
				string tempData_S = string.Empty;
				string tempData_A = string.Empty;
				string tempData_M = string.Empty;
				string tempData_Stats = string.Empty;
				
				int counter = 0;
				int length = Ach_Script.AchUnlockArray_S.Length;
				int i = 0;
				
				if(PlayerPrefs.HasKey("Achievements_S"))
				{
						tempData_S = Decrypt(PlayerPrefs.GetString("Achievements_S"));
						tempData_A = Decrypt(PlayerPrefs.GetString("Achievements_A"));
						tempData_M = Decrypt(PlayerPrefs.GetString("Achievements_M"));
						tempData_Stats = Decrypt(PlayerPrefs.GetString("Achievements_Stats"));
						
						// Copying into an array sized to the current S array lets a shorter save
						// load, with the missing entries treated as False.
						string[] splitData = new string[length];
						
						string[] saveData_Array = tempData_S.Split('|');

						for(i=counter; i<length; i++)
						{
								if(i<saveData_Array.Length)
										splitData[i] = saveData_Array[i];
								else
										splitData[i] = "False";
						}
						
						counter=0;
						
						for(i=counter; i<length; i++)
						{
								if(splitData[i]=="True")
										Ach_Script.AchUnlockArray_S[i] = true;
								else if(splitData[i]=="False")
										Ach_Script.AchUnlockArray_S[i] = false;
						}
						
						counter=0;
						length = Ach_Script.AchUnlockArray_A.Length;
						splitData = tempData_A.Split('|');
						
						for(i=counter; i<length; i++)
						{
								if(splitData[i]=="True")
										Ach_Script.AchUnlockArray_A[i] = true;
								else if(splitData[i]=="False")
										Ach_Script.AchUnlockArray_A[i] = false;
						}
						
						counter=0;
						length = Ach_Script.AchUnlockArray_M.Length;
						splitData = tempData_M.Split('|');
						
						for(i=counter; i<length; i++)
						{
								if(splitData[i]=="True")
										Ach_Script.AchUnlockArray_M[i] = true;
								else if(splitData[i]=="False")
										Ach_Script.AchUnlockArray_M[i] = false;
						}
						
						length = Ach_Script.AchElementsDestroyerTotalsArray.Length;
						splitData = tempData_Stats.Split('|');
						
						for(i=0; i<length; i++)
								Ach_Script.AchElementsDestroyerTotalsArray[i] = int.Parse(splitData[i]);
						Ach_Script.TotalHeadStartsUsed = int.Parse(splitData[length]);
						Ach_Script.BoostUsed_3 = int.Parse(splitData[length + 1]);
				}
				else
						SaveData();
		}

		/// <summary>
		/// Stores HeartsTimerStartLimit, TimeReward and HeartsChargeTime in that order;
		/// GetServerValues reads them back in the same order.
		/// </summary>
		private void SaveServerValues() {
				string tempData = HeartsTimerStartLimit+"|"+TimeReward+"|"+HeartsChargeTime+"|";
				
				PlayerPrefs.SetString("ServerValues",Encrypt(tempData));
				PlayerPrefs.Save();
		}
		
		private void GetServerValues() {
				if(PlayerPrefs.HasKey("ServerValues"))
				{
						string tempData = Decrypt(PlayerPrefs.GetString("ServerValues"));
						
						string[] splitData = tempData.Split('|');
						
						HeartsTimerStartLimit = int.Parse(splitData[0]);
						TimeReward = int.Parse(splitData[1]);
						HeartsChargeTime  = int.Parse(splitData[2]);
				}
		}

		/// <summary>
		/// Base64-encodes the UTF-8 bytes of the text, and Decrypt reverses it exactly. An empty
		/// string maps to an empty string.
		/// </summary>
		public string Encrypt(string data)
		{
				// to encrypt
				if(data != string.Empty)
				{
						var encodedBytes = System.Text.Encoding.UTF8.GetBytes(data);
						var encrypted = System.Convert.ToBase64String(encodedBytes);
						return encrypted;
				}
				else
						return string.Empty;
		}

		public string Decrypt(string data)
		{
				// to decrypt
				if(data != string.Empty)
				{
						// Throws FormatException when the stored value is not valid Base64.
						var decodedBytes = System.Convert.FromBase64String(data);
						var decrypted = System.Text.Encoding.UTF8.GetString(decodedBytes);
						return decrypted;
				}
				else
						return string.Empty;
		}

		public string getGameVersion()
		{
				return gameVersion;
		}
		
		IEnumerator UpdateVariablesFromServer()
		{
				string URL = "http://www.ixsavik.example/DC_Data/DC_Values.html";
				int num_of_unique_ids = 5;
				WWW www = new WWW(URL);

				yield return www;

				if(www.error != null)
				{
						Debug.Log("UpdateVariablesFromServer Error: " + www.error);
				}
				else
				{
						webData = www.text.ToString();
						if(webData.Split('\n')[webData.Split('\n').Length-3]!="casey_the_greatest_ever")
								Debug.Log("File Not Found!!!");
						else
						{
								HeartsTimerStartLimit = int.Parse(webData.Split('\n')[num_of_unique_ids+1]);

								TimeReward = int.Parse(webData.Split('\n')[num_of_unique_ids+3]);
							
								HeartsChargeTime = int.Parse(webData.Split('\n')[num_of_unique_ids+5]);
							
								SaveServerValues();
						}
				}
		}
		
		/// <summary>
		/// Raw text of the last successful download.
		/// </summary>
		private string webData;
}
