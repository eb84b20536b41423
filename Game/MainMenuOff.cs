/*
 * Builds the offline practice-fight menu as a Unity immediate-mode GUI and starts the chosen fight
 * by creating a Photon room. Awake splits the stored key "199" into server fields and turns on
 * Photon offline mode. Start then loads the player's level, coins, fees, bonuses and injury
 * thresholds from PlayerPrefs through DeEnCryp, deducts a pending amount and saves the new coin
 * total. OnGUI draws the level, round, stage and opponent selectors and the bonus and level-up
 * toggles, and recomputes the fee on every pass. A fight button that passes its checks writes the
 * settings to PlayerPrefs, creates a two-player room and sets gogogo; the room callbacks then run
 * MoveToGameScene, which reloads this scene and adds the stage scene.
 */
using UnityEngine;
using System;
using System.Collections;
public class MainMenuOff : MonoBehaviour
{
	/// <summary>
	/// Room list filled by DataPUN from PhotonNetwork.GetRoomList; static, so every instance of
	/// this component sees the same array.
	/// </summary>
	public static RoomInfo[] aPUN;

	/// <summary>
	/// Set to Time.time as the last step of the timing part of Start, after the place list and
	/// stored place have been loaded.
	/// </summary>
	public float StartTime;
	/// <summary>
	/// Copied from PhotonNetwork.countOfPlayers on every OnGUI pass that gets past the connection
	/// and start checks.
	/// </summary>
	public int                                 countOfPlayersX;
	/// <summary>
	/// Level and belt label of the selected opponent; both are refreshed together whenever an Opp.
	/// button changes OppOpp, using LevelOrg for the number and LevelSt for the text.
	/// </summary>
	public int  IntLevelOppOpp = 1;
	public string  LevelStOppOpp = "White";
	/// <summary>
	/// Flipped each time DataPUN passes its guard and fetches the room list.
	/// </summary>
	public bool   boolShowStatus;
	/// <summary>
	/// DataPUN waits IntervalTime*3 seconds in scaled time; Start sets this to 1 and Time.timeScale
	/// to 3, so the wait of 3 scaled seconds lasts about 1 real second.
	/// </summary>
	public float IntervalTime = 3.0f;
	public bool  runonetimeWWWUpdateSrv = true;
	/// <summary>
	/// Coroutine that posts a form with the count cntX and the site id NameidZPure (filled in
	/// Awake) to the game server, then yields until the request finishes; nothing is read from the
	/// reply.
	/// </summary>
	private IEnumerator WWWUpdateSrv(int cntX)
	{
		WWWForm form=new WWWForm();
		form.AddField("cnt", cntX);
		form.AddField("siteid", NameidZPure);
		WWW w = new WWW("http://game-server.example/bb/srvu.php", form);
		yield return w;
	}

	/// <summary>
	/// Set by OnFailedToConnectToPhoton and cleared by either Try Again button; OnGUI only looks at
	/// it while Photon reports no connection.
	/// </summary>
	bool connectFailed = false;

	private string roomName = string.Empty;
	/// <summary>
	/// Scroll offsets: scrollPos1 belongs to the stage window, scrollPosO to the place window and
	/// scrollPosE to the main settings area; ScrollUpDown shifts scrollPos together with
	/// scrollPosO.
	/// </summary>
	private Vector2 scrollPos = Vector2.zero;
	private Vector2 scrollPos1 = Vector2.zero;
	private Vector2 scrollPosE = Vector2.zero;
	private Vector2 scrollPosO = Vector2.zero;

	/// <summary>
	/// Caption of the bonus toggle. It starts empty and is only set after the toggle is drawn, so
	/// on the very first pass the toggle shows no text; from the next pass on it reads the "tap me"
	/// text.
	/// </summary>
	private string toggleSTM = string.Empty;
	private string toggleST0 = "from any place";
	/// <summary>
	/// Caption of the level-up toggle; OnGUI rewrites it whenever that toggle is switched on or
	/// off.
	/// </summary>
	private string toggleST = " Level (tap on me to level-up):";
	private string toggleST1 = "Any level";
	private string toggleST2 = "Any round";
	private string toggleST3 = "Any stage";
	private string toggleST4 = "(*)Level up included";
	private string toggleST5 = "Any Bonus";
	private string toggleST6 = "All challenging/fighting";
	/// <summary>
	/// Remembered state of the bonus toggle between OnGUI passes. OnGUI compares the toggle's new
	/// value with it to detect a change.
	/// </summary>
	private bool toggleBoolM = false;
	/// <summary>
	/// OnGUI declares locals with the same names as the fields toggleBool0 and toggleBool1, so the
	/// code there reads and writes those locals and never these fields.
	/// </summary>
	private bool toggleBool0 = false;
	/// <summary>
	/// Remembered state of the level-up toggle between OnGUI passes. The level, round and bonus
	/// controls clear it so that a changed setting needs the level-up toggle to be chosen again.
	/// </summary>
	private bool toggleBool = false;
	private bool toggleBool1 = false;
	private bool toggleBool2 = false;
	private bool toggleBool3 = false;
	private bool toggleBool4 = false;
	private bool toggleBool5 = false;
	private bool toggleBool6 = false;

	/// <summary>
	/// Set once a room has been requested; from then on OnGUI only shows "Starting..." and returns,
	/// so no second room is created while the scene change is pending.
	/// </summary>
	public bool gogogo = false;
	/// <summary>
	/// GUI scale factor derived from the screen height in Start (1, 1.5 or 1.9) and multiplied into
	/// most widths and heights.
	/// </summary>
	public float SR = 1;

	/// <summary>
	/// Thumbnails for stages E01 to E11, shown as the buttons of the stage window.
	/// </summary>
	public Texture E01_Texture;
	public Texture E02_Texture;
	public Texture E03_Texture;
	public Texture E04_Texture;
	public Texture E05_Texture;
	public Texture E06_Texture;
	public Texture E07_Texture;
	public Texture E08_Texture;
	public Texture E09_Texture;
	public Texture E10_Texture;
	public Texture E11_Texture;
	bool imgStageSelected01 = false;
	bool imgStageSelected02 = false;
	bool imgStageSelected03 = false;
	bool imgStageSelected04 = false;
	bool imgStageSelected05 = false;


	/// <summary>
	/// Replaced in Start by a skin loaded from Resources according to the screen scale; OnGUI
	/// applies it on every pass.
	/// </summary>
	public GUISkin GUISkinWin;

	/// <summary>
	/// Stlevel is the belt text of IntLevel, the level requested for the fight. IntLevelO is the
	/// player's own level from LevelOrg(Opp); a fight is refused while IntLevel is above IntLevelO.
	/// </summary>
	string Stlevel = string.Empty;
	int IntLevel = 1;
    int IntLevelO = 1;

	/// <summary>
	/// StageX is the stage currently selected in the menu. StageY is copied from it when a room is
	/// created, and MoveToGameScene uses StageY to pick the stage scene to load.
	/// </summary>
	string StageX = "E01";
	string StageY = "E01";

	/// <summary>
	/// Text shown in the Info window; it is set just before ShowWinPlace is raised.
	/// </summary>
	string MsgSt = string.Empty;

	/// <summary>
	/// Per-round bonuses (rounds 1 to 4) and fees, all parsed in Start from DeEnCryp-decoded
	/// PlayerPrefs values. Each is expected to be an integer string, because int.Parse is used on
	/// it.
	/// </summary>
	int	wonbonus;
	int	wonbonus2;
	int	wonbonus3;
	int	wonbonus4;
	int	CoinB;
	int	hostfee;
	int	doublefightoffplus;
	int	levelupfee;
	int	fightfee;
	int	round2pfee;
	int	round3pfee;
	int	round4pfee;

	/// <summary>
	/// Opp is the player's own fighter name and User the player's name, both decoded in Start.
	/// OppOpp is the opponent picked in the menu.
	/// </summary>
	string Opp = string.Empty;
	string OppOpp = string.Empty;
	string User = string.Empty;

	/// <summary>
	/// OnGUI resets this to 0 on every pass before the fight checks read it; it is written to key
	/// "122" when a room is created.
	/// </summary>
	int IntBonus=0;
	string rnd_ss = string.Empty;

	string y=string.Empty;
	string ID = string.Empty;

	/// <summary>
	/// Number of rounds for the fight, kept between 1 and 4 by the Round buttons. Start sets it to
	/// 3.
	/// </summary>
	int IntRound;

	/// <summary>
	/// Window visibility flags. ShowWinPlace shows the Info window, ShowWinPlaceStage the stage
	/// picker and ShowWinPlacePlace the place list. The OK, Cancel and StageOK flags record which
	/// button closed a window.
	/// </summary>
	bool		ShowWinPlaceStage = false;
	bool		ShowWinPlaceStageOK = false;
	bool		ShowWinPlace = false;
	bool		ShowWinPlaceConfirm= false;
	bool		ShowWinPlaceOK= false;
	bool		ShowWinPlaceCancel= false;
	bool		ShowWinPlacePlace= false;
	/// <summary>
	/// Each window starts 5000 px above the screen. OnGUI later moves hidden windows below the
	/// screen by adding 5000 to y, so they are still drawn every pass but cannot be seen.
	/// </summary>
	private Rect		windowRect = new Rect(10, -5000, 200, 50);
	private Rect		windowRect1 = new Rect(10, -5000, 200, 50);
	private Rect		windowRect2 = new Rect(10, -5000, 200, 50);

	/// <summary>
	/// Injury thresholds Injured1 to Injured3 are read in Start; InjuredCurrentLevel is the 0 to 3
	/// result of LevelofKOinjured, and StInjuredCurrent is the text that goes with it.
	/// </summary>
	int     InjuredCurrentLevel=0;
	string  StInjuredCurrent=string.Empty;

	int		Injured1=0;
	int		Injured2=0;
	int		Injured3=0;
	/// <summary>
	/// Place chosen in the place window; Start restores it from the encoded key "CPlace".
	/// </summary>
	string StPlace=string.Empty;

	/// <summary>
	/// Filled by StartX with 258 names, one button each in the place window.
	/// </summary>
	private string[] places;

	/// <summary>
	/// Adds a drag delta to the scroll offsets. While the stage window is open only its offset
	/// moves, at double speed (y = 10 gives 20); otherwise the main offset and the place list
	/// offset both move by 1.5 times the delta (y = 10 gives 15).
	/// </summary>
	private void ScrollUpDown(float y)
	{
		if( ShowWinPlaceStage )
		{
			scrollPos1.y +=y/1*2;
		}else{
			scrollPos.y +=y/1*1.5f;
			scrollPosO.y +=y/1*1.5f;
		}
	}

	private int ststA =1;
	/// <summary>
	/// Callback for GUILayout.Window 2. It draws nothing unless ShowWinPlacePlace is set. Choosing
	/// a place stores it in StPlace, saves it encoded under "CPlace" so Start can restore it, and
	/// closes the window.
	/// </summary>
	void DoMyWindowPlace(int windowID)
	{
		if( !ShowWinPlacePlace )return;
		scrollPosO = GUILayout.BeginScrollView(scrollPosO);
		foreach (string s0 in places)
		{
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(s0,GUILayout.Width( SR*200),GUILayout.Height( SR*40)))
			{
				StPlace = s0;
				PlayerPrefs.SetString("CPlace", DeEnCryp.Md5XSum("CPlace", s0));
				ShowWinPlacePlace = false;
			}
			GUILayout.EndHorizontal();
		}
		
		GUILayout.EndScrollView();
		if (GUILayout.Button("Close",GUILayout.Width( SR*100),GUILayout.Height( SR*30)))
		{
			ShowWinPlacePlace = false;
		}
	}

	/// <summary>
	/// Callback for GUILayout.Window 1, drawing eleven rows of a stage thumbnail and a caption.
	/// Picking a row sets StageX, closes the picker and sets ShowWinPlaceStageOK, as Close does. A
	/// thumbnail is one sixth of the screen width wide (200 px on a 1200 px screen) and SR*height/6
	/// high. The caption is 0.75/1.7 ≈ 0.44 of the width (about 529 px at 1200).
	/// </summary>
	void DoMyWindowStage(int windowID)
	{
		if( ShowWinPlaceStage )
		{
			scrollPos1 = GUILayout.BeginScrollView(scrollPos1);
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E01_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E01";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E01 : somewhere in Russia", GUILayout.Width((((1*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E02_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E02";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E02 : somewhere in NewYork", GUILayout.Width((((1*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E03_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E03";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E03 : elec. shock!, somewhere in Italy ", GUILayout.Width((((1*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E04_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E04";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E04 : elec. shock board!, somewhere in Berlin", GUILayout.Width((((1*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E05_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E05";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E05 : somewhere in Moscow", GUILayout.Width((((1.0f*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E06_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E06";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E06 : somewhere in Paris", GUILayout.Width((((1.0f*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E07_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E07";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E07 : somewhere in London ", GUILayout.Width((((1.0f*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E08_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E08";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E08 : electric pole, somewhere in Sydney ", GUILayout.Width((((1.0f*Screen.width)*(3/4f))/1.7f))
			              , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E09_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E09";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E09 : somewhere in China ", GUILayout.Width((((1.0f*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E10_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E10";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E10 : somewhere in Japan ", GUILayout.Width((((1.0f*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(E11_Texture, GUILayout.Width((((0.5f*Screen.width)*(5.0f/6.0f ))/2.5f))
			                     , GUILayout.Height((((SR*1/2f*Screen.height)*(5.0f/6.0f ))/2.5f))))
			{
				StageX = "E11";
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.Label("E11 : somewhere in San Francisco", GUILayout.Width((((1.0f*Screen.width)*(3/4f))/1.7f))
			                , GUILayout.Height((((SR*1/2f*Screen.height)*(3/4f))/2f)));
			GUILayout.EndHorizontal();
			
			GUILayout.EndScrollView();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Close", GUILayout.Width(SR*70)
			                     , GUILayout.Height(SR*40)))
			{
				ShowWinPlaceStage = false;
				ShowWinPlaceStageOK = true;
			}
			GUILayout.EndHorizontal();
		}
	}

	/// <summary>
	/// Callback for GUILayout.Window 0, showing MsgSt with an OK button. A Cancel button is added
	/// only while ShowWinPlaceConfirm is true. Either button lowers ShowWinPlace, which sends the
	/// window back off-screen on the next OnGUI pass.
	/// </summary>
	void DoMyWindow(int windowID)
	{
		GUILayout.BeginHorizontal();
		GUILayout.Label("  "+ MsgSt);
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// Spacer that pushes OK towards the middle: SR*width/4 - 120, for example 1*800/4 - 120 =
		// 80 px.
		GUILayout.Label("  " , GUILayout.Width( SR*Screen.width/2/2 -120));
		if (GUILayout.Button("OK",GUILayout.Width( SR*200),GUILayout.Height( SR*40)))
		{
			ShowWinPlace = false;
			ShowWinPlaceOK = true;
		}
		if( ShowWinPlaceConfirm )if (GUILayout.Button("Cancel",GUILayout.Width( SR*200),GUILayout.Height( SR*40)))
		{
			ShowWinPlace = false;
			ShowWinPlaceCancel = true;
		}
		GUILayout.EndHorizontal();
	}

	int SecCntX = 0;
	public bool HideChan;

	/// <summary>
	/// Refreshes aPUN only when no window is open and no earlier run is still waiting. PUNrunning
	/// stays true for IntervalTime*3 scaled seconds, so overlapping starts during that time end at
	/// once without doing anything.
	/// </summary>
	IEnumerator DataPUN()
	{
		if(!ShowWinPlace && !ShowWinPlaceStage && !ShowWinPlacePlace
		   && !PUNrunning
		   ){
			PUNrunning = true;
			boolShowStatus = !boolShowStatus;
			aPUN = PhotonNetwork.GetRoomList();
			yield return new WaitForSeconds(IntervalTime*3);
			PUNrunning = false;
		}
	}
	
	/// <summary>
	/// PUNrunning is the busy flag that DataPUN sets for the length of its wait.
	/// </summary>
	private bool blbrunblink;
	public bool PUNrunning =false;
	public bool Listrunning;

	
	string rank = string.Empty;
	string round =string.Empty;

    /// <summary>
    /// Waits one frame and ends.
    /// </summary>
    IEnumerator Listoffight()
    {
        yield return null;
    }

    /// <summary>
    /// Fights to win for a level-up (levelofffight) and for a bonus (seqfight), both replaced in
    /// Start by decoded PlayerPrefs values. They are shown in the button texts and stored as the
    /// targets "126", "127" and "159".
    /// </summary>
    int levelofffight = 8;
    int seqfight = 8;

	/// <summary>
	/// Decoded in Start. Above 1000, lovecntst holds the whole thousands: 2500 gives "2"; 1000
	/// itself stays "1000".
	/// </summary>
	int lovecnt=0;
	string lovecntst = string.Empty;
	/// <summary>
	/// Highest level that can be gained offline; Start sets LevelMaxGain when the player's own
	/// level is at or above it.
	/// </summary>
	int maxlevel = 3;

    /// <summary>
    /// When true, any fight button pressed with the level-up option on shows the max-level message
    /// instead of creating a room.
    /// </summary>
    bool LevelMaxGain = false;

	/// <summary>
	/// Start replaces the default of 50 with 600.
	/// </summary>
	public int RecLimit = 50;
	/// <summary>
	/// The six fields NameidZ to gameVersionZ are filled by Awake, in this order, from the
	/// '~'-separated value of key "199".
	/// </summary>
	public string NameidZ = string.Empty;
	public string NameidZPure = string.Empty;
	public string ServerAddressZ = string.Empty;
	public string ServerPortZ = string.Empty;
	public string AppIDZ = string.Empty;
	public string gameVersionZ = string.Empty;


	/// <summary>
	/// FeeLevelUpTemp, FeeHost and BonusWon are recomputed from scratch on every OnGUI pass; the
	/// double and fourfold buttons scale FeeHost and BonusWon only inside their own click handlers.
	/// </summary>
	int IntBonusX=0;
	int IntLevelX = 1;
	int FeeLevelUpTemp = 0;
	int FeeHost = 0;
	int BonusWon = 0;

	/// <summary>
	/// Extra fee for fighting for the bonus, added to FeeHost while the bonus toggle is on.
	/// </summary>
	int Seqfee = 0;

	/// <summary>
	/// Returns the decoded stored level of one of the eight fighter names, each kept under its own
	/// PlayerPrefs key. Any other name returns an empty string. Every caller passes the result to
	/// int.Parse, so the stored value has to decode to an integer.
	/// </summary>
	string  LevelOrg(string opp)
	{
		string kx=string.Empty;
		switch(opp)
		{
		case  ("Ms. J."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("29").ToString());
			break;
		case  ("Mr. M."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("28").ToString());
			break;
		case  ("Mr. T."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("26").ToString());
			break;
		case  ("Mr. B."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("14").ToString());
			break;
		case  ("Mr. R."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("75").ToString());
			break;
		case  ("Ms. A."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("12").ToString());
			break;
		case  ("Mr. D."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("76").ToString());
			break;
		case  ("Ms. I."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("97").ToString());
			break;
		default:
			break;
		}
		return kx;
	}

	/// <summary>
	/// Formats a style count for the status line: 0 or 1 give an empty string, 3 gives "(3)".
	/// </summary>
	string ShowStyleCnt(int x)
	{
		if( x <=1)return string.Empty;
		return "("+x.ToString()+")";
	}
	/// <summary>
	/// Decodes the style data of the player's fighter and counts its '~' separators: "a~b~c" gives
	/// 2. A value with no separator, an empty one included, gives 0.
	/// </summary>
	int StyleCnt()
	{
		string x2 = DeEnCryp.DeMd5XXSum(DeEnCryp.DataOfFighterStyle(Opp));
		string[] splitArray = x2.Split(new char[] { '~' });
		return splitArray.Length-1;
	}
	private int StyleCntX = 0;
	int mexp=0;
	int mx=0;
	/// <summary>
	/// Builds the injury suffix of the status line from InjuredCurrentLevel; level 0 gives an empty
	/// suffix.
	/// </summary>
	void ShowInjured()
	{
		if(InjuredCurrentLevel!=0)
		{
			StInjuredCurrent = " injured#"+ InjuredCurrentLevel.ToString() +"!";
		}else{
			StInjuredCurrent = string.Empty;
		}
	}
	/// <summary>
	/// Maps a count to an injury level using the ascending thresholds Injured1 to Injured3. With 3,
	/// 6 and 9, an input of 5 gives 2 and an input of 12 gives 0. An input of 0 always gives 0.
	/// Because the tests run in order, thresholds that are not ascending let the first one that
	/// matches win.
	/// </summary>
	int LevelofKOinjured(int x)
	{
		if(x==0)
		{
			return 0;
		}
		if(x <= Injured1)
		{
			return 1;
		}else if(x <= Injured2)
		{
			return 2;
		}else if(x <= Injured3)
		{
			return 3;
		}
		return 0;
	}
	/// <summary>
	/// Returns the decoded injury count stored for a fighter name, or "0" for any other name, which
	/// makes Start's injury level 0.
	/// </summary>
	string  InjuredbyOpp(string fighterOpp)
	{
		string kx="0";
		switch(fighterOpp)
		{
		case  ("Ms. I."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("01").ToString());
			break;
		case  ("Mr. D."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("02").ToString());
			break;
		case  ("Ms. A."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("03").ToString());
			break;
		case  ("Mr. R."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("04").ToString());
			break;
		case  ("Mr. T."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("05").ToString());
			break;
		case  ("Mr. B."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("06").ToString());
			break;
		case  ("Ms. J."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("07").ToString());
			break;
		case  ("Mr. M."):
			kx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("08").ToString());
			break;
		default:
			break;
		}
		return kx;
	}
	/// <summary>
	/// Counter advanced by InvokeRepeating from Start every 3 scaled seconds, which is about once
	/// per real second at the time scale of 3.
	/// </summary>
	void SecCnt()
	{
		SecCntX +=1;
	}

	// Use this for initialization
	void Start () {
		// Key "103" is parsed as plain text, without DeEnCryp, to pick graphics settings: 3 turns
		// off antialiasing and shadows, 2 keeps shadows up to 200, 1 uses 2x antialiasing and
		// shadows up to 300. Any other value leaves QualitySettings unchanged.
		int svl = int.Parse(PlayerPrefs.GetString ("103").ToString());
		if(svl==3)
		{
			QualitySettings.antiAliasing = 0;
			QualitySettings.shadowDistance =(0.0f);
		}
		if(svl==2)
		{
			QualitySettings.antiAliasing = 0;
			QualitySettings.shadowDistance =(200.0f);
		}
		if(svl==1)
		{
			QualitySettings.antiAliasing = 2;
			QualitySettings.shadowDistance =(300.0f);
		}
		
		// All of these values go through DeEnCryp.DeMd5XXSum and int.Parse; Start stops with an
		// exception if any of them does not decode to a number.
		mx = int.Parse( DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("200")));
		mexp = int.Parse( DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("201")));
		levelofffight = Int32.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("124")).ToString());
		seqfight = Int32.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("125")).ToString());
		Seqfee = Int32.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("50")).ToString());
		rank= DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("172"));
		maxlevel = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("609")));
		lovecnt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("171")));
		if(lovecnt > 1000)
		{
			lovecntst = Mathf.FloorToInt( lovecnt/1000 ).ToString();
		}else{
			lovecntst = lovecnt.ToString();
		}

		// Golevelup is cleared here, so OnGUI starts in plain training mode unless the flag is set
		// again later.
		RecLimit = 600;
		
		Golevelup = false;

		// Screen.height/300 is integer division, so the result is already truncated: 720 gives 2,
		// 1080 gives 3, 1440 gives 4, which is clamped to 3, and 200 gives 0, which becomes 1.
		SR = Mathf.RoundToInt(Screen.height/300);
		if(SR==0)SR=1;
		else if(SR>=4)SR =3;

		// The skin is chosen while SR is still the whole number 1, 2 or 3; only afterwards is SR
		// shrunk to 1, 1.5 or 1.9 for sizing.
		if(SR==1)GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");
		if(SR==2)GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");
		if(SR==3)GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");
		
		if(SR==1)SR=SR;
		else if(SR==2)SR = SR-0.5f;
		else SR = SR-1.1f;

		// Runs scaled time three times faster. This shortens both the InvokeRepeating period and
		// the DataPUN wait in real time.
		Time.timeScale =(3f);
		InvokeRepeating("SecCnt",0 ,3.0F);
		IntervalTime = 1f;

		// StartX must fill places before the place window can first draw it.
		runonetime = true;
		StartX();

		// Restores a saved place only when "CPlace" has been written before.
		if (PlayerPrefs.GetString ("CPlace")!=string.Empty) {
			StPlace = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("CPlace"));
		}

		StartTime = Time.time;
		
		// Opp has to be decoded before StyleCnt, which reads the style data for Opp.
		CoinB = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("23")));
		ID = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("21"));
		User = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("User"));
		Opp = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("Opp"));
		StyleCntX = StyleCnt ();
		
		OppOpp="Mr. M.";
		// The int overload of Random.Range excludes its maximum, so t100 is "1" to "8", and each
		// result has its own case.
		string t100 = UnityEngine.Random.Range(1, 9).ToString().Trim();
		switch (t100) {
		case "1":
			OppOpp="Mr. M.";
			break;
		case "2":
			OppOpp="Ms. J.";
			break;
		case "3":
			OppOpp="Mr. B.";
		    break;
		case "4":
			OppOpp="Mr. T.";
		    break;
		case "5":
			OppOpp="Mr. R.";
		    break;
		case "6":
			OppOpp="Ms. A.";
		    break;
		case "7":
			OppOpp="Mr. D.";
		    break;
		case "8":
			OppOpp="Ms. I.";
		    break;
		default:
			OppOpp="Mr. M.";
			break;
		}

		// The thresholds must be loaded before LevelofKOinjured uses them on the decoded injury
		// count of the player's fighter.
		Injured1 = Int32.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("117")));
		Injured2 = Int32.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("118")));
		Injured3 = Int32.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("119")));
		InjuredCurrentLevel = LevelofKOinjured (Int32.Parse (InjuredbyOpp (Opp)));
		
		ShowInjured ();
		
		// The status line is written through this object's guiText, so the scene must contain a
		// "guiProperties" object.
		prop = GameObject.Find("guiProperties");
		// The amount pending under "22" is taken off the coins and the key is reset to 0 before
		// the total is saved under "23", so the deduction happens once. Coins 500 and "22" = 40
		// leave 460 saved and "22" = 0.
		CoinB -= Int32.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("22").ToString ()));
		PlayerPrefs.SetString ("22", DeEnCryp.Md5XSum ("22", ((0)).ToString ()));
		
		PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23", CoinB.ToString()));
		
		// The fee keys are kept for the fight when a room is joined (the reload that loads it).
		if (PhotonNetwork.room == null) {
			// Keys "122" and "19" are also written by the fight buttons; here they are zeroed only
			// when no room exists.
			PlayerPrefs.SetString ("122", DeEnCryp.Md5XSum ("122", "0"));
			PlayerPrefs.SetString ("19", DeEnCryp.Md5XSum ("19", "0"));
		}
		
		// no use:
		if (Int32.Parse(DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("159")))>0){
		}
		
		// Keys "89" and "88" are zeroed each time the menu starts.
		PlayerPrefs.SetString ("89", DeEnCryp.Md5XSum ("89", "0"));
		PlayerPrefs.SetString ("88", DeEnCryp.Md5XSum ("88", "0"));
		IntRound = 3;
		// Random.Range(1, 9) gives 1 to 8, so the starting stage is one of E01 to E08; E09 to E11
		// can only be reached with the stage controls.
		StageX = "E0"+UnityEngine.Random.Range(1, 9).ToString();

		// The player's own level is looked up from Opp; IntLevel starts equal to it and can be
		// lowered in the menu.
		y = LevelOrg(Opp);
		IntLevel = int.Parse (y.ToString ());
		IntLevelO = IntLevel;

		if(IntLevelO>=maxlevel)
		{
			LevelMaxGain = true;
		}

		// The status line shows fighter, name, injury suffix, own belt, style count and coin
		// balance after the deduction above.
		Stlevel = LevelSt (IntLevel);
		prop.guiText.text = Opp + " " + User + StInjuredCurrent
			+ " (" + LevelSt (IntLevelO) + ")"
				+ ShowStyleCnt(StyleCntX)
					+"\nCoins (c.): "+ CoinB.ToString () + "";
		
		levelupfee = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("48").ToString ()) );
		hostfee = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("206").ToString ()) );
		doublefightoffplus = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("205").ToString ()) );
		fightfee = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("49").ToString ()) );
		round2pfee = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("55").ToString ()) );
		round3pfee = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("52").ToString ()) );
		round4pfee = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("51").ToString ()) );
		wonbonus = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("42").ToString ()) );
		wonbonus2 = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("45").ToString ()) );
		wonbonus3 = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("46").ToString ()) );
		wonbonus4 = int.Parse ( DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("47").ToString ()) );

	}


	/// <summary>
	/// Public flag that switches OnGUI into level-up mode: the level-up option is forced on and the
	/// requested level is pinned to the player's own level.
	/// </summary>
	public bool  Golevelup = false;
	GameObject prop;

	/// <summary>
	/// Starts the next fight straight away while key "159" is positive. It stores a random opponent
	/// under "OppOpp", takes the stage from "S", zeroes the fee keys "19" and "122", and creates a
	/// room with default properties. Setting gogogo makes later OnGUI passes stop before reaching
	/// this call again.
	/// </summary>
	void GoToNextLevelOff()
	{
		string t100 = UnityEngine.Random.Range(1, 9).ToString().Trim();
		switch (t100) {
		case "1":
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", "Mr. M."));
			break;
		case "2":
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", "Ms. J."));
			break;
		case "3":
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", "Mr. B."));
			break;
		case "4":
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", "Mr. T."));
			break;
		case "5":
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", "Mr. R."));
			break;
		case "6":
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", "Ms. A."));
			break;
		case "7":
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", "Mr. D."));
			break;
		case "8":
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", "Ms. I."));
			break;
		default:
			PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum (string.Empty, "Mr. M."));
			break;
		}

		StageX = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("S"));
		
		PlayerPrefs.SetString ("19", DeEnCryp.Md5XSum ("19", "0"));
		PlayerPrefs.SetString ("122", DeEnCryp.Md5XSum ("122", "0"));
		
		// Names of the custom room properties that are listed in the lobby; every key added to
		// htab below has a name in this list.
		string[] expectedProp = new string[] { "code", "player", "fighter", "level", "from", "stage", "round", "bonus", "type", "OS", "lock", "status", "fight"}; //代码，昵称，对手，级别，地点，场景，回合数，奖金 类型 OS
		Hashtable htab = new Hashtable();
		string code;
		// A player who is not a guest gets a room name made of ID plus one random digit from 0 to
		// 8; a guest passes an empty name.
		if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("Guest")) != "1") {
			code = ID + string.Empty + UnityEngine.Random.Range(0, 9).ToString();
		} else {
			code = string.Empty;
		}
		htab.Add("code", code);
		htab.Add("player", string.Empty );
		htab.Add("fighter", string.Empty);
		htab.Add("level", "1");
		htab.Add("from", PlayerPrefs.GetString ("Place"));
		htab.Add("stage", StageX);
		StageY = StageX;
		htab.Add("round", "1");		
		htab.Add("bonus", "0");		
		htab.Add("type", "1");
		htab.Add("OS", "And");//And
		htab.Add("lock", "0");
		htab.Add("status", string.Empty);
		htab.Add("fight", "0");
		
		// Creates a visible, open room for at most two players.
		PhotonNetwork.CreateRoom(code, true, true, 2, htab, expectedProp);
		
		gogogo = true;
	}
	
	public bool runonetime = true;
	
	

	/// <summary>
	/// Key "199" must decode to at least six '~'-separated fields; indexes 0 to 5 are read without
	/// a length check.
	/// </summary>
	void Awake()
	{
		string strDecorded = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("199"));
		char[] delimiterChars = { '~' };
		string[] arrayData = strDecorded.Split(delimiterChars);
		
		NameidZ = arrayData[0];
		NameidZPure = arrayData[1];
		ServerAddressZ = arrayData[2];
		ServerPortZ = arrayData[3];
		AppIDZ = arrayData[4];
		gameVersionZ = arrayData[5];

		// Photon is put into offline mode here, before any OnGUI pass checks the connection state.
		PhotonNetwork.offlineMode = true;

		if (PhotonNetwork.connected==false )
		{
			PhotonNetwork.offlineMode = true;
		}
		PhotonNetwork.playerName = User;
		if(string.IsNullOrEmpty( PhotonNetwork.playerName ))
		{
			PhotonNetwork.playerName = User;
		}

	}


    /// <summary>
    /// Turns a belt name back into a level: White 1, Green 2, Black 3, "B+1" 4, and "B+n" n+3, so
    /// "B+2" gives 5. Any other text must have digits after its first two characters for int.Parse.
    /// </summary>
    int LevelInt(string ss)
    {
        int ssd = 1;
        switch (ss)
        {
            case ("White"):
                ssd = 1;
                break;
            case ("Green"):
                ssd = 2;
                break;
            case ("Black"):
                ssd = 3;
                break;
            case ("B+1"):
                ssd = 4;
                break;
            default:
                ssd = int.Parse(ss.Substring(2, ss.Length - 2)) + 3;
                break;
        }
        return ssd;

    }

    /// <summary>
    /// Turns a level into a belt name, the reverse of LevelInt: 1 to 4 have fixed names and 5 or
    /// more give "B+" and the level minus 3, for example 7 gives "B+4".
    /// </summary>
    string LevelSt(int s)
    {
		string ssd = "White";
        switch (s)
        {
            case 1:
                ssd = "White";
                break;
            case 2:
                ssd = "Green";
                break;
            case 3:
                ssd = "Black";
                break;
            case 4:
                ssd = "B+1";
                break;
            default:
                ssd = "B+" + (s - 3).ToString();
                break;
        }
        return ssd;
        
    }

	/// <summary>
	/// Runs for every GUI event. It first waits for Photon, then stops at "Starting..." once a room
	/// has been requested, then jumps straight into the next fight while "159" is positive. Only
	/// after that does it place the three windows and draw the settings area with the fight
	/// buttons.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = GUISkinWin;
        // This branch draws only status text and always returns, so none of the menu is shown
        // until Photon reports a connection.
        if (!PhotonNetwork.connected)
        {
            if (PhotonNetwork.connectionState == ConnectionState.Connecting)
            {
                GUILayout.Label("Connecting...");
                
            }
            else if (PhotonNetwork.connectionState == ConnectionState.InitializingApplication)
            {
                GUILayout.Label("Initializing...");
            }
            else
            {
                // There was a error, but it was not terminal
                GUILayout.Label("Connection failed!");
                
                // Try Again clears the failure flag and sets offline mode again.
                if (GUILayout.Button("Try Again", GUILayout.Width(150 * SR), GUILayout.Height(40 * SR)))
                {
                	connectFailed = false;
                    PhotonNetwork.offlineMode = true;
                }

                return;
            }
            
            if (connectFailed)
            {
                GUILayout.Label("Connection failed!");
                                
                if (GUILayout.Button("Try Again", GUILayout.Height(40*SR), GUILayout.Width(150*SR)))
                {
                	connectFailed = false;
                    PhotonNetwork.offlineMode = true;
                }
            }

            return; // Wait for a response

        }else{
			// The player name is set again on every connected pass, so it follows User once Start
			// has decoded it.
			PhotonNetwork.playerName = User; //used to show the character name on other players
		}

        if (gogogo)
        {
            GUILayout.Label("Starting...");

            return;
        }

		// Key "159" holds the fights still to win from an earlier level-up or bonus choice. This
		// check comes after the gogogo check, so the room is requested only once.
		if( int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("159")))>0 ){
			GoToNextLevelOff();
			return;
		}
		
		// A hidden Info window keeps its size but sits 5000 px below its normal place, so the
		// Window call below still runs but shows nothing on screen.
		if( !ShowWinPlace ){
			windowRect.x = Screen.width/4f;
			windowRect.y = Screen.height/4f + 5000;
			windowRect.width = Screen.width;
			windowRect.height = Screen.height/4f;
		}
		// The position set below for a visible Info window is applied after this call, so a window
		// opened during this pass moves into view on the next OnGUI pass.
		windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Info.");

		
		if( !ShowWinPlaceStage ){
			windowRect1.x = Screen.width/8f;
			windowRect1.y = Screen.height/8f + 5000;
			windowRect1.width = 0.75f*Screen.width;
			windowRect1.height = 0.75f*Screen.height;
		}

		// The place window is parked 10000 px down when closed and moved to the right half of the
		// screen when open.
		if( !ShowWinPlacePlace ){
			windowRect2.x = Screen.width/2;
			windowRect2.y = 30 +10000;
			windowRect2.width = 280;
			windowRect2.height = Screen.height-40;
		}
		if( ShowWinPlacePlace ){
			windowRect2.x = Screen.width/2;
			windowRect2.y = 30*SR;
			windowRect2.width = 280*SR;
			windowRect2.height = Screen.height-40;
		}

		windowRect2 = GUILayout.Window(2, windowRect2, DoMyWindowPlace, "Place: (to scroll->swipe up/down)");

		// The open stage picker covers five sevenths of the width and six sevenths of the height.
		if( ShowWinPlaceStage )
		{
			windowRect1.x = Screen.width/4f;
			windowRect1.y = Screen.height/14f;
			windowRect1.width = 5f*Screen.width/7f;
			windowRect1.height = 6f*Screen.height/7f;
		}
		windowRect1 = GUILayout.Window(1, windowRect1, DoMyWindowStage, "Stage: (to scroll->swipe up/down)");
		
		if( ShowWinPlace ){
			windowRect.x = Screen.width/4f/1f;
			windowRect.y = Screen.height/4f/1f;
			windowRect.width = Screen.width/2f;
			windowRect.height = Screen.height/4f;
		}
		
		// The settings area covers the whole screen; the scroll view inside it holds all of the
		// controls.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		
		countOfPlayersX = PhotonNetwork.countOfPlayers;
		
		GUILayout.Space(5 * SR);
		
		GUILayout.BeginHorizontal();
		
		// These locals reset both options on every pass. They are set again below from the drawn
		// toggles, so the bonus option is off for round 1 and the level-up option depends on the
		// round count or Golevelup.
		bool toggleBool0 = false;
		bool toggleBool1 = false;
		if (Golevelup) {
			toggleBool1 = true;
			IntLevel = IntLevelO;
			Stlevel = LevelSt (IntLevel);
			GUILayout.Label ( " (*) LEVEL UP : ''" + LevelSt (IntLevelO) + "''->''" + LevelSt (IntLevelO+1)+ "'' (-" + levelupfee + " c.)"
				, GUILayout.Width (430 * SR));
		} else {
			GUILayout.Label ( " SOLO TRAINING (OFFLINE)"
				, GUILayout.Width (430 * SR));
		}

		GUILayout.EndHorizontal ();

		GUILayout.Space(50);

		GUILayout.BeginHorizontal();
		string toggleR = string.Empty;
		GUILayout.EndHorizontal();

		scrollPosE = GUILayout.BeginScrollView(scrollPosE);

		if( !HideChan )
		{
			// Practice fight handling 
			GUILayout.BeginHorizontal();
			GUILayout.Label (string.Empty
					 , GUILayout.Width (10 * SR));
			// In level-up mode the level button only snaps the requested level back to the
			// player's own level.
			if (Golevelup) {// level up
				if (GUILayout.Button ("Level: " + Stlevel, GUILayout.Height (40 * SR), GUILayout.Width (216 * SR))) {
					IntLevel = IntLevelO;
					Stlevel = LevelSt (IntLevel);
				}
			} else {
				// Lowering the level stops at 1 and clears both remembered toggles.
				if (GUILayout.Button ("Level -", GUILayout.Height (40 * SR), GUILayout.Width (70 * SR))) {// level down 
					if (IntLevel > 1) {
						IntLevel -= 1;
						Stlevel = LevelSt (IntLevel);
						
						toggleBool = false;// level up
						toggleBoolM = false;
					}

				}
				if (GUILayout.Button (Stlevel, GUILayout.Height (40 * SR), GUILayout.Width (70 * SR))) {
					IntLevel = IntLevelO;
					Stlevel = LevelSt (IntLevel);
				}
				// The level is not capped here; a request above the player's own level is refused
				// when a fight button is pressed.
				if (GUILayout.Button ("Level +", GUILayout.Height (40 * SR), GUILayout.Width (70 * SR))) {
					IntLevel += 1;
					Stlevel = LevelSt (IntLevel);
					
					toggleBool = false;// level up
					toggleBoolM = false;
				}
			}
			GUILayout.Label (string.Empty
					 , GUILayout.Width (20 * SR));
			// The button is evaluated before the range test, so it is always drawn; presses that
			// would go below round 1 or above round 4 change nothing.
			if (GUILayout.Button ("Round -"
						  , GUILayout.Height (40 * SR), GUILayout.Width (70 * SR)) && IntRound > 1) { 
				IntRound -= 1;
				toggleBool = false;// level up
				toggleBoolM = false;
			}
			if (IntRound == 4) {
				GUILayout.Label ( " ''4'' : 4 Min./Rnd." + rnd_ss
						 , GUILayout.Width (150 * SR));
			} else {
				GUILayout.Label ( " ''" + IntRound.ToString () + "'' : " + IntRound.ToString () + " Min./Rnd." + rnd_ss
						 , GUILayout.Width (150 * SR));
			}
			if (GUILayout.Button("Round +"
						 , GUILayout.Height(40*SR), GUILayout.Width(70*SR)) &&  IntRound < 4) {
				IntRound += 1;
				toggleBool = false;// level up
				toggleBoolM = false;
			}
			
			// The bonus and level-up toggles exist only for two or more rounds.
			if (IntRound>=2) {
				toggleBool0 = GUILayout.Toggle (toggleBoolM, toggleSTM
								 , GUILayout.Width (250 * SR));// wait fight

				// A change is detected by comparing the drawn value with toggleBoolM. Turning the
				// option on rewrites the caption with the Seqfee fee and clears the level-up
				// toggle. Turning it off restores the "tap me" caption.
				if ((toggleBool0) != toggleBoolM) {
					if (!toggleBool0) {
						toggleSTM = " TAP ME to fight for bonus";
					} else {
						string haveb = string.Empty;
                        switch (IntRound)
                        {
                            case 1:
                                haveb = string.Empty + wonbonus + " c. from CALRILIO";
                                break;
                            case 2:
                                haveb = string.Empty + wonbonus2 + " c. from CALRILIO";
                                break;
                            case 3:
                                haveb = string.Empty + wonbonus3 + " c. from CALRILIO";
                                break;
                            case 4:
                                haveb = string.Empty + wonbonus4 + " c. from CALRILIO";
                                break;
                            default:
                                break;
                        }
                        toggleSTM = " FIGHT for BONUS (see below) " + "\n(fee: -" + Seqfee.ToString() + " c.)";

                        toggleBool = false;
					}
					toggleBoolM = toggleBool0;
				} else if (!toggleBoolM) {
					toggleSTM = " TAP ME to fight for bonus";
				}

				// The bonus and level-up options exclude each other within the same pass.
				if (toggleBool0) {
					toggleBool1 = false;
				}
			}

			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label (string.Empty
					 , GUILayout.Width (SR * 10));
			// Stage - steps down one stage, wrapping from E01 to E11; a stage name outside E01 to
			// E11 stays as it is.
			if (GUILayout.Button ("Stage -", GUILayout.Height (SR * 40), GUILayout.Width (SR * 70))) {
				switch (StageX) {
				case "E01":
					StageX = "E11";
					break;
				case "E02":
					StageX = "E01";
					break;
				case "E03":
					StageX = "E02";
					break;
				case "E04":
					StageX = "E03";
					break;
				case "E05":
					StageX = "E04";
					break;
				case "E06":
					StageX = "E05";
					break;
				case "E07":
					StageX = "E06";
					break;
				case "E08":
					StageX = "E07";
					break;
				case "E09":
					StageX = "E08";
					break;
				case "E10":
					StageX = "E09";
					break;
				case "E11":
					StageX = "E10";
					break;
			default:	break;
				}
			}
			// The current stage name is a button that opens the stage picker.
			if (GUILayout.Button (StageX, GUILayout.Height (SR * 40), GUILayout.Width (SR * 70))) {
				ShowWinPlaceStage = true;
			}
			// Stage + steps up one stage, wrapping from E11 back to E01.
			if (GUILayout.Button ("Stage +", GUILayout.Height (SR * 40), GUILayout.Width (SR * 70))) {
				switch (StageX) {
				case "E01":
					StageX = "E02";
					break;
				case "E02":
					StageX = "E03";
					break;
				case "E03":
					StageX = "E04";
					break;
				case "E04":
					StageX = "E05";
					break;
				case "E05":
					StageX = "E06";
					break;
				case "E06":
					StageX = "E07";
					break;
				case "E07":
					StageX = "E08";
					break;
				case "E08":
					StageX = "E09";
					break;
				case "E09":
					StageX = "E10";
					break;
				case "E10":
					StageX = "E11";
					break;
				case "E11":
					StageX = "E01";
					break;
				default:	break;
				}
			}
			GUILayout.Label (string.Empty
					 , GUILayout.Width (SR * 20));

			// Opp. - walks the eight opponents in the reverse order of Opp. +, and then looks up
			// the new opponent's stored level.
			if (GUILayout.Button ("Opp. -", GUILayout.Height (SR * 40), GUILayout.Width (SR * 70))) {
				if (OppOpp == "Mr. M.") {
					OppOpp = "Ms. I.";
				} else if (OppOpp == "Ms. I."){
					OppOpp = "Mr. D.";
				} else if (OppOpp == "Mr. D."){
					OppOpp = "Ms. A.";
				} else if (OppOpp == "Ms. A."){
					OppOpp = "Mr. R.";
				} else if (OppOpp == "Mr. R."){
					OppOpp = "Mr. T.";
				} else if (OppOpp == "Mr. T."){
					OppOpp = "Mr. B.";
				} else if (OppOpp == "Mr. B."){
					OppOpp = "Ms. J.";
				} else if (OppOpp == "Ms. J."){
					OppOpp = "Mr. M.";
				}

				IntLevelOppOpp = int.Parse (LevelOrg(OppOpp).ToString ());
				LevelStOppOpp = LevelSt (IntLevelOppOpp);
				
			}
			GUILayout.Label ("Opponent: " + OppOpp + string.Empty
					 , GUILayout.Width (SR * 150));
			if (GUILayout.Button ("Opp. +", GUILayout.Height (SR * 40), GUILayout.Width (SR * 70))) {
				if (OppOpp == "Mr. M.") {
					OppOpp = "Ms. J.";
				} else if (OppOpp == "Ms. J."){
					OppOpp = "Mr. B.";
				} else if (OppOpp == "Mr. B."){
					OppOpp = "Mr. T.";
				} else if (OppOpp == "Mr. T."){
					OppOpp = "Mr. R.";
				} else if (OppOpp == "Mr. R."){
					OppOpp = "Ms. A.";
				} else if (OppOpp == "Ms. A."){
					OppOpp = "Mr. D.";
				} else if (OppOpp == "Mr. D."){
					OppOpp = "Ms. I.";
				} else if (OppOpp == "Ms. I."){
					OppOpp = "Mr. M.";
				}

				IntLevelOppOpp = int.Parse (LevelOrg(OppOpp).ToString ());
				LevelStOppOpp = LevelSt (IntLevelOppOpp);
				
			}

			// Turning on level-up resets the requested level to the player's own level, clears the
			// remembered bonus toggle and shows the level-up fee and the number of wins needed.
			if (IntRound >= 2) {
				toggleBool1 = GUILayout.Toggle (toggleBool, toggleST
									 , GUILayout.Width (250 * SR));
				if ((toggleBool1) != toggleBool) {
					if (!toggleBool1) {
						toggleST = " TAP ME to level-up";
					} else {
						IntLevel = IntLevelO;
						Stlevel = LevelSt (IntLevel);
						
						toggleBoolM = false;
						toggleST = " LEVEL UP : ''" + LevelSt (IntLevelO) + "''->''" + LevelSt (IntLevelO+1)
							+ "'' (fee: -" + levelupfee + " c.) \nyou must win " + levelofffight
								+ " fights!";
					}
					toggleBool = toggleBool1;
				} else if (!toggleBool) {
					toggleST = " TAP ME to level-up";
				}
				if (toggleBool1) {
					toggleBool0 = false;
				}
			}
			GUILayout.EndHorizontal ();
			
			GUILayout.BeginHorizontal();
			
			// The fee is rebuilt on each pass: the host fee, plus the level-up fee when that
			// option is on, plus the round fee for 2 to 4 rounds, plus Seqfee with the bonus
			// option. With a host fee of 10, a round-3 fee of 5 and a level-up fee of 20, a
			// 3-round level-up fight costs 35.
			toggleR = string.Empty;
			FeeLevelUpTemp = 0;
			FeeHost =0;
			BonusWon=0;

			if(toggleBool1){
				FeeLevelUpTemp = levelupfee ;
			}

			toggleR = "FIGHT ";
			IntBonus = 0;
			switch (IntRound)
			{
				case 1:
					FeeHost = hostfee + FeeLevelUpTemp;
					BonusWon = wonbonus;
				break;
				case 2:
					FeeHost = hostfee + FeeLevelUpTemp + round2pfee;
					BonusWon = wonbonus2;
				break;
				case 3:
					FeeHost = hostfee + FeeLevelUpTemp + round3pfee;
					BonusWon = wonbonus3;
				break;
				case 4:
					FeeHost = hostfee + FeeLevelUpTemp + round4pfee;
					BonusWon = wonbonus4;
				break;
				default:
				break;
			}
			// With the bonus option, BonusWon keeps the bonus of the chosen round; otherwise it is
			// zeroed. The level-up option also zeroes it, so a level-up fight never carries a
			// bonus.
			if(toggleBool0){
				FeeHost += Seqfee;
			}
			toggleR += "-"+FeeHost.ToString()+" c.";
			if(toggleBool0){
				toggleR += " (Win "+seqfight.ToString()+" fights: +"+BonusWon+" c. from CALRILIO)";
			}else{
				BonusWon = 0;
			}
			if(toggleBool1){
				BonusWon = 0;
				toggleR += " (Win "+levelofffight.ToString()+" fights: level-up to "+ LevelSt(IntLevelO+1)+")";
			}

			// The button text gives both fighters the requested level.
			toggleR += "\n" + Opp + "(" + LevelSt(IntLevel) + ") .VS. " + OppOpp + " (" + LevelSt(IntLevel) + ")";

			GUILayout.EndHorizontal ();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			// The checks run in this order, and the first one that fails sets MsgSt and opens the
			// Info window: max level with level-up, bonus at White, coins below the fee, and
			// requested level above own level. Only when all of them pass are the settings stored
			// and a room created.
			if (GUILayout.Button(toggleR, GUILayout.Height(SR*60), GUILayout.Width(SR*340))) {
				if( LevelMaxGain && toggleBool1 )
				{
					MsgSt = "Your level ''"+ LevelSt(IntLevel)+ "'' reached max level in this offline-mode (please goto online-mode to level-up)";
					ShowWinPlace = true;
				}else if (IntBonus > 0 && IntLevel == 1) {
					MsgSt = "Level (White Belt) can not fight for bonus (bonus's just available for ''Green Belt'' or above), please check the setting of Level and Bonus!";
					ShowWinPlace = true;
				} else if (CoinB < FeeHost + IntBonus) {
					if (IntBonus > 0) {
						MsgSt = "You have not enough coins (c.) to fight (c. balance: " + CoinB + " < fee: " + FeeHost
						+ " + bonus to gain: " + IntBonus + ")";
					} else {
						MsgSt = "You have not enough coins (c.) to fight (c. balance: " + CoinB + " < fee: " + FeeHost + ")";
					}
					ShowWinPlace = true;
					ShowWinPlaceConfirm = false;
				} else if (IntLevel > IntLevelO) {
					MsgSt = "You can not fight, because your level (" + LevelSt (IntLevelO) 
						+ ") is lower than your level requested (" + LevelSt(IntLevel) + "), please check the level.";
					ShowWinPlace = true;
					ShowWinPlaceConfirm = false;
				} else {
					// Every setting is written to PlayerPrefs before CreateRoom; the room
					// callbacks then reload this scene.
					PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", OppOpp));
					PlayerPrefs.SetString ("OppOppL", DeEnCryp.Md5XSum ("OppOppL", IntLevel.ToString ()));
					
					PlayerPrefs.SetString ("OppL", DeEnCryp.Md5XSum ("OppL", IntLevel.ToString ())); // opp's level security
					
					PlayerPrefs.SetString ("R", DeEnCryp.Md5XSum ("R", IntRound.ToString ()));//round
					PlayerPrefs.SetString("S", DeEnCryp.Md5XSum("S", StageX));//stage
					// The fee is stored under "19", and Start skips zeroing it while a room
					// exists.
					PlayerPrefs.SetString("19", DeEnCryp.Md5XSum("19", FeeHost.ToString()));//coins
					PlayerPrefs.SetString ("17", DeEnCryp.Md5XSum ("17", BonusWon.ToString ()));//sqbbonus
					IntBonus = 0;
					PlayerPrefs.SetString ("122", DeEnCryp.Md5XSum ("122", IntBonus.ToString ()));		

					string[] expectedProp = new string[]{ "code", "player", "fighter", "level", "from", "stage", "round", "bonus", "type", "OS", "lock", "status", "fight"}; //代码，昵称，对手，级别，地点，场景，回合数，奖金 类型 OS
					Hashtable htab = new Hashtable ();

					string code;
					if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("Guest")) != "1") {
						code = ID + string.Empty + UnityEngine.Random.Range(0, 9).ToString();
					} else {
						code = string.Empty;
					}
					htab.Add ("code", code);
					htab.Add ("player", User);
					htab.Add ("fighter", Opp);
					htab.Add ("level", IntLevel.ToString ());
					htab.Add ("from", PlayerPrefs.GetString ("Place"));
					htab.Add ("stage", StageX);
					StageY = StageX;
					htab.Add ("round", IntRound.ToString ());		

					htab.Add ("bonus", IntBonus.ToString ());		

					// The level-up option stores levelofffight as the target under "126" and
					// "159". The bonus option stores seqfight under "127" and "159". With neither
					// option, "159" keeps its previous value.
					if (toggleBool1) {
						PlayerPrefs.SetString ("126", DeEnCryp.Md5XSum ("126", levelofffight.ToString ()));
						PlayerPrefs.SetString ("127", DeEnCryp.Md5XSum ("127", "0"));
						PlayerPrefs.SetString ("159", DeEnCryp.Md5XSum ("159", levelofffight.ToString ()));
					} else {
						PlayerPrefs.SetString ("126", DeEnCryp.Md5XSum ("126", "0"));
						if (!toggleBool0) {
							PlayerPrefs.SetString ("127", DeEnCryp.Md5XSum ("127", "0"));
						} else {
							PlayerPrefs.SetString ("127", DeEnCryp.Md5XSum ("127", seqfight.ToString ()));
							PlayerPrefs.SetString ("159", DeEnCryp.Md5XSum ("159", seqfight.ToString ()));
						}
					}
					htab.Add ("type", "1");
					htab.Add ("OS", "And");//And
					htab.Add ("lock", "0");
					htab.Add ("status", string.Empty);
					htab.Add ("fight", "0");
					
					// gogogo stops the menu from drawing again until the scene changes.
					PhotonNetwork.CreateRoom (code, true, true, 2, htab, expectedProp);	//创建游戏房间
					
					gogogo = true;
				}
			}
			
			GUILayout.EndHorizontal();

			GUILayout.Space(5 * SR);

			// fight for double bonus
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			// Shown only at level 3 or above with the bonus option on, a positive extra bonus and
			// mx greater than mexp. It doubles the fee and the number of wins. The bonus becomes
			// twice BonusWon plus doublefightoffplus, so 50 and 30 give 130.
			if( IntLevel >=3 && toggleBool0 && doublefightoffplus>0 && mx>mexp )
			{
				toggleR = "FIGHT "; 
				toggleR += "-"+(FeeHost*2).ToString()+" c.";
				toggleR +=" (Win "+(seqfight*2).ToString()+" fights: +"+(BonusWon*2 + doublefightoffplus).ToString()+" c. from CALRILIO)";
				toggleR += "\n" + Opp + "(" + LevelSt(IntLevel) + ") .VS. " + OppOpp + " (" + LevelSt(IntLevel) + ")";

				if (GUILayout.Button(toggleR, GUILayout.Height(SR*60), GUILayout.Width(SR*340))) {
					// FeeHost and BonusWon are scaled here, so the checks and the stored keys use
					// the doubled values. The next OnGUI pass rebuilds them from the base values.
					FeeHost = FeeHost*2;
					BonusWon = BonusWon*2 + doublefightoffplus;
					if( LevelMaxGain && toggleBool1 )
					{
						MsgSt = "Your level ''"+ LevelSt(IntLevel)+ "'' reached max level of this offline-mode (please goto online-mode to level-up)";
						ShowWinPlace = true;
					}else if (IntBonus > 0 && IntLevel == 1) {
						MsgSt = "Level (White Belt) can not fight for bonus (bonus's just available for ''Green Belt'' or above), please check the setting of Level and Bonus!";
						ShowWinPlace = true;
					} else if (CoinB < FeeHost + IntBonus) {
						if (IntBonus > 0) {
							MsgSt = "You have not enough coins (c.) to fight (c. balance: " + CoinB + " < fee: " + FeeHost
								+ " + bonus to gain: " + IntBonus + ")";
						} else {
							MsgSt = "You have not enough coins (c.) to fight (c. balance: " + CoinB + " < fee: " + FeeHost + ")";
						}
						ShowWinPlace = true;
						ShowWinPlaceConfirm = false;
					} else if (IntLevel > IntLevelO) {
						MsgSt = "You can not fight, because your level (" + LevelSt (IntLevelO) 
							+ ") is lower than your level requested (" + LevelSt(IntLevel) + "), please check the level.";
						ShowWinPlace = true;
						ShowWinPlaceConfirm = false;
					} else {
						PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", OppOpp));
						PlayerPrefs.SetString ("OppOppL", DeEnCryp.Md5XSum ("OppOppL", IntLevel.ToString ()));
						
						PlayerPrefs.SetString ("OppL", DeEnCryp.Md5XSum ("OppL", IntLevel.ToString ())); // opp's level security
						
						PlayerPrefs.SetString ("R", DeEnCryp.Md5XSum ("R", IntRound.ToString ()));//round
						PlayerPrefs.SetString("S", DeEnCryp.Md5XSum("S", StageX));//stage
						PlayerPrefs.SetString("19", DeEnCryp.Md5XSum("19", FeeHost.ToString()));//coins
						PlayerPrefs.SetString ("17", DeEnCryp.Md5XSum ("17", BonusWon.ToString ()));//sqbbonus
						IntBonus = 0;
						PlayerPrefs.SetString ("122", DeEnCryp.Md5XSum ("122", IntBonus.ToString ()));		
						
						string[] expectedProp = new string[] { "code", "player", "fighter", "level", "from", "stage", "round", "bonus", "type", "OS", "lock", "status", "fight"}; //代码，昵称，对手，级别，地点，场景，回合数，奖金 类型 OS
						Hashtable htab = new Hashtable();

						string code;
						if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("Guest")) != "1") {
							code = ID + string.Empty + UnityEngine.Random.Range(0, 9).ToString();
						} else {
							code = string.Empty;
						}
						htab.Add("code", code);
						htab.Add("player", User);
						htab.Add("fighter", Opp);
						htab.Add("level", IntLevel.ToString());
						htab.Add("from", PlayerPrefs.GetString ("Place"));
						htab.Add("stage", StageX);
						StageY = StageX;
						htab.Add("round", IntRound.ToString());		
						htab.Add("bonus", IntBonus.ToString());		
						// The double fight sets the targets "127" and "159" to twice seqfight and
						// clears the level-up target "126".
						PlayerPrefs.SetString ("126", DeEnCryp.Md5XSum ("126", "0"));
						PlayerPrefs.SetString ("127", DeEnCryp.Md5XSum ("127", (seqfight*2).ToString ()));
						PlayerPrefs.SetString ("159", DeEnCryp.Md5XSum ("159", (seqfight*2).ToString ()));
						htab.Add ("type", "1");
						htab.Add ("OS", "And");//And
						htab.Add ("lock", "0");
						htab.Add ("status", string.Empty);
						htab.Add ("fight", "0");
						
						PhotonNetwork.CreateRoom (code, true, true, 2, htab, expectedProp);	//创建游戏房间
						
						gogogo = true;
					}
				}
			}
			GUILayout.EndHorizontal();
			GUILayout.Space(5 * SR);

			// fight for fourfold bonus
			if(toggleBool0)
			{
				// The fourfold fight needs the same conditions as the double fight. It costs four
				// times the fee and four times the wins. The bonus becomes four times BonusWon
				// plus three times doublefightoffplus, so 50 and 30 give 290.
				GUILayout.BeginHorizontal();
				GUILayout.Label(string.Empty);
				if( IntLevel >=3 && toggleBool0 && doublefightoffplus>0 && mx>mexp )
				{
					toggleR = "FIGHT "; 
					toggleR += "-"+(FeeHost*4).ToString()+" c.";
					toggleR +=" (Win "+(seqfight*4).ToString()+" fights: +"+(BonusWon*4 + doublefightoffplus*3).ToString()+" c. from CALRILIO)";
					toggleR += "\n" + Opp + "(" + LevelSt(IntLevel) + ") .VS. " + OppOpp + " (" + LevelSt(IntLevel) + ")";

					if (GUILayout.Button(toggleR, GUILayout.Height(SR*60), GUILayout.Width(SR*340))) {
						// As with the double fight, only this click uses the fourfold values; the
						// checks below then run on them.
						FeeHost = FeeHost*4;
						BonusWon = BonusWon*4 + doublefightoffplus*3;
						
						if( LevelMaxGain && toggleBool1 )
						{
							MsgSt = "Your level ''"+ LevelSt(IntLevel)+ "'' reached max level in this offline-mode (please goto online-mode to level-up)";
							ShowWinPlace = true;
						}else if (IntBonus > 0 && IntLevel == 1) {
							MsgSt = "Level (White Belt) can not fight for bonus (bonus's just available for ''Green Belt'' or above), please check the setting of Level and Bonus!";
							ShowWinPlace = true;
						} else if (CoinB < FeeHost + IntBonus) {
							if (IntBonus > 0) {
								MsgSt = "You have not enough coins (c.) to fight (c. balance: " + CoinB + " < fee: " + FeeHost
								+ " + bonus to gain: " + IntBonus + ")";
							} else {
								MsgSt = "You have not enough coins (c.) to fight (c. balance: " + CoinB + " < fee: " + FeeHost + ")";
							}
							ShowWinPlace = true;
							ShowWinPlaceConfirm = false;
						} else if (IntLevel > IntLevelO) {
							MsgSt = "You can not fight, because your level (" + LevelSt (IntLevelO) 
							+ ") is lower than your level requested (" + LevelSt(IntLevel) + "), please check the level.";
							ShowWinPlace = true;
							ShowWinPlaceConfirm = false;
						} else {
							PlayerPrefs.SetString ("OppOpp", DeEnCryp.Md5XSum ("OppOpp", OppOpp));
							PlayerPrefs.SetString ("OppOppL", DeEnCryp.Md5XSum ("OppOppL", IntLevel.ToString ()));
							
							PlayerPrefs.SetString ("OppL", DeEnCryp.Md5XSum ("OppL", IntLevel.ToString ())); // opp's level security
							
							PlayerPrefs.SetString ("R", DeEnCryp.Md5XSum ("R", IntRound.ToString ()));//round
							PlayerPrefs.SetString("S", DeEnCryp.Md5XSum("S", StageX));//stage
							PlayerPrefs.SetString("19", DeEnCryp.Md5XSum("19", FeeHost.ToString()));//coins
							PlayerPrefs.SetString ("17", DeEnCryp.Md5XSum ("17", BonusWon.ToString ()));//sqbbonus
							IntBonus = 0;
							PlayerPrefs.SetString ("122", DeEnCryp.Md5XSum ("122", IntBonus.ToString ()));		
							
							string[] expectedProp = new string[] { "code", "player", "fighter", "level", "from", "stage", "round", "bonus", "type", "OS", "lock", "status", "fight"}; //代码，昵称，对手，级别，地点，场景，回合数，奖金 类型 OS
							Hashtable htab = new Hashtable();
							
							string code;
							if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("Guest")) != "1") {
								code = ID + string.Empty + UnityEngine.Random.Range(0, 9).ToString();
							} else {
								code = string.Empty;
							}
							htab.Add("code", code);
							htab.Add("player", User);
							htab.Add("fighter", Opp);
							htab.Add("level", IntLevel.ToString());
							htab.Add("from", PlayerPrefs.GetString ("Place"));
							htab.Add("stage", StageX);
							StageY = StageX;
							htab.Add("round", IntRound.ToString());		
							htab.Add("bonus", IntBonus.ToString());		
							// The fourfold fight sets the targets "127" and "159" to four times
							// seqfight.
							PlayerPrefs.SetString ("126", DeEnCryp.Md5XSum ("126", "0"));
							PlayerPrefs.SetString ("127", DeEnCryp.Md5XSum ("127", (seqfight*4).ToString ()));
							PlayerPrefs.SetString ("159", DeEnCryp.Md5XSum ("159", (seqfight*4).ToString ()));
							htab.Add ("type", "1");
							htab.Add ("OS", "And");//And
							htab.Add ("lock", "0");
							htab.Add ("status", string.Empty);
							htab.Add ("fight", "0");
							
							PhotonNetwork.CreateRoom (code, true, true, 2, htab, expectedProp);	//创建游戏房间
							
							gogogo = true;
						}
					}
				}
				GUILayout.EndHorizontal();
			}
		}

		GUILayout.EndScrollView();
		
		GUILayout.EndArea();
		
	}
	
	/// <summary>
	/// Photon callback for joining a room; it leads to the same scene change as creating a room.
	/// </summary>
	private void OnJoinedRoom()
	{
		StartCoroutine(this.MoveToGameScene());
	}
	
	/// <summary>
	/// Photon callback that runs after CreateRoom succeeds and starts the scene change.
	/// </summary>
	private void OnCreatedRoom()
	{
		Debug.Log("OnCreatedRoom");
		StartCoroutine(this.MoveToGameScene());
	}
	
	private void OnDisconnectedFromPhoton()
	{
		Debug.Log("Disconnected from Photon.");
	}
	
	/// <summary>
	/// Photon callback that sets connectFailed, which OnGUI shows with a Try Again button.
	/// </summary>
	private void OnFailedToConnectToPhoton(object parameters)
	{
		connectFailed = true;
		Debug.Log("OnFailedToConnectToPhoton. StatusCode: " + parameters );
	}
	
	/// <summary>
	/// Yields one frame at a time until Photon reports a room, then pauses Photon's message queue
	/// before any level load. It reloads the current scene and loads the stage scene additively,
	/// named "bb" plus StageY, so StageY "E05" loads "bbE05".
	/// </summary>
	private IEnumerator MoveToGameScene()
	{
		// Wait for Photon Engine to finish instantiating player over the network
		while (PhotonNetwork.room == null)
		{
			yield return (0);
		}
		// Needed to stop receiving PUN messages
		PhotonNetwork.isMessageQueueRunning = false;
		
		Application.LoadLevel(Application.loadedLevelName);

		// Load target scene
		Application.LoadLevelAdditive("bb"+StageY);
	}
	
	// We need to disconnect from Photon now (so we can move from one scene to another)
	public void DisconnectFromPhotonNow()
	{
		// Public, so other components can end the Photon session before moving to another scene.
		Debug.Log("Disconnecting from Photon.");
		PhotonNetwork.Disconnect();
	}
	
	//list of places
	void StartX()
        {
		// Fixed list of 258 place names at indexes 0 to 257; the array size must match the number
		// of entries assigned below.
		places = new string[258];
		places [0] = "Afghanistan";
		places [1] = "Akrotiri";
		places [2] = "Albania";
		places [3] = "Algeria";
		places [4] = "American Samoa";
		places [5] = "Andorra";
		places [6] = "Angola";
		places [7] = "Anguilla";
		places [8] = "Antarctica";
		places [9] = "Antigua and Barbuda";
		places [10] = "Argentina";
		places [11] = "Armenia";
		places [12] = "Aruba";
		places [13] = "Ashmore &Cartier Is.";
		places [14] = "Australia";
		places [15] = "Austria";
		places [16] = "Azerbaijan";
		places [17] = "Bahamas";
		places [18] = "Bahrain";
		places [19] = "Bangladesh";
		places [20] = "Barbados";
		places [21] = "Bassas da India";
		places [22] = "Belarus";
		places [23] = "Belgium";
		places [24] = "Belize";
		places [25] = "Benin";
		places [26] = "Bermuda";
		places [27] = "Bhutan";
		places [28] = "Bolivia";
		places [29] = "Bosnia & Herzegovina";
		places [30] = "Botswana";
		places [31] = "Bouvet Island";
		places [32] = "Brazil";
		places [33] = "British Indian Ocean";
		places [34] = "British Virgin Is.";
		places [35] = "Brunei";
		places [36] = "Bulgaria";
		places [37] = "Burkina Faso";
		places [38] = "Burma";
		places [39] = "Burundi";
		places [40] = "Cambodia";
		places [41] = "Cameroon";
		places [42] = "Canada";
		places [43] = "Cape Verde";
		places [44] = "Cayman Islands";
		places [45] = "Central African Rep.";
		places [46] = "Chad";
		places [47] = "Chile";
		places [48] = "China";
		places [49] = "Christmas Island";
		places [50] = "Clipperton Island";
		places [51] = "Cocos (Keeling) Is.";
		places [52] = "Colombia";
		places [53] = "Comoros";
		places [54] = "Congo, Democ. Rep.";
		places [55] = "Congo, Republic ";
		places [56] = "Cook Islands";
		places [57] = "Coral Sea Islands";
		places [58] = "Costa Rica";
		places [59] = "Cote d'Ivoire";
		places [60] = "Croatia";
		places [61] = "Cuba";
		places [62] = "Cyprus";
		places [63] = "Czech Republic";
		places [64] = "Denmark";
		places [65] = "Dhekelia";
		places [66] = "Djibouti";
		places [67] = "Dominica";
		places [68] = "Dominican Republic";
		places [69] = "Ecuador";
		places [70] = "Egypt";
		places [71] = "El Salvador";
		places [72] = "Equatorial Guinea";
		places [73] = "Eritrea";
		places [74] = "Estonia";
		places [75] = "Ethiopia";
		places [76] = "Europa Island";
		places [77] = "Falkland (Malvinas)";
		places [78] = "Faroe Islands";
		places [79] = "Fiji";
		places [80] = "Finland";
		places [81] = "France";
		places [82] = "French Guiana";
		places [83] = "French Polynesia";
		places [84] = "French S. & Antarct.";
		places [85] = "Gabon";
		places [86] = "Gambia";
		places [87] = "Gaza Strip";
		places [88] = "Georgia";
		places [89] = "Germany";
		places [90] = "Ghana";
		places [91] = "Gibraltar";
		places [92] = "Glorioso Islands";
		places [93] = "Greece";
		places [94] = "Greenland";
		places [95] = "Grenada";
		places [96] = "Guadeloupe";
		places [97] = "Guam";
		places [98] = "Guatemala";
		places [99] = "Guernsey";
		places [100] = "Guinea";
		places [101] = "Guinea-Bissau";
		places [102] = "Guyana";
		places [103] = "Haiti";
		places [104] = "Heard & McDonald Is.";
		places [105] = "Honduras";
		places [106] = "Hong Kong";
		places [107] = "Hungary";
		places [108] = "Iceland";
		places [109] = "India";
		places [110] = "Indonesia";
		places [111] = "Iran";
		places [112] = "Iraq";
		places [113] = "Ireland";
		places [114] = "Isle of Man";
		places [115] = "Israel";
		places [116] = "Italy";
		places [117] = "Jamaica";
		places [118] = "Jan Mayen";
		places [119] = "Japan";
		places [120] = "Jersey";
		places [121] = "Jordan";
		places [122] = "Juan de Nova Island";
		places [123] = "Kazakhstan";
		places [124] = "Kenya";
		places [125] = "Kiribati";
		places [126] = "Korea, North";
		places [127] = "Korea, South";
		places [128] = "Kuwait";
		places [129] = "Kyrgyzstan";
		places [130] = "Laos";
		places [131] = "Latvia";
		places [132] = "Lebanon";
		places [133] = "Lesotho";
		places [134] = "Liberia";
		places [135] = "Libya";
		places [136] = "Liechtenstein";
		places [137] = "Lithuania";
		places [138] = "Luxembourg";
		places [139] = "Macau";
		places [140] = "Macedonia";
		places [141] = "Madagascar";
		places [142] = "Malawi";
		places [143] = "Malaysia";
		places [144] = "Maldives";
		places [145] = "Mali";
		places [146] = "Malta";
		places [147] = "Marshall Islands";
		places [148] = "Martinique";
		places [149] = "Mauritania";
		places [150] = "Mauritius";
		places [151] = "Mayotte";
		places [152] = "Mexico";
		places [153] = "Micronesia";
		places [154] = "Moldova";
		places [155] = "Monaco";
		places [156] = "Mongolia";
		places [157] = "Montserrat";
		places [158] = "Morocco";
		places [159] = "Mozambique";
		places [160] = "Namibia";
		places [161] = "Nauru";
		places [162] = "Navassa Island";
		places [163] = "Nepal";
		places [164] = "Netherlands";
		places [165] = "Netherlands Antilles";
		places [166] = "New Caledonia";
		places [167] = "New Zealand";
		places [168] = "Nicaragua";
		places [169] = "Niger";
		places [170] = "Nigeria";
		places [171] = "Niue";
		places [172] = "Norfolk Island";
		places [173] = "Northern Mariana Is.";
		places [174] = "Norway";
		places [175] = "Oman";
		places [176] = "Pakistan";
		places [177] = "Palau";
		places [178] = "Palestine ";
		places [179] = "Panama";
		places [180] = "Papua New Guinea";
		places [181] = "Paracel Islands";
		places [182] = "Paraguay";
		places [183] = "Peru";
		places [184] = "Philippines";
		places [185] = "Pitcairn Islands";
		places [186] = "Poland";
		places [187] = "Portugal";
		places [188] = "Puerto Rico";
		places [189] = "Qatar";
		places [190] = "Reunion";
		places [191] = "Romania";
		places [192] = "Russia";
		places [193] = "Rwanda";
		places [194] = "S.Georgia &Sandw.Is.";
		places [195] = "Saint Helena";
		places [196] = "Saint Kitts & Nevis";
		places [197] = "Saint Lucia";
		places [198] = "Saint Pierre&Miquel.";
		places [199] = "Samoa";
		places [200] = "San Marino";
		places [201] = "Sao Tome & Principe";
		places [202] = "Saudi Arabia";
		places [203] = "Senegal";
		places [204] = "Serbia & Montenegro";
		places [205] = "Seychelles";
		places [206] = "Sierra Leone";
		places [207] = "Singapore";
		places [208] = "Slovakia";
		places [209] = "Slovenia";
		places [210] = "Solomon Islands";
		places [211] = "Somalia";
		places [212] = "South Africa";
		places [213] = "Spain";
		places [214] = "Spratly Islands";
		places [215] = "Sri Lanka";
		places [216] = "St. Vincent &Grenad.";
		places [217] = "Sudan";
		places [218] = "Suriname";
		places [219] = "Svalbard";
		places [220] = "Swaziland";
		places [221] = "Sweden";
		places [222] = "Switzerland";
		places [223] = "Syria";
		places [224] = "Taiwan";
		places [225] = "Tajikistan";
		places [226] = "Tanzania";
		places [227] = "Thailand";
		places [228] = "Timor-Leste";
		places [229] = "Togo";
		places [230] = "Tokelau";
		places [231] = "Tonga";
		places [232] = "Trinidad and Tobago";
		places [233] = "Tromelin Island";
		places [234] = "Tunisia";
		places [235] = "Turkey";
		places [236] = "Turkmenistan";
		places [237] = "Turks & Caicos Is.";
		places [238] = "Tuvalu";
		places [239] = "Uganda";
		places [240] = "Ukraine";
		places [241] = "United Arab Emirates";
		places [242] = "United Kingdom";
		places [243] = "United States";
		places [244] = "Uruguay";
		places [245] = "Uzbekistan";
		places [246] = "Vanuatu";
		places [247] = "Vatican (Holy See)";
		places [248] = "Venezuela";
		places [249] = "Vietnam";
		places [250] = "Virgin Islands";
		places [251] = "Wake Island";
		places [252] = "Wallis and Futuna";
		places [253] = "West Bank";
		places [254] = "Western Sahara";
		places [255] = "Yemen";
		places [256] = "Zambia";
		places [257] = "Zimbabwe";
	}
}
