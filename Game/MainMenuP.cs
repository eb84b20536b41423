/*
 * Runs the online lobby screen of a two-player fighting game, using Unity's immediate-mode GUI and
 * Photon networking. Awake splits a '~'-separated settings record from PlayerPrefs and connects to
 * Photon. Start then reads the player's coins, fees, level, injury and display settings through
 * DeEnCryp and settles a pending coin deduction. Every frame, OnGUI draws a set-up row that
 * creates a room with custom properties, plus a filtered list of rooms with a fight button for
 * each open one; level, bonus and coin rules are checked before fee values are written back and
 * the room is joined. Three windows (message, stage, place) are parked far off-screen while
 * hidden, and once a room exists MoveToGameScene reloads this scene and adds the stage scene.
 */
using UnityEngine;
using System.Collections;

using System.Resources;

public class MainMenuP : MonoBehaviour {

	int mx;
	int mexp;
	/// <summary>
	/// Overwritten in Start from a stored value. DataPUN waits IntervalTime*3 seconds between
	/// room-list refreshes, so a value of 2 means one refresh every 6 seconds of game time.
	/// </summary>
	public float IntervalTime = 2f; // see in Start()
	/// <summary>
	/// Static, so the array survives the scene reload in MoveToGameScene. It is assigned on the
	/// first connected OnGUI frame and afterwards only by DataPUN, and both the room list and FIGHT
	/// BY ID read it.
	/// </summary>
	public static RoomInfo[] aPUN; // online listing of photon
	public float StartTime;
	/// <summary>
	/// Shown in the OS column for rooms whose OS property is not "And". DataPUN flips it between
	/// "iOS" and "ios" on each refresh, so that cell changes with every refresh.
	/// </summary>
	public string OSv="iOS";
	public int countOfPlayersX;
	/// <summary>
	/// Flipped by each DataPUN refresh. For full or locked rooms the row alternates between
	/// detailed columns ending in "Fighting..." and the room's plain status text.
	/// </summary>
	public bool boolShowStatus=false;
	/// <summary>
	/// Cleared as soon as the OnGUI gate for the server update passes, so WWWUpdateSrv is tried at
	/// most once per load of this scene, whether or not the random draw sends anything.
	/// </summary>
	public bool runonetimeWWWUpdateSrv = true;


	/// <summary>
	/// Text typed beside FIGHT BY ID. Rooms created here are named with their code, so this text is
	/// first matched against each room's "code" property and then passed to JoinRoom as the room
	/// name.
	/// </summary>
	string roomName= string.Empty;
	/// <summary>
	/// scrollPos scrolls the room list, scrollPos1 the stage window, scrollPosE the whole screen
	/// area and scrollPosO the place window. ScrollUpDown moves all of them except scrollPosE.
	/// </summary>
	Vector2 scrollPos = Vector2.zero;
	Vector2 scrollPos1 = Vector2.zero;
	Vector2 scrollPosE = Vector2.zero;
	Vector2 scrollPosO = Vector2.zero;
	//for menu
	private bool connectFailed; // see OnFailedToConnectToPhoton()
	/// <summary>
	/// Free-fight toggle of the set-up row. When it is on and level-up is off, the created room
	/// gets type "-1". Its label starts empty and is filled in on the first frame the toggle is
	/// drawn.
	/// </summary>
	private bool toggleBoolM= false;
	string toggleSTM= string.Empty;
	/// <summary>
	/// Each list-filter flag from here on is true while its filter is active. OnGUI draws the
	/// toggle with the inverted value, so a ticked box means "Any ..." (no filtering). The paired
	/// string is the toggle label and is rewritten whenever the flag changes.
	/// </summary>
	private bool toggleBool0 = false;
	string toggleST0 = "from any place";
	/// <summary>
	/// Level-up choice of the set-up row. When true, the created room has type "0" and the level-up
	/// fee is added to the host fee. Level -, Level + and turning on the free-fight toggle all
	/// switch it off.
	/// </summary>
	private bool toggleBool= false;
	string toggleST=" Level (tap on me to level-up):"; 
	private bool toggleBool1= false;
	string toggleST1 = "Any level";
	private bool toggleBool2 = false;
	string toggleST2 = "Any round";
	private bool toggleBool3 = false;
	string toggleST3 = "Any stage";
	private bool toggleBool4 = false;
	string toggleST4 = "(*)Level up included";
	private bool toggleBool5 = false;
	string toggleST5 = "Any Bonus";
	private bool toggleBool6 = false;
	string toggleST6 = "All challenging/fighting";
	
	
	/// <summary>
	/// Button images for stages E01 to E11 in the stage window, assigned in the Inspector.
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
	

	
	/// <summary>
	/// Start sets this from the screen height to 1, 1.5 or 1.9. It multiplies most widths and
	/// heights in OnGUI and the windows.
	/// </summary>
	public float SR=1; // scale ratio
	//for begin
	private bool imgStageSelected01= false;
	private bool imgStageSelected02= false;
	private bool imgStageSelected03= false;
	private bool imgStageSelected04= false;
	private bool imgStageSelected05= false;
	
	
	/// <summary>
	/// LevelSt label of IntLevel, drawn on the level button. Every change of IntLevel below
	/// reassigns it.
	/// </summary>
	string Stlevel= string.Empty;
	/// <summary>
	/// Set once a create or join request has been sent. While it is true, OnGUI draws only
	/// "Starting...". OnPhotonJoinRoomFailed clears it, which brings the lobby back.
	/// </summary>
	public bool gogogo=false;
	/// <summary>
	/// Loaded in Start from Resources, choosing one of three skins by the integer scale before SR
	/// is turned into a multiplier.
	/// </summary>
	public GUISkin GUISkinWin;
	
	//data making new room
	private string StageX="E01";
	/// <summary>
	/// Suffix of the stage scene that MoveToGameScene loads as "bb"+StageY. It holds the chosen
	/// StageX when creating a room and the room's "stage" property when joining one.
	/// </summary>
	string StageY="E01";
	/// <summary>
	/// Level requested in the set-up row. IntLevelO, read alongside it, is the player's own level
	/// for the current fighter and stays fixed after Start.
	/// </summary>
	int IntLevel=1;
	int IntLevelO=1;
	/// <summary>
	/// Fees and round bonuses, all read in Start. A created room costs hostfee and a joined room
	/// costs fightfee; each adds the fee of rounds 2, 3 or 4 (round 1 adds none) and levelupfee for
	/// level-up rooms.
	/// </summary>
	int wonbonus,wonbonus2,wonbonus3,wonbonus4,CoinB,hostfee,levelupfee,fightfee,round2pfee,round3pfee,round4pfee;
	/// <summary>
	/// Text of the message window, drawn by DoMyWindow whenever ShowWinPlace brings that window on
	/// screen.
	/// </summary>
	string MsgSt=string.Empty;
	string Opp,User;
	/// <summary>
	/// Bonus stake of a room created here. Bonus - and Bonus + keep it within 0, 5, 10, 20 and 40.
	/// </summary>
	int IntBonus = 0;
	/// <summary>
	/// Winner-bonus text appended to the round label. It is set after that label has been drawn, so
	/// each frame shows the value from the frame before.
	/// </summary>
	string rnd_ss=string.Empty;
	string y;
	string ID;
	/// <summary>
	/// Filled in Awake from the six '~'-separated fields of a stored record, in this order. The
	/// last four feed every Photon connect call, and NameidZPure goes to WWWUpdateSrv.
	/// </summary>
	public string NameidZ = string.Empty;
	public string NameidZPure = string.Empty;
	public string ServerAddressZ = string.Empty;
	public string ServerPortZ = string.Empty;
	public string AppIDZ = string.Empty;
	public string gameVersionZ = string.Empty;
	/// <summary>
	/// Display form of lovecnt that goes into the room "status" property, for example 2500 becomes
	/// "2K+".
	/// </summary>
	private string lovecntst = string.Empty;
	/// <summary>
	/// Number of rounds for a created room. Round - and Round + keep it within 1 to 4, and Start
	/// sets it to 3.
	/// </summary>
	int IntRound;
	private string rank = string.Empty;
	/// <summary>
	/// Overwritten in Start. Once the own level reaches this value, creating a level-up challenge
	/// is refused.
	/// </summary>
	int maxlevel = 3;

	//style
	private int StyleCntX;

	//Injured
	int InjuredCurrentLevel;
	/// <summary>
	/// Thresholds read in Start that LevelofKOinjured compares against in order, so they are
	/// expected to rise from Injured1 to Injured3.
	/// </summary>
	int Injured1,Injured2,Injured3;
	string StInjuredCurrent=string.Empty;

	//place
	string StPlace = string.Empty;
	int ststA = 1;

	//joining
	string round;
	/// <summary>
	/// Bonus and level of the room currently being drawn or joined, parsed from its properties
	/// after HasRoomProps has accepted it.
	/// </summary>
	int IntBonusX;
	int IntLevelX;
	int FeeLevelUpTemp;
	/// <summary>
	/// Recomputed for the set-up row on every frame and for each listed or matched room. Whatever
	/// value it holds when a button is clicked is what gets stored under key "19".
	/// </summary>
	int FeeHost;
	/// <summary>
	/// Round-dependent winner bonus that pairs with FeeHost. It is stored under key "17" on create
	/// or join and shown in the BONUS column.
	/// </summary>
	int BonusWon;
	
	//Win
	bool ShowWinPlaceStage=false;
	bool ShowWinPlaceStageOK=false;
	/// <summary>
	/// True while the message window is on screen. It also hides the room list and stops DataPUN
	/// from refreshing.
	/// </summary>
	bool ShowWinPlace=false;
	/// <summary>
	/// When true, the message window also shows a Cancel button.
	/// </summary>
	bool ShowWinPlaceConfirm=false;
	bool ShowWinPlaceOK=false;
	bool ShowWinPlaceCancel=false;
	/// <summary>
	/// True while the place picker is open. Like the other window flags, it hides the room list and
	/// pauses refreshes.
	/// </summary>
	bool ShowWinPlacePlace = false;
	/// <summary>
	/// These rectangles start above the screen. While a window is hidden, OnGUI moves it 5000 or
	/// more pixels down, so GUILayout.Window can still be called every frame with the same ID
	/// without being visible.
	/// </summary>
	Rect windowRect  = new Rect(10, -5000, 200, 50);
	Rect windowRect1 = new Rect(10, -5000, 200, 50);
		Rect windowRect2 = new Rect(10, -5000, 200, 50);
	/// <summary>
	/// Maximum number of rows in the room list, replaced by a stored value in Start.
	/// </summary>
	public int RecLimit = 50;
	/// <summary>
	/// When this is "1", the header labels the room count "Challenging:" instead of
	/// "Challenging/Fighting:".
	/// </summary>
	private string showfight = "0";
	bool blbrunblink= false;
	/// <summary>
	/// True while a DataPUN refresh is waiting out its interval. It stops the coroutine that OnGUI
	/// starts every frame from refreshing more than once per interval.
	/// </summary>
	public bool PUNrunning=false;
	/// <summary>
	/// Filled by StartX with 258 names and listed as buttons in the place window.
	/// </summary>
	string[] places;
	
	/// <summary>
	/// Decoded in Start. When it is "1", created rooms get an empty code and the FIGHT BY ID button
	/// and its text field are hidden.
	/// </summary>
	string GuestST = string.Empty;

	
	/// <summary>
	/// While true, the next connected OnGUI frame reads the room list directly. Every frame after
	/// that goes through DataPUN.
	/// </summary>
	public bool runonetime = true;


	/// <summary>
	/// Reads the stored state, sets quality and GUI scale, settles pending coins and fills the
	/// set-up defaults. Awake has already run and started the connection by this point.
	/// </summary>
	void Start() {
		// Every stored value here passes through DeEnCryp.DeMd5XXSum before parsing. A value that
		// does not come out as digits makes int.Parse throw, which ends Start at that point.
		mx = int.Parse(DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("200")));
		mexp = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("201")));

		GuestST = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("Guest"));

		RecLimit = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("806").ToString()));

		showfight = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("115"));

		// Key "103" is read without DeMd5XXSum. The values 3, 2 and 1 choose rising quality; for
		// example, 2 turns anti-aliasing off and draws shadows up to 200 units. Any other number
		// leaves QualitySettings unchanged.
		string sizeX = PlayerPrefs.GetString ("103");
		
		int xsize = int.Parse (sizeX);
		
		if (xsize == 3) {

			QualitySettings.antiAliasing = 0;
			QualitySettings.shadowDistance = 0;
			
		} else if (xsize == 2) {

			QualitySettings.antiAliasing = 0;
			QualitySettings.shadowDistance = 200;
			
		} else if (xsize == 1) {

			QualitySettings.antiAliasing = 2;
			QualitySettings.shadowDistance = 300;
			
		}


		rank = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("172"));

		maxlevel=int.Parse(DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("607")));

		int lov = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("171")));

		lovecnt = lov;

		// Integer division drops the remainder before FloorToInt, so 2500 gives "2K+". Exactly
		// 1000 is not above the limit and stays "1000".
		if (lovecnt > 1000) {
			lovecntst = Mathf.FloorToInt(lovecnt/1000).ToString()+"K+";
			
		} else {
			lovecntst = lovecnt.ToString();
			
		}

		// "NA" is compared raw, without decoding. Golevelup puts the whole screen into level-up
		// mode: the create level is fixed to the own level, the level-up fee is charged and the
		// list shows only level-up rooms.
		if (PlayerPrefs.GetString ("NA") == "LU")
			Golevelup = true;

		else
			Golevelup = false;

		// Screen.height/300 is integer division, so 720 gives 2, 1079 gives 3 and 1440 gives 4.
		// The result is then clamped to 1 to 3 before it picks the skin.
		SR = Mathf.RoundToInt (Screen.height/300);

		if (SR == 0) {

			SR=1;
		} else if (SR >= 4) {

			SR=3;
		}

		if (SR==1) {
			GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");
			
		}else if (SR==2) {
			GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");
			
		}else if (SR==3) {
			GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");

		}

		// After the skin has been chosen, SR becomes a size multiplier: 1 stays 1, 2 becomes 1.5
		// and 3 becomes 1.9. A 1080-pixel-high screen therefore ends up with skin 3 and SR 1.9.
		if (SR == 1) {
			SR = SR;
		} else if (SR == 2) {
			SR = SR-0.5f;
		} else {
			SR = SR-1.1f;
			}

		// Game time runs three times faster. The SecCnt repeat and DataPUN's WaitForSeconds both
		// count scaled time, so they elapse in about a third of real time.
		Time.timeScale=3f;
		
		// SecCnt fires once immediately and then every 3 scaled seconds. The server update in
		// OnGUI waits until SecCntX reaches 4, which takes about three real seconds at this time
		// scale.
		InvokeRepeating("SecCnt", 0f, 3f);

		float IntervalTimeMin = 0f;
		IntervalTimeMin = 0+int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("809")));

		print ("E:"+IntervalTimeMin);

		IntervalTime = IntervalTimeMin;

		runonetime = true;

		// Fills places before the first OnGUI pass, where DoMyWindowPlace iterates it.
		StartX ();

		// Restores the place last picked in DoMyWindowPlace, which stores it encoded under
		// "CPlace"; it becomes the value the place filter compares against.
		if (PlayerPrefs.GetString ("CPlace") != string.Empty)
			StPlace = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("CPlace"));


		StartTime = Time.time;


		CoinB=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23")));
		ID= DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21"));
		
		User= DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"));
		
		Opp= DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));

		//getting style
		StyleCntX=StyleCnt();


		// The thresholds must be loaded before LevelofKOinjured runs. InjuredbyOpp returns "0" for
		// a fighter it doesn't know, which gives injury level 0 and no injury tag.
		Injured1 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("117")));
		Injured2 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("118")));
		Injured3 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("119")));
		InjuredCurrentLevel=LevelofKOinjured(int.Parse(InjuredbyOpp(Opp)));
		ShowInjured();
		
		// The header text further down is written to this object's guiText, so the scene needs an
		// object named "guiProperties".
		prop= GameObject.Find("guiProperties");

		// Deducts the amount held under "22" once, then zeroes "22" and stores the new balance
		// under "23". Zeroing it is what keeps a later reload of this scene from deducting the
		// same amount again; for example, 100 coins with 15 pending leaves 85.
		CoinB = CoinB-int.Parse(DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("22").ToString()));

		PlayerPrefs.SetString("22",DeEnCryp.Md5XSum("22","0"));

		PlayerPrefs.SetString("23",DeEnCryp.Md5XSum("23",CoinB.ToString()));
		
		// These keys are zeroed on every entry to this screen but the reload that loads a fight (the
		// room is then joined), whose fight reads them. The create and join paths write them again
		// just before a room is created or joined.
		if(PhotonNetwork.room==null){
			PlayerPrefs.SetString("122",DeEnCryp.Md5XSum("122","0"));

			PlayerPrefs.SetString("19",DeEnCryp.Md5XSum("19","0"));
			PlayerPrefs.SetString("17",DeEnCryp.Md5XSum("17","0"));
			PlayerPrefs.SetString("89",DeEnCryp.Md5XSum("89","0"));
			PlayerPrefs.SetString("88",DeEnCryp.Md5XSum("88","0"));
		}

		// Default set-up values. Int Random.Range excludes its upper bound, so the first stage is
		// one of E01 to E08; E09 to E11 are reached only through the stage buttons.
		IntRound=3;

		StageX="E0"+Random.Range(1,9).ToString();
		
		//local get data of level
		y = LevelOrg(Opp);
		
		
		// Opp must be one of the eight names LevelOrg knows, because any other name returns an
		// empty string and int.Parse throws here.
		IntLevel=int.Parse(y.ToString());

		IntLevelO= IntLevel;


		Stlevel =LevelSt(IntLevel);


		// Blocks creating level-up rooms once the own level is at or above maxlevel; joining is
		// not affected by this flag.
		if (IntLevelO >=maxlevel) 
			
			LevelMaxGain=true;

	
		// Header line: fighter, user name, injury tag, own belt, style count, then the coin
		// balance on a second line. It is built once here and not refreshed by OnGUI.
		prop.guiText.text = Opp+" "+User+StInjuredCurrent+" ("+LevelSt(IntLevelO)+")"+ShowStyleCnt(StyleCntX)+"\nCoins (c.): "+CoinB.ToString()+string.Empty;

		// Fee and bonus values used by every fee calculation in OnGUI. They must be read before
		// the first GUI pass.
		levelupfee= int.Parse( DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("48")));

		hostfee= int.Parse( DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("44")));

		fightfee= int.Parse( DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("49")));
		
		round2pfee = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("55")));
		round3pfee = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("52")));
		round4pfee = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("51")));

		wonbonus = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("42")));
		wonbonus2=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString ("45")));
		wonbonus3=int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("46")));
		wonbonus4=int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("47")));

	}
	

	/// <summary>
	/// Posts the player count, NameidZPure and DeEnCryp.phpEn of NameidZPure as a form. yield
	/// return waits for the request to finish, and the response is not read.
	/// </summary>
	IEnumerator WWWUpdateSrv(int cntX) {

		
		WWWForm form = new WWWForm();

		form.AddField("cnt", cntX);
		form.AddField("siteid", NameidZPure);
		form.AddField("kt", DeEnCryp.phpEn(NameidZPure));

		WWW w = new WWW("http://game-server.example/bb/srvu.php", form);
		
		yield return w; }
	
	
	
	//data srv
	void Awake () {
		
		// Awake runs before Start, so connecting starts as early as possible. The stored record
		// must split on '~' into at least six parts, or the indexing below throws.
		string SiteX = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("199"));
		
		// "~"[0] is the char '~', which is what this Split overload takes.
		string[] bundleArray = SiteX.Split ("~" [0]);

		NameidZ = bundleArray [0];
		NameidZPure= bundleArray[1];
		ServerAddressZ = bundleArray [2];
		ServerPortZ = bundleArray [3];
		AppIDZ = bundleArray [4];
		gameVersionZ = bundleArray [5];

		
		PhotonNetwork.offlineMode =false;  

		

		// Connects only when no connection exists, so reloading this scene while connected does
		// not open a second connection.
		if (!PhotonNetwork.connected) {
			
			PhotonNetwork.offlineMode =false;  											
			PhotonNetwork.ConnectUsingSettings_tht(ServerAddressZ, int.Parse(ServerPortZ.ToString()), AppIDZ, gameVersionZ); 

		} 
		
		
		// Awake runs before Start, so User has not been read yet at this point. OnGUI assigns
		// playerName again on every connected frame.
		PhotonNetwork.playerName = User;   										
		if( string.IsNullOrEmpty( PhotonNetwork.playerName) ) {
			PhotonNetwork.playerName = User;

		}
		
	}

	/// <summary>
	/// Maps a belt label to a number. The first four labels are fixed; any other label is parsed
	/// from its third character onward, so "B+7" gives 7.
	/// </summary>
	private int LevelInt (string ss)
	{
		switch (ss) {
				case "White":
						return 1;
				case "Green":
						return 2;
				case "Black":
						return 3;
				case "B+1":
						return 4;
				default:
						return int.Parse (ss.Substring (2, ss.Length - 2));
				}
	
	}


	/// <summary>
	/// Adds the style count to the header only when it is above 1, so 3 gives "(3)" and 1 or 0 give
	/// nothing.
	/// </summary>
	private string ShowStyleCnt(int x) {

		if (x <= 1)
			return string.Empty;

		return "(" + x.ToString() + ")";
	}


	/// <summary>
	/// Counts the '~' separators in the decoded style record of Opp: "a~b~c" gives 2, and a record
	/// with no '~' splits into one part and gives 0.
	/// </summary>
	private int StyleCnt() {
		
		string styleOP = DeEnCryp.DeMd5XXSum(DeEnCryp.DataOfFighterStyle(Opp));

		string[] bundleArray = styleOP.Split("~"[0]);


		return bundleArray.Length - 1;
	}


	/// <summary>
	/// Builds the injury tag for the header; level 0 leaves it empty.
	/// </summary>
	private void ShowInjured() {

		if (InjuredCurrentLevel != 0) {
			StInjuredCurrent = " injured#" + InjuredCurrentLevel + "!";
		} else {
			StInjuredCurrent = string.Empty;
		}
	}


	/// <summary>
	/// Turns a stored count into injury level 1 to 3 using the rising thresholds. For example, with
	/// thresholds 3, 6 and 9, a count of 5 gives 2, while 0 or any count above 9 gives 0.
	/// </summary>
	private int LevelofKOinjured(int x) {

		if (x == 0)
			return 0;

		if (x <= Injured1)
			return 1;

		if (x <= Injured2)
			return 2;

		if (x <= Injured3)
			return 3;

		return 0;
	}


	/// <summary>
	/// Returns the stored value for each of the eight known fighters, under keys "01" to "08". Any
	/// other name returns "0", which LevelofKOinjured turns into 0.
	/// </summary>
	private string InjuredbyOpp(string fighterOpp) {

		string st = "0";

		switch (fighterOpp) {

		case "Ms. I.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("01").ToString()).ToString();
			break;

		case "Mr. D.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("02").ToString()).ToString();
			break;

		case "Ms. A.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("03").ToString()).ToString();
			break;

		case "Mr. R.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("04").ToString()).ToString();
			break;

		case "Mr. T.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("05").ToString()).ToString();
			break;

		case "Mr. B.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("06").ToString()).ToString();
			break;

		case "Ms. J.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("07").ToString()).ToString();
			break;

		case "Mr. M.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("08").ToString()).ToString();
			break;
		}

		return st;
	}


	/// <summary>
	/// Adds a swipe delta to the scroll offsets: twice the delta for the stage window while it is
	/// open, otherwise 1.5 times it for both the room list and the place list. A delta of 10 moves
	/// the list by 15.
	/// </summary>
	private void ScrollUpDown(float y) {

		if (ShowWinPlaceStage) {
			scrollPos1.y += y / 1f * 2f;
		} else {
			scrollPos.y += y / 1f * 1.5f;
			scrollPosO.y += y / 1f * 1.5f;
		}
	}


	/// <summary>
	/// Returns the stored level of the given fighter as text. Unknown names return an empty string.
	/// </summary>
	private string LevelOrg(string opp) {

		string st = string.Empty;

		switch (opp) {

		case "Ms. J.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("29").ToString());
			break;

		case "Mr. M.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("28").ToString());
			break;

		case "Mr. T.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("26").ToString());
			break;

		case "Mr. B.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("14").ToString());
			break;

		case "Mr. R.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("75").ToString());
			break;

		case "Ms. A.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("12").ToString());
			break;

		case "Mr. D.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("76").ToString());
			break;

		case "Ms. I.":
			st = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("97").ToString());
			break;
		}

		return st;
	}
	
	/// <summary>
	/// Belt label for a level number: 1 "White", 2 "Green", 3 "Black", 4 "B+1". Higher numbers
	/// subtract 3, so 5 gives "B+2" and 10 gives "B+7". Numbers below 1 also fall to the default,
	/// so 0 gives "B+-3".
	/// </summary>
	private string LevelSt(int s){
		
		switch (s) {
			
		case 1:
			return "White";
			
		case 2:
			return "Green";
			
		case 3:
			return "Black";

		case 4:
			return "B+1";

		default:

			return "B+"+(s-3).ToString();

			
		}

		
	}

	
	/// <summary>
	/// Accepts a listed room only if all twelve keys exist and type, level and bonus parse as ints.
	/// This is what lets OnGUI call int.Parse on those three without throwing for any room accepted
	/// here. The "fight" key is not required.
	/// </summary>
	private bool HasRoomProps(RoomInfo game) {

		if (game == null || game.customProperties == null || string.IsNullOrEmpty(game.name))
			return false;

		string[] keys = { "code", "player", "fighter", "level", "from", "stage", "round", "bonus", "type", "OS", "lock", "status" };

		foreach (string key in keys) {
			if (game.customProperties[key] == null)
				return false;
		}

		int n;
		return int.TryParse(game.customProperties["type"].ToString(), out n)
			&& int.TryParse(game.customProperties["level"].ToString(), out n)
			&& int.TryParse(game.customProperties["bonus"].ToString(), out n);
	}

	/// <summary>
	/// Redrawn for every GUI event; all state lives in fields, so a click changes fields and the
	/// next pass draws the result. Order: connection status, or else the three windows, the
	/// level-up row, the header, and then one scroll view holding the set-up row, the filters and
	/// the room list.
	/// </summary>
	void OnGUI() { //Rect(left, top, width, height)

		GUI.skin = GUISkinWin;
		
		// Only the two in-progress states fall through to the connectFailed block below; any other
		// disconnected state draws its own Try Again button and returns.
		if (PhotonNetwork.connected==false) {
			
			if (PhotonNetwork.connectionState ==ConnectionState.Connecting) {

				GUILayout.Label("Connecting...");

				}else if (PhotonNetwork.connectionState == ConnectionState.InitializingApplication) {GUILayout.Label("Initializing...");
			
			} else {
						
						GUILayout.Label ("Connection failed!");										
						
						if(GUILayout.Button("Try Again",GUILayout.Width(150*SR),GUILayout.Height(40*SR))) {													
								connectFailed=false;												
								PhotonNetwork.offlineMode =false;
						
						PhotonNetwork.ConnectUsingSettings_tht(ServerAddressZ, int.Parse(ServerPortZ.ToString()), AppIDZ, gameVersionZ);												
						}
						
						return;
				}
			

			
			// Set by OnFailedToConnectToPhoton. Reached only while the state is Connecting or
			// Initializing.
			if (connectFailed) {
				
				GUILayout.Label("Connection failed!");									
				if (GUILayout.Button("Try Again",GUILayout.Height(40*SR),GUILayout.Width(150*SR))) { connectFailed=false;					
						
						PhotonNetwork.offlineMode =false;  
		
		PhotonNetwork.ConnectUsingSettings_tht(ServerAddressZ, int.Parse(ServerPortZ.ToString()), AppIDZ, gameVersionZ);			
					
				}
				
			}					

		} else { 

			// Set on every connected frame because Awake ran before User was read.
			PhotonNetwork.playerName = User; 
			
			
			// Once a request has been sent, no other controls are drawn, so the same room can't be
			// requested twice from this screen.
			if (gogogo) {
				GUILayout.Label("Starting...");	
				
				
			} else { //else 1
				
				// A hidden window is moved 5000 pixels down. It is still drawn every frame so that
				// GUILayout keeps its ID and state.
				if (!ShowWinPlace) {

					windowRect.x = Screen.width / 4f; 

					windowRect.y = Screen.height / 4f+5000;

					windowRect.width = Screen.width;
					
					windowRect.height = Screen.height / 4f; 
					
				}
				
				// GUILayout.Window returns the rectangle after any drag, so it is stored back. IDs
				// 0, 1 and 2 must stay distinct for the three windows.
				windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Info.");

				if (!ShowWinPlaceStage) {
					
					windowRect1.x = Screen.width / 8f; 

					windowRect1.y = Screen.height / 8f+5000;

					windowRect1.width = 0.75f*Screen.width;
					
					windowRect1.height = 0.75f*Screen.height; 
					
				}


				// The place window is parked at y 10030 while closed and brought to 30*SR when
				// opened by the place button.
				if(!ShowWinPlacePlace){

					windowRect2.x = Screen.width/2; 

					windowRect2.y = 10030;

					windowRect2.width = 280;

					windowRect2.height = Screen.height-40; 

				}

				if (ShowWinPlacePlace) {
					
					windowRect2.x = Screen.width/2; 

					windowRect2.y = 30*SR;

					windowRect2.width = 280*SR;

					windowRect2.height = Screen.height-40; 
					
				}

				
				windowRect2 = GUILayout.Window(2, windowRect2, DoMyWindowPlace, "Place: (to scroll->swipe up/down)");


				if (ShowWinPlaceStage) {
					
					windowRect1.x = Screen.width / 4f; 

					windowRect1.y = Screen.height / 14f; 

					windowRect1.width = (5f/7)*Screen.width;
					
					windowRect1.height = (6f/7)*Screen.height; 
					
				}
				windowRect1 = GUILayout.Window(1, windowRect1, DoMyWindowStage, "Stage: (to scroll->swipe up/down)");
				
				// This is set after window 0 has been drawn in this pass, so a new message first
				// appears on the next GUI pass.
				if (ShowWinPlace) {

					windowRect.x = Screen.width / 4f/1; 

					windowRect.y = Screen.height / 4f/1; 

					windowRect.width = Screen.width/2f;

					windowRect.height = Screen.height / 4f; 
					
				}
				GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));


				// Read before the header and the server update gate below use it.
				countOfPlayersX = PhotonNetwork.countOfPlayers;	

				
				GUILayout.Space(5*SR);


				//Level up toggle --------------
				GUILayout.BeginHorizontal();
				
				// tempX carries the level-up choice down to the create button and the fee
				// calculation. The filter toggles reuse it afterwards, so the create block must
				// stay above them.
				bool tempX = false;
				
				// In level-up mode the set-up level is pinned to the own level each frame, and the
				// label shows the step, for example "Green" to "Black" with the fee.
				if (Golevelup){
					
					tempX = true;
					
					IntLevel=IntLevelO;
					
					Stlevel =LevelSt(IntLevel);
					
					GUILayout.Label(" (*) LEVEL UP : ''"+LevelSt(IntLevelO)+"''->''"+LevelSt(IntLevelO+1)+"'' (-"+levelupfee+" c.)",GUILayout.Width(430*SR));

				} else {

					GUILayout.Label("CHALLENGE & FIGHT / LEVEL UP ",GUILayout.Width(230*SR));
					
					if (!HideChan) {
				
						// A change from off to on resets the level to the own level and turns the
						// free-fight toggle off, because a room has only one type.
						tempX = GUILayout.Toggle(toggleBool,toggleST,GUILayout.Width(250*SR));
						
						if (tempX != toggleBool) {
							
							if (tempX==false) {
								toggleST=" (TAP ME to level-up)";
								
							} else {
								
								IntLevel=IntLevelO;
								
								Stlevel =LevelSt(IntLevel);
								
								toggleBoolM= false;
								
								toggleST=" (*) LEVEL UP : ''"+LevelSt(IntLevelO)+"''->''"+LevelSt(IntLevelO+1)+"'' (-"+levelupfee+" c.)";
								
							}
							
							toggleBool = tempX;

						} else {
							
							if (toggleBool==false)
								toggleST=" (TAP ME to level-up)";
							
						}
					}
				}
				
				GUILayout.EndHorizontal();
				
				string ss = string.Empty;

				if (showfight == "1") {
										
					ss = "Challenging:";
				} else {
					
					ss = "Challenging/Fighting:";
				}


				GUILayout.BeginHorizontal();
				// Shows the site name, players online and the number of listed rooms.
				GUILayout.Label("(Site: "+NameidZ+")"+string.Format(" (Players online: {0} "+ss+" {1}",countOfPlayersX,PhotonNetwork.countOfRooms)+")",GUILayout.Width(330*SR));
				

				string showToggleST = string.Empty;

				if (HideChan)
						showToggleST = "Show challenge set-up";
				else
						showToggleST = "Hide challenge set-up";
				// Hiding the set-up row also hides the level-up toggle, and tempX then stays
				// false.
				if (GUILayout.Button(showToggleST, GUILayout.Height (30 * SR), GUILayout.Width (150 * SR))) { 
			
						HideChan = !HideChan;

				}

				GUILayout.EndHorizontal();

				// This scroll view wraps everything from here to the end of the area, including
				// the inner room-list scroll view.
				scrollPosE = GUILayout.BeginScrollView(scrollPosE);


				if (!HideChan) {

						//for create a set
						GUILayout.BeginHorizontal ();
			
						GUILayout.Label (string.Empty, GUILayout.Width (10 * SR));
			
						if (Golevelup) {   //if  level up the belt whatever
								if (GUILayout.Button ("Level: " + Stlevel, GUILayout.Height (40 * SR), GUILayout.Width (216 * SR))) {
					
										IntLevel = IntLevelO;
										Stlevel = LevelSt (IntLevel);
					
								}
						} else {
					
								// Lowering the level is clamped at 1 (White) and turns level-up
								// off, since level-up rooms always use the own level.
								if (GUILayout.Button ("Level -", GUILayout.Height (40 * SR), GUILayout.Width (70 * SR))) {
										if (IntLevel > 1) {
						
												IntLevel -= 1;
												Stlevel = LevelSt (IntLevel);
						
												toggleBool = false;   //if create a set
						
										}
								}
				
								// The middle button shows the current level; clicking it resets
								// the level to the own level.
								if (GUILayout.Button (Stlevel, GUILayout.Height (40 * SR), GUILayout.Width (70 * SR))) {
					
										IntLevel = IntLevelO;
					
										Stlevel = LevelSt (IntLevel);
					
								}
				
				
								// There is no upper bound here. A level above the own level is
								// refused when the create button is pressed.
								if (GUILayout.Button ("Level +", GUILayout.Height (40 * SR), GUILayout.Width (70 * SR))) {
					
										IntLevel += 1;
					
										Stlevel = LevelSt (IntLevel);
					
										toggleBool = false;   //if create a set
					
								}
						}
			
						GUILayout.Label (string.Empty, GUILayout.Width (20 * SR));
			
			
						// Rounds are clamped to 1 to 4. The label shows the previous frame's
						// rnd_ss.
						if (GUILayout.Button ("Round -", GUILayout.Height (40 * SR), GUILayout.Width (70 * SR))) 
								if (IntRound > 1)
										IntRound -= 1;
			
						if (IntRound == 4) {
								GUILayout.Label (" ''4'' : 4 Min./Rnd." + rnd_ss, GUILayout.Width (150 * SR));
						} else {
								GUILayout.Label (" ''" + IntRound.ToString () + "'' : " + IntRound.ToString () + " Min./Rnd." + rnd_ss, GUILayout.Width (150 * SR));
						}
			
						if (GUILayout.Button ("Round +", GUILayout.Height (40 * SR), GUILayout.Width (70 * SR))) 
								if (IntRound < 4)
										IntRound += 1;
			
						bool tempM;
			
						if (Golevelup == false) {
								GUILayout.Label (string.Empty, GUILayout.Width (20 * SR));
					
					
								// Turning the free toggle on also turns level-up off. Because
								// tempX was already read this frame, the change takes effect on
								// the next frame.
								tempM = GUILayout.Toggle (toggleBoolM, toggleSTM, GUILayout.Height (20 * SR), GUILayout.Width (250 * SR));
					
								if (tempM != toggleBoolM) {
						
										if (tempM == false) {
												toggleSTM = " Not free to fight (TAP ME)";
							
										} else {
												toggleSTM = " (!) Free, fight with any level";
												toggleBool = false;
							
										}
						
										toggleBoolM = tempM;
						
								} else {
						
										if (toggleBoolM == false)
												toggleSTM = " Not free to fight (TAP ME)";
						
								}
						} else {
								
								// In level-up mode the free option is not offered, so the room
								// type is decided by tempX alone.
								tempM=false;
						}

			
						GUILayout.EndHorizontal ();
			
						GUILayout.BeginHorizontal ();
			
			
						GUILayout.Label (string.Empty, GUILayout.Width (SR * 10));
			
						// Steps backward through E01 to E11 and wraps, so E01 goes to E11.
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
					
								}
					
						}
			
						// Opens the stage window, where picking a picture sets StageX directly.
						if (GUILayout.Button (StageX, GUILayout.Height (SR * 40), GUILayout.Width (SR * 70)))
								ShowWinPlaceStage = true;
			
			
						// Steps forward and wraps, so E11 goes back to E01.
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
					
								}
					
						}
			
			
						GUILayout.Label (string.Empty, GUILayout.Width (SR * 20));
			
						// Walks the stake back down: 40, 20, 10, 5, 0. Any other value above 5 is
						// halved.
						if (GUILayout.Button ("Bonus -", GUILayout.Height (SR * 40), GUILayout.Width (SR * 70))) {
						
								if (IntBonus == 5) {
						
										IntBonus = 0;
						
								} else if (IntBonus > 5) {
						
										IntBonus = IntBonus / 2;
						
								}
						}
			
			
						GUILayout.Label ("win/lose''" + IntBonus + "'' c. from the opponent", GUILayout.Width (SR * 150));
			
						// Doubling 0 gives 0, which the next check turns into 5. Each press then
						// goes 5, 10, 20, 40, and at 40 it stays.
						if (GUILayout.Button ("Bonus +", GUILayout.Height (SR * 40), GUILayout.Width (SR * 70))) {
						
								if (IntBonus < 40)
										IntBonus *= 2;
						
								if (IntBonus == 0)
										IntBonus = 5;
						}
			
			
						string CreateST = string.Empty;
			
						// Fees are reset every frame so that values from a list row drawn in the
						// previous frame don't leak into the set-up row.
						FeeLevelUpTemp=0;
						FeeHost=0;
			
						BonusWon = 0;
			
						if (tempX)
								FeeLevelUpTemp = levelupfee;
			
						CreateST = "CREATE A CHALLENGE ";
			
						// Example: hostfee 10, level-up fee 20 and round3pfee 5 with 3 rounds and
						// level-up on gives FeeHost 35.
						switch (IntRound) {
				
						case 1:
								FeeHost = hostfee + FeeLevelUpTemp;
								CreateST = CreateST + "-" + FeeHost + " c.";
								BonusWon = wonbonus;
								rnd_ss = " The winner +" + wonbonus + "c. from BBVS";
								break;
							
						case 2:
								FeeHost = hostfee + FeeLevelUpTemp + (round2pfee);
								CreateST = CreateST + "-" + FeeHost + " c.";
								BonusWon = wonbonus2;
								rnd_ss = " The winner +" + wonbonus2 + "c. from BBVS";
								break;
							
						case 3:
								FeeHost = hostfee + FeeLevelUpTemp + (round3pfee);
								CreateST = CreateST + "-" + FeeHost + " c.";
								BonusWon = wonbonus3;
								rnd_ss = " The winner +" + wonbonus3 + "c. from BBVS";
								break;
							
						case 4:
								FeeHost = hostfee + FeeLevelUpTemp + (round4pfee);
								CreateST = CreateST + "-" + FeeHost + " c.";
								BonusWon = wonbonus4;
								rnd_ss = " The winner +" + wonbonus4 + "c. from BBVS";
								break;
				 
						}
			
			
						GUILayout.Label (string.Empty, GUILayout.Width (SR * 20));
			
			
						if (GUILayout.Button (CreateST, GUILayout.Height (SR * 40), GUILayout.Width (SR * 250))) {
				
								// The checks run in order and the first failing one only sets a
								// message: bonus while mx <= mexp, level-up at max level, bonus at
								// White, too few coins for fee plus stake, and level above the own
								// level.
								if ((IntBonus > 0 && mx <= mexp)) {
										MsgSt = "Can't challenge! from this device, it has not enough experiences to fight for bonus, please check the setting of Bonus, or fight more to learn experience...";
										ShowWinPlace = true;
								} else if (LevelMaxGain && tempX) {
										MsgSt = "Your level ''" + LevelSt (IntLevel) + "'' reached max level of this mode, please challenge without ''level-up'' or join tournament to level-up";
										ShowWinPlace = true;
								} else if (IntBonus > 0 && IntLevel == 1) {
										MsgSt = "Level (White Belt) can not challenge for bonus (bonus's just available for ''Green Belt'' or above), please check the setting of Level and Bonus!";
										ShowWinPlace = true;
								} else if (CoinB < FeeHost + IntBonus) {
					
										// The stake counts toward the balance check, so 40 coins
										// with fee 35 and stake 10 is refused.
										if (IntBonus > 0) {
							
												MsgSt = "You have not enough coins (c.) to challenge (c. balance: " + CoinB + " < fee: " + FeeHost + " + bonus to gain: " + IntBonus + ")";
						
										} else {
							
												MsgSt = "You have not enough coins (c.) to challenge (c. balance: " + CoinB + " < fee: " + FeeHost + ")";
						
										}
					
										ShowWinPlace = true;
										ShowWinPlaceConfirm = false;
					
								} else if (IntLevel > IntLevelO) {
					
										MsgSt = "You can not challenge, because your level (" + LevelSt (IntLevelO) + ") is lower than your level requested (" + LevelSt (IntLevel) + "), please check the level.";
										ShowWinPlace = true;
										ShowWinPlaceConfirm = false;
					
								} else {
							
										// These keys are written just before the request. The
										// reload after the room is created keeps them, because
										// Start skips zeroing when a room is present.
										PlayerPrefs.SetString ("19", DeEnCryp.Md5XSum ("19", FeeHost.ToString ())); // Fee
					
										PlayerPrefs.SetString ("17", DeEnCryp.Md5XSum ("17", BonusWon.ToString ())); // expected gain
					
										PlayerPrefs.SetString ("122", DeEnCryp.Md5XSum ("122", IntBonus.ToString ())); // O
					
										// Only these property keys are sent to the lobby listing,
										// which HasRoomProps and the room list read.
										string[] room_PropsInLobby = {
												"code",
												"player",
												"fighter",
												"level",
												"from",
												"stage",
												"round",
												"bonus",
												"type",
												"OS",
												"lock",
												"status",
												"fight"
												
								};
					

										System.Collections.Hashtable customRoomProperties = new System.Collections.Hashtable ();
					
									
										string codeX = string.Empty;

					
										// Guests create rooms with an empty code, so no typed text
										// can match them through FIGHT BY ID, which needs
										// non-blank text.
										if (GuestST != "1") {

												// Appends one digit from 0 to 8, since int
												// Random.Range excludes 9. The join paths recognise
												// the player's own room by dropping that last
												// character and comparing the rest with ID.
												codeX = ID + "" + Random.Range (0, 9).ToString ();

										} else {
												
												codeX = string.Empty;

										}

										customRoomProperties.Add ("code", codeX);

										customRoomProperties.Add ("player", User);
					
										customRoomProperties.Add ("fighter", Opp);
					
										customRoomProperties.Add ("level", IntLevel.ToString ());
					
										// "from" is taken raw from "Place", while the place filter
										// compares against StPlace, which comes from the decoded
										// "CPlace".
										customRoomProperties.Add ("from", PlayerPrefs.GetString ("Place"));
					
										customRoomProperties.Add ("stage", StageX);
										StageY = StageX;
					
					
										customRoomProperties.Add ("round", IntRound.ToString ());
					
					
										customRoomProperties.Add ("bonus", IntBonus.ToString ());
					
										// Type "0" is a level-up room, "1" a regular challenge and
										// "-1" a free fight. The list hides any type above 1.
										if (tempX) {
												customRoomProperties.Add ("type", "0");
					
										} else if (tempM == false) {
												customRoomProperties.Add ("type", "1");
					
										} else {
												customRoomProperties.Add ("type", "-1");
						
										}
					
										customRoomProperties.Add ("OS", "And");
					
										customRoomProperties.Add ("lock", "0");
					
										// The status text is appended to the FIGHT button of this
										// room in other players' lists.
										customRoomProperties.Add ("status", " (" + lovecntst + " okays)");
					
										customRoomProperties.Add ("fight", "0");
										
					
										// The room's name equals codeX. OnCreatedRoom then starts
										// MoveToGameScene.
										PhotonNetwork.CreateRoom (codeX, true, true, 2, customRoomProperties, room_PropsInLobby); //open, vis,  2players
					
										gogogo = true;
								}
						}


						GUILayout.EndHorizontal ();
				}//create


				// Runs once, only after players are counted and SecCntX has reached 4.
				// CancelInvoke stops SecCnt at that point, so SecCntX stops counting too.
				if (runonetimeWWWUpdateSrv && countOfPlayersX>0 && SecCntX >= 4) {
			
					CancelInvoke("SecCnt");
			
					// Below 100 players: send if an int in 0 to n-1 is at most 2*round(1000/n).
					// With 46 players that is 44, so 45 of 46 draws send; with 99 it is 20, so 21
					// of 99 do. Up to 45 players it always sends.
					if (countOfPlayersX < 100) {
				
						if (Random.Range (0, countOfPlayersX) <= (2 * Mathf.RoundToInt (1000f / countOfPlayersX))) {
					
							StartCoroutine (WWWUpdateSrv (countOfPlayersX));
						}
				
					} else {

						// With 100 or more players, roughly 11 percent of clients send.
						if(Random.Range (0f, 100f) <= 11f){

							StartCoroutine (WWWUpdateSrv (countOfPlayersX));
						}
					}
			
					runonetimeWWWUpdateSrv=false;
				}
		

				// The first connected frame reads the list directly so it isn't empty while
				// DataPUN's first refresh is pending.
				if (runonetime) {
			
					aPUN = PhotonNetwork.GetRoomList();
					runonetime = false;
				}else{
					// Started every frame, but DataPUN does nothing while PUNrunning or a window
					// is open, so the list refreshes at most once per IntervalTime*3 seconds.
					StartCoroutine(DataPUN()); // listbox online
				}


				//Challenging List Names
				GUILayout.BeginHorizontal();

				GUILayout.Label("Challenges listed :",GUILayout.Width(SR * 120),GUILayout.Height(SR*30));

			
				// Drawn inverted: unticking the box returns false, which equals the stored false,
				// so the label becomes "Challenging only" and toggleBool6 becomes true, hiding
				// locked rooms.
				tempX = GUILayout.Toggle(!toggleBool6,"  "+toggleST6, GUILayout.Height(SR*20),GUILayout.Width(SR*170));

				if (tempX == toggleBool6) {

					if (tempX ==false) {

						toggleST6 = "Challenging only";

					} else {

						toggleST6 = "All challenging/fighting";
					}

					toggleBool6 = !tempX;

				}

				// Assigned back on every frame. While the box is unticked, the place button
				// appears and rooms are filtered by StPlace; an unset place reads "None (select)".
				tempX = GUILayout.Toggle(!toggleBool0,"  "+toggleST0, GUILayout.Height(SR*20),GUILayout.Width(SR*120));
			
				if (tempX == false) {

					toggleST0 = "From place: ";

					if(StPlace==string.Empty)StPlace="None (select)";

					if (GUILayout.Button(StPlace, GUILayout.Height(SR*30),GUILayout.Width(SR*200))) {
						ShowWinPlacePlace = true;
					}
				} else {
					toggleST0 = "From any place";
				}
			
				toggleBool0=!tempX;

				// Not offered in level-up mode or to guests. The button only acts when the typed
				// text is not blank.
				if (Golevelup == false && GuestST!="1") {
					if (GUILayout.Button("FIGHT BY ID",GUILayout.Height(SR*30),GUILayout.Width(SR*100)) && roomName.ToString().Trim()!=string.Empty){

						FeeLevelUpTemp=0;

						foreach (RoomInfo game in aPUN) {
							if (!HasRoomProps(game))
								continue;

							// Types 0, 1 and -1 all pass the check of at most 1. Rooms made here
							// have names equal to their codes.
							if (game.customProperties["code"].ToString()==roomName.ToString() && int.Parse(game.customProperties["type"].ToString())<=1) { //lobby's code


								// A locked room sets the message and ends the search with break.
								if(game.customProperties["lock"].ToString()=="1"){

									MsgSt = "Can't join, because they are fighting ...";	

									ShowWinPlace = true;
									break;
								}


								round = game.customProperties["round"].ToString();
								IntBonusX= int.Parse(game.customProperties["bonus"].ToString());
								IntLevelX = int.Parse(game.customProperties["level"].ToString());


								// Rooms created here are named ID plus one digit, so dropping the
								// last character and comparing with ID finds the player's own
								// room. Names of 20 or more characters skip this check.
								if (game.name.Length<20 && ID == (game.name.Substring(0, game.name.Length - 1))){//get code from opp
								
									MsgSt = "Can't join, because you can not fight with yourself in online mode";	
								
									ShowWinPlace = true;
									break;
								} 


								// The same mx/mexp comparison as the create button, applied to the
								// room's stake.
								if(IntBonusX>0 && mx <= mexp){

									MsgSt = "Can't join!, from this device, it has not enough experiences to fight for bonus, please fight more to learn experience...";	
							
									ShowWinPlace = true;
									break;

								}

						
								// A level-up room can only be joined at exactly its level, and it
								// adds the level-up fee.
								if(game.customProperties["type"].ToString()=="0"){

									if(IntLevelX != IntLevelO){

										MsgSt = "Can't join, because it's a Level-up fight for ''"+LevelSt(IntLevelX)+"'' to ''"+LevelSt(IntLevelX+1)+"'' belt.";	
									
										ShowWinPlace = true;
									
										break;
									
									}
									
									FeeLevelUpTemp=levelupfee;
									
								}
						
		
								// Example: round "2" with fightfee 10, round2pfee 3 and level-up
								// fee 20 gives FeeHost 33 and BonusWon wonbonus2.
								switch(round){
							
								case "1":
									FeeHost = fightfee+FeeLevelUpTemp;
									BonusWon = wonbonus;
				
									break;
							
								case "2":
									FeeHost = fightfee + (round2pfee) + FeeLevelUpTemp;
									BonusWon = wonbonus2;
									break;
							
								case "3":
									FeeHost = fightfee + (round3pfee) + FeeLevelUpTemp;
									BonusWon = wonbonus3;
									break;
							
								case "4":
									FeeHost = fightfee + (round4pfee) + FeeLevelUpTemp;

									BonusWon = wonbonus4;
									break;

								}

						
								//2. check fee and send answering
						
								if (CoinB < (FeeHost+IntBonusX)){

									// The room's stake counts toward the balance check, as it does
									// when creating.
									if (IntBonusX > 0) {
								
										MsgSt= "You have not enough coins (c.) to fight (c. balance: "+CoinB+" < fee: "+FeeHost+" + bonus to gain: "+IntBonusX+")";

									}else{
								
										MsgSt= "You have not enough coins (c.) to fight (c. balance: "+CoinB+" < fee: "+FeeHost+")";

									}
							
									ShowWinPlace = true;
									ShowWinPlaceConfirm = false;
							
							
								}else if(game.customProperties["type"].ToString()=="-1") {

									// Here IntLevel is the set-up row's level. With a stake, a
									// White own level below the set-up level is refused, as is a
									// set-up level of White at or below the own level.
									if (IntBonusX>0) {

										if (IntLevelO == 1 && IntLevelO < IntLevel) {

											MsgSt = "Your current or setup level (White Belt) can not fight for bonus (bonus's just available for ''Green Belt'' or above)!";

											ShowWinPlace = true; 
											break;
										}else if (IntLevel==1 && IntLevelO >= IntLevel) {

											MsgSt = "Your current or setup level (White Belt) can not fight for bonus (bonus's just available for ''Green Belt'' or above)!";
									
											ShowWinPlace = true; 
											break;
										}

									}


									// The same keys as when creating are written before joining,
									// so the fight scene finds them after the reload.
									PlayerPrefs.SetString("19",DeEnCryp.Md5XSum("19",FeeHost.ToString())); // Fee
							
							
									PlayerPrefs.SetString("17",DeEnCryp.Md5XSum("17",BonusWon.ToString())); // expected gain

									PlayerPrefs.SetString("122",DeEnCryp.Md5XSum("122",IntBonusX.ToString()));
							
							
									game.customProperties["lock"] = "1";							
							

									// Key "91" gets the lower of the own level and the set-up
									// level: own 3 with set-up 2 stores 2.
									if (IntLevelO < IntLevel) {
								
										PlayerPrefs.SetString("91",DeEnCryp.Md5XSum("91",IntLevelO.ToString()));
								
									}else{

										PlayerPrefs.SetString("91",DeEnCryp.Md5XSum("91",IntLevel.ToString()));
									}

									// The stage comes from the room, so both players load the same
									// stage scene.
									StageY=game.customProperties["stage"].ToString();
							
									PhotonNetwork.JoinRoom(roomName);


									gogogo=true;

							
								}else{
							
									// For regular and level-up rooms, an opponent above the own
									// level can't be joined.
									if (IntLevelX > IntLevelO) {
								
										MsgSt = "You can not fight, because your level (" + LevelSt(IntLevelO) + ") is lower than your opponent's ("+ LevelSt(IntLevelX) +")";

								
										ShowWinPlace = true;
										ShowWinPlaceConfirm = false;
								
								
										break;
									} else {
								
										PlayerPrefs.SetString("19",DeEnCryp.Md5XSum("19",FeeHost.ToString())); // Fee

								
										PlayerPrefs.SetString("17",DeEnCryp.Md5XSum("17",BonusWon.ToString())); // expected gain

										PlayerPrefs.SetString("122",DeEnCryp.Md5XSum("122",IntBonusX.ToString()));
								
								
										// For these types, key "91" stores the room's level rather
										// than the set-up level.
										PlayerPrefs.SetString("91",DeEnCryp.Md5XSum("91",IntLevelX.ToString()));

										game.customProperties["lock"] = "1";
								

										StageY=game.customProperties["stage"].ToString();	//to load level
										PhotonNetwork.JoinRoom(roomName);	
								
								
										gogogo=true;
								
									}
						
								}
					

								// Only the first room whose code matches is handled.
								break;
							}
						
						}
					
					}
					// Drawn after the button, so text typed in this frame is used on the next
					// click.
					roomName = GUILayout.TextField(roomName,GUILayout.Width(SR*100),GUILayout.Height(SR*30));
				}	
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
			
			
				// Level-up mode forces the level filter off and, further down, the level-up-only
				// filter on.
				if (Golevelup) {
				
					toggleBool1=false;
				
				} else {
				
					tempX = GUILayout.Toggle(!toggleBool1,"  "+toggleST1, GUILayout.Height(SR*20),GUILayout.Width(SR*145));
					if (tempX == toggleBool1) {
					
						if (tempX ==false) {
							toggleST1 = "Level above-set";
						} else {
							toggleST1 = "Any level";
						}
					
						toggleBool1 = !tempX;
					}
				}


				tempX = GUILayout.Toggle(!toggleBool2,"  "+toggleST2, GUILayout.Height(SR*20),GUILayout.Width(SR*160));
				if (tempX == toggleBool2) {
				
					if (tempX ==false) {
						toggleST2 = "Round above-set";
					} else {
						toggleST2 = "Any round";
					}
				
					toggleBool2 = !tempX;
				}
				tempX = GUILayout.Toggle(!toggleBool3,"  "+toggleST3, GUILayout.Height(SR*20),GUILayout.Width(SR*145));

				if (tempX == toggleBool3) {
				
					if (tempX ==false) {
						toggleST3 = "Stage above--set";
					} else {
						toggleST3 = "Any stage";
					}

					toggleBool3 = !tempX;
				}

				// toggleBool4 true keeps only rooms of type "0" in the list.
				if (Golevelup) {
				
					toggleBool4=true;
				
				} else {
				
					tempX = GUILayout.Toggle(!toggleBool4,"  "+toggleST4, GUILayout.Height(SR*20),GUILayout.Width(SR*160));
				
					if (tempX == toggleBool4) {
					
						if (tempX ==false) {
						
							toggleST4 = "(*)Level-up only";
						
						} else {
						
							toggleST4 = "(*)Level-up included ";
						
						}
					
						toggleBool4 = !tempX;
					
					}
				}

				tempX = GUILayout.Toggle(!toggleBool5,"  "+toggleST5, GUILayout.Height(SR*20),GUILayout.Width(SR*160));
			
				if (tempX == toggleBool5) {
				
					if (tempX ==false) {
					
						toggleST5 = "Bonus above-set";
					
					} else {
					
						toggleST5 = "Any Bonus";
					
					}
				
					toggleBool5 = !tempX;
				
				}
			
		
				GUILayout.EndHorizontal();			

			
				// Column headers; the row widths below must match these for the columns to line
				// up.
				GUILayout.BeginHorizontal(); // online list of rooms
				GUILayout.Label("ID",GUILayout.Width(SR*70));
				GUILayout.Label("FIGHTER_PLAYER",GUILayout.Width(SR*220));
				GUILayout.Label("LEVEL",GUILayout.Width(SR*55));
				GUILayout.Label("FROM",GUILayout.Width(SR*150));
				GUILayout.Label("STAGE",GUILayout.Width(SR*50));
				GUILayout.Label("ROUND",GUILayout.Width(SR*50));
				GUILayout.Label("BONUS",GUILayout.Width(SR*55));
				GUILayout.Label("OS",GUILayout.Width(SR*40));
				GUILayout.Label("STATUS",GUILayout.Width(SR*100));
				GUILayout.EndHorizontal();


				// The list is skipped entirely when no rooms are listed.
				if (aPUN.LongLength == 0) {} else {

				
					// While a window is open the room list is not drawn, so its buttons can't be
					// clicked behind the window.
					if ( !ShowWinPlace && !ShowWinPlaceStage && !ShowWinPlacePlace && (Listrunning==false) ) {

						scrollPos = GUILayout.BeginScrollView(scrollPos); // slide

						int cintX = 0;
					
					
						foreach (RoomInfo game in aPUN) {

							bool doitX = HasRoomProps(game);


							// Each filter can only clear doitX, so a room is shown only if every
							// active filter passes. Level, round, stage and bonus filters compare
							// against the set-up row's values.
							if (doitX && int.Parse(game.customProperties["type"].ToString())>1)
								doitX =false;

							if (doitX && toggleBool0 && game.customProperties["from"].ToString()!=StPlace)
								doitX =false;

							if (doitX && toggleBool6 && game.customProperties["lock"].ToString()=="1")
								doitX =false;

							if (doitX && toggleBool1 && game.customProperties["level"].ToString()!=IntLevel.ToString())
								doitX =false;

							if (doitX && toggleBool2 && game.customProperties["round"].ToString()!=IntRound.ToString() )
								doitX =false;

							if (doitX && toggleBool3 && game.customProperties["stage"].ToString()!=StageX)
								doitX=false;

							if (doitX && toggleBool4 && game.customProperties["type"].ToString() != "0")
								doitX =false;

							if (doitX && toggleBool5 && game.customProperties["bonus"].ToString()!=IntBonus.ToString())
								doitX =false;

						
							if (doitX) {
								cintX +=1;

								// Counts shown rows and stops at the first match beyond the limit,
								// so RecLimit 50 shows at most 50 rows.
								if (cintX==RecLimit+1){
									break;
								}


								GUILayout.BeginHorizontal();
							
							
								round = game.customProperties["round"].ToString();
							
								IntBonusX= int.Parse(game.customProperties["bonus"].ToString());
							
								IntLevelX = int.Parse(game.customProperties["level"].ToString());
							
							
								// Long, non-code names are not shown as IDs.
								if (game.name.Length>20)
									GUILayout.Label(string.Empty,GUILayout.Width(SR*70));
								else
									GUILayout.Label(game.name,GUILayout.Width(SR*70));
							
							
								GUILayout.Label(game.customProperties["fighter"].ToString()+" "+game.customProperties["player"].ToString(),GUILayout.Width(SR*220));
								
								// Only rooms with one player that aren't locked get a FIGHT
								// button; the rest go to the status branch below.
								if (game.playerCount == 1 && game.customProperties["lock"].ToString()=="0"){

									string ShowFE=string.Empty;

									FeeLevelUpTemp=0;
									FeeHost=0;
					
									BonusWon = 0;
								
								
									// The level cell is marked "(*)" for level-up rooms and "(!)"
									// for free rooms.
									if (game.customProperties["type"].ToString()=="0") {
									
										FeeLevelUpTemp = levelupfee;
									
										GUILayout.Label(LevelSt(IntLevelX).ToString()+"(*)",GUILayout.Width(SR*55));
									
									}else if (game.customProperties["type"].ToString()=="-1") {
										GUILayout.Label(LevelSt(IntLevelX).ToString()+"(!)",GUILayout.Width(SR*55));
									
									}else {
									
										GUILayout.Label(LevelSt(IntLevelX).ToString(),GUILayout.Width(SR*55));
									
									}
								
								
									GUILayout.Label(game.customProperties["from"].ToString(),GUILayout.Width(SR*150));
								
									GUILayout.Label(game.customProperties["stage"].ToString(),GUILayout.Width(SR*50));
								
									GUILayout.Label(game.customProperties["round"].ToString(),GUILayout.Width(SR*50));
								
									blbrunblink=!blbrunblink;
								
								
									if (game.customProperties["type"].ToString()=="0") {
									
										FeeLevelUpTemp = levelupfee;
									
									}
								
								
									// The same fee rule as FIGHT BY ID: fightfee plus the round
									// fee plus the level-up fee for type "0".
									switch(round){
										
									case "1":
										
										FeeHost = fightfee+FeeLevelUpTemp;
										ShowFE="FIGHT -"+FeeHost.ToString()+" c.";
										BonusWon = wonbonus;
										
										break;
									case "2":
										
										FeeHost = fightfee + (round2pfee) + FeeLevelUpTemp;
										ShowFE="FIGHT -"+FeeHost.ToString()+" c.";
										BonusWon = wonbonus2;
										
										break;
									case "3":
										FeeHost = fightfee + (round3pfee) + FeeLevelUpTemp;
										ShowFE="FIGHT -"+FeeHost.ToString()+" c.";
										BonusWon = wonbonus3;
										
										break;
									case "4":
										FeeHost = fightfee + (round4pfee) + FeeLevelUpTemp;
										ShowFE="FIGHT -"+FeeHost.ToString()+" c.";
											
										BonusWon = wonbonus4;
										
										break;

									}


									// Shows the round's winner bonus plus the room's stake, e.g.
									// "20+10.c".
									GUILayout.Label(BonusWon.ToString()+"+"+IntBonusX.ToString()+".c",GUILayout.Width(SR*50));

									if("And" == game.customProperties["OS"].ToString()){
										
										GUILayout.Label(game.customProperties["OS"].ToString(),GUILayout.Width(SR*40));
										
									}else{
										
										GUILayout.Label(OSv,GUILayout.Width(SR*40));
										
									}

								
									// The button text ends with the room's status property, which
									// the creator set to the okay count.
									ShowFE=ShowFE+game.customProperties["status"].ToString();
								
									// Same rules as FIGHT BY ID but in a different order: level-up
									// level, own room, and bonus experience are checked first,
									// then coins, then the rules for each type.
									if (GUILayout.Button(ShowFE.ToString(), GUILayout.Height(SR*37))){ //do button for fight

										//1. check level up condition
										if (game.customProperties["type"].ToString()=="0" && IntLevelX != IntLevelO) {

											MsgSt = "Can't join, because it's a Level-up fight for ''" + LevelSt(IntLevelX) + "'' to ''" + LevelSt(IntLevelX + 1) + "'' belt.";
											ShowWinPlace = true;
											break;
																				
										} else if (game.name.Length < 20 && ID == (game.name.Substring (0, game.name.Length - 1))) { //get code from opp
																				
											MsgSt = "Can't join, because you can not fight with yourself in online mode";
											ShowWinPlace = true;
											ShowWinPlaceConfirm = false;
											break;
																				
										}else if(IntBonusX>0 && mx <= mexp){
											
											MsgSt = "Can't join! from this device, it has not enough experiences to fight for bonus, please fight more to learn experience...";	
											
											ShowWinPlace = true; 

											ShowWinPlaceConfirm = false;

											break;
											
										}
										
										//2. check fee and send answering
										
										if (CoinB < (FeeHost+IntBonusX)){

											if (IntBonusX > 0) {

												MsgSt= "You have not enough coins (c.) to fight (c. balance: "+CoinB+" < fee: "+FeeHost+" + bonus to gain: "+IntBonusX+")";

											}else{

												MsgSt= "You have not enough coins (c.) to fight (c. balance: "+CoinB+" < fee: "+FeeHost+")";

											}

											ShowWinPlace = true;
											ShowWinPlaceConfirm = false;
											
											
										}else if(game.customProperties["type"].ToString()=="-1") {
								
											if (IntBonusX>0) {

												if (IntLevelO == 1 && IntLevelO < IntLevel) {

													MsgSt = "Your current or setup level (White Belt) can not fight for bonus (bonus's just available for ''Green Belt'' or above)!";

													ShowWinPlace = true; 
													
													break;
													
												} else if(IntLevel==1 && IntLevelO >= IntLevel){
												
													MsgSt = "Your current or setup level (White Belt) can not fight for bonus (bonus's just available for ''Green Belt'' or above)!";
													
													ShowWinPlace = true; 
													
													break;
												}

											}

											
											PlayerPrefs.SetString("19",DeEnCryp.Md5XSum("19",FeeHost.ToString())); // Fee
											
											
											PlayerPrefs.SetString("17",DeEnCryp.Md5XSum("17",BonusWon.ToString())); // expected gain

											PlayerPrefs.SetString("122",DeEnCryp.Md5XSum("122",IntBonusX.ToString()));
											

											game.customProperties["lock"] = "1";							
											
											
											// As in FIGHT BY ID, key "91" gets the lower of the
											// own level and the set-up level for free rooms.
											if (IntLevelO < IntLevel) {
												
												PlayerPrefs.SetString("91",DeEnCryp.Md5XSum("91",IntLevelO.ToString()));
												
											}else{
												
												PlayerPrefs.SetString("91",DeEnCryp.Md5XSum("91",IntLevel.ToString()));
											}
											
											
											StageY=game.customProperties["stage"].ToString();
											
											// Joins by the listed room's name rather than typed
											// text.
											PhotonNetwork.JoinRoom(game.name); //RoomName
											
											
											gogogo=true;
											
										}else {
											
											if (IntLevelX > IntLevelO) {
												
												MsgSt = "You can not fight, because your level (" + LevelSt(IntLevelO) + ") is lower than your opponent's ("+ LevelSt(IntLevelX) +")";
												
												ShowWinPlace = true; 
												ShowWinPlaceConfirm = false;
												
											} else {
												
												PlayerPrefs.SetString("19",DeEnCryp.Md5XSum("19",FeeHost.ToString())); // Fee
												
												
												PlayerPrefs.SetString("17",DeEnCryp.Md5XSum("17",BonusWon.ToString())); // expected gain
												
												PlayerPrefs.SetString("122",DeEnCryp.Md5XSum("122",IntBonusX.ToString()));
												
												
												PlayerPrefs.SetString("91",DeEnCryp.Md5XSum("91",IntLevelX.ToString()));
												

												game.customProperties["lock"] = "1";	
												
												
												StageY=game.customProperties["stage"].ToString();	//to load level
												PhotonNetwork.JoinRoom(game.name);	 //RoomName
												
												
												gogogo=true;
												
											}

										}

									}
								
								}else {


									// Busy rows still compute the winner bonus for their detail
									// cells.
									switch(round){
									
									case "1":

										BonusWon = wonbonus;
										
										break;
									case "2":

										BonusWon = wonbonus2;
										break;
									case "3":

										BonusWon = wonbonus3;
										break;
									case "4":

										BonusWon = wonbonus4;
										break;
									}


									// Flipped by each refresh, so a busy row switches between
									// details with "Fighting..." and the plain status text.
									if (boolShowStatus) {
										if (game.customProperties["type"].ToString()=="0") {
										
											GUILayout.Label(LevelSt(IntLevelX).ToString()+"(*)",GUILayout.Width(SR*55));
										
										}else if (game.customProperties["type"].ToString()=="-1") {
										
											GUILayout.Label(LevelSt(IntLevelX).ToString()+"(!)",GUILayout.Width(SR*55));
										
										}else {
										
											GUILayout.Label(LevelSt(IntLevelX).ToString(),GUILayout.Width(SR*55));
										
										}
									
									
										GUILayout.Label(game.customProperties["from"].ToString(),GUILayout.Width(SR*150));
									
										GUILayout.Label(game.customProperties["stage"].ToString(),GUILayout.Width(SR*50));
									
										GUILayout.Label(game.customProperties["round"].ToString(),GUILayout.Width(SR*50));
									
										GUILayout.Label(BonusWon.ToString()+"+"+IntBonusX.ToString()+".c",GUILayout.Width(SR*50));
									
										GUILayout.Label(game.customProperties["OS"].ToString(),GUILayout.Width(SR*40));
									
									
										GUILayout.Label("Fighting...",GUILayout.Width(SR*100),GUILayout.Height(SR*35));
									
									}else {
									
										GUILayout.Label(game.customProperties["status"].ToString(),GUILayout.Height(SR*35));
									
									}
								
								}

							
								GUILayout.EndHorizontal();
							
							}
						
						} //foreach (RoomInfo game in aPUN)

						GUILayout.EndScrollView();
					}
				}


				GUILayout.EndScrollView(); //scrollPosE
			
			
				GUILayout.EndArea();

			} // else 1
			
		} // else connected...

	}//ngui
	
	/// <summary>
	/// Draws the place picker; the window is called every frame but has content only while it is
	/// open.
	/// </summary>
	private void DoMyWindowPlace(int windowID) { //on place
		
		if (ShowWinPlacePlace) {
			
			scrollPosO = GUILayout.BeginScrollView(scrollPosO);
			
			foreach (string xplace in places) {
				GUILayout.BeginHorizontal();
				if(GUILayout.Button(xplace, GUILayout.Width(SR*200), GUILayout.Height(SR*40))) {
					StPlace = xplace;
					// Persists the choice encoded under "CPlace", which Start restores on the next
					// load.
					PlayerPrefs.SetString("CPlace",DeEnCryp.Md5XSum("CPlace",xplace));
					
					ShowWinPlacePlace=false;
					
				}
				GUILayout.EndHorizontal();
				
			}
			
			GUILayout.EndScrollView();
			
			if(GUILayout.Button("Close", GUILayout.Width(SR*100), GUILayout.Height(SR*30))) {
				
				ShowWinPlacePlace=false;

			}
			
		}
		
	}


	/// <summary>
	/// Draws the stage picker. Picking or closing also sets ShowWinPlaceStageOK, which is not read
	/// in this class.
	/// </summary>
	private void DoMyWindowStage(int windowID) { //on stages
		if (ShowWinPlaceStage) {
			
			scrollPos1 = GUILayout.BeginScrollView(scrollPos1);
			
			
			GUILayout.BeginHorizontal();
			// Each picture button is a sixth of the screen width wide and SR*height/6 high: on
			// 1920x1080 with SR 1.9, that is 320 by 342. The text beside it is about 0.44 of the
			// width.
			if(GUILayout.Button(E01_Texture,GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E01";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			GUILayout.Label("E01 : somewhere in Russia",GUILayout.Width(1*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E02_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E02";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			
			GUILayout.Label("E02 : somewhere in NewYork", GUILayout.Width(1*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E03_Texture,GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E03";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			
			GUILayout.Label("E03 : elec. shock!, somewhere in Italy ", GUILayout.Width(1*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E04_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E04";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			
			GUILayout.Label("E04 : elec. shock board!, somewhere in Berlin", GUILayout.Width(1*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E05_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E05";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			
			GUILayout.Label("E05 : somewhere in Moscow", GUILayout.Width(1f*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E06_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E06";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			
			GUILayout.Label("E06 : somewhere in Paris", GUILayout.Width(1f*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E07_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E07";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			GUILayout.Label("E07 : somewhere in London ", GUILayout.Width(1f*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E08_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E08";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			
			
			GUILayout.Label("E08 : electric pole, somewhere in Sydney ", GUILayout.Width(1f*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E09_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E09";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			
			GUILayout.Label("E09 : somewhere in China ", GUILayout.Width(1f*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E10_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E10";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			
			GUILayout.Label("E10 : somewhere in Japan ", GUILayout.Width(1f*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(E11_Texture, GUILayout.Width(Screen.width*5f/6f/2.5f*0.5f), GUILayout.Height(SR/2*Screen.height*5/6f/2.5f))) {
				StageX = "E11";
				
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
				
			}
			GUILayout.Label("E11 : somewhere in San Francisco", GUILayout.Width(1f*Screen.width*3f/4f/1.7f), GUILayout.Height(SR/2*Screen.height*3f/4f/2));
			GUILayout.EndHorizontal();
			
			
			GUILayout.EndScrollView();
			
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button("Close",GUILayout.Width(SR*70),GUILayout.Height(SR*40))) {
				ShowWinPlaceStage=false;
				ShowWinPlaceStageOK = true;
			}

			GUILayout.EndHorizontal();
			
		}
		
	}
	
	
	/// <summary>
	/// Message window: shows MsgSt with OK, and Cancel only while ShowWinPlaceConfirm is set;
	/// either button hides it.
	/// </summary>
	private void DoMyWindow(int windowID) { //on window
		
		GUILayout.BeginHorizontal();

		GUILayout.Label("  "+MsgSt);

		GUILayout.EndHorizontal();
		
		
		GUILayout.BeginHorizontal();
		
		
		// Spacer of SR*width/4-120, for example 792 on a 1920-wide screen with SR 1.9.
		GUILayout.Label("  "	,GUILayout.Width(SR*Screen.width/2/2-120));
		
		if(GUILayout.Button("OK",GUILayout.Width(SR*200),GUILayout.Height(SR*40))) {
			ShowWinPlace=false;
			
			ShowWinPlaceOK = true;
			
		}
		
		
		if(ShowWinPlaceConfirm) {
			if(GUILayout.Button("Cancel",GUILayout.Width(SR*200),GUILayout.Height(SR*40))) {
				ShowWinPlace=false;
				
				ShowWinPlaceCancel = true;
				
			}
		}
		
		GUILayout.EndHorizontal();

	}

	public bool Listrunning = false;
	/// <summary>
	/// Also flips boolShowStatus and OSv, so busy rows and OS cells change with each refresh. Each
	/// call starts at most one wait, guarded by PUNrunning.
	/// </summary>
	IEnumerator DataPUN() { // PhotonNetwork.GetRoomList() is static, need time to update
		
		if (!ShowWinPlace && !ShowWinPlaceStage && !ShowWinPlacePlace && !PUNrunning) {
			
			PUNrunning= true;
			
			boolShowStatus=!boolShowStatus;
			aPUN = PhotonNetwork.GetRoomList();
			
			if (OSv=="iOS") {
				OSv="ios";
			}else {
				OSv="iOS";
			}

			// WaitForSeconds counts scaled time, so with the timeScale of 3 set in Start,
			// IntervalTime 2 waits about 2 real seconds.
			yield return new WaitForSeconds(IntervalTime*3f);

			PUNrunning=false;
			
		} //if
		
	} //IEnumerator

	IEnumerator Listoffight() {
		yield return null;
	}
	
	/// <summary>
	/// Set in Start from the "NA" key and not changed afterwards.
	/// </summary>
	public bool Golevelup= false;

	/// <summary>
	/// Holds the "guiProperties" object whose guiText shows the header.
	/// </summary>
	GameObject prop;
	/// <summary>
	/// Set in Start when the own level is at maxlevel or above; checked with tempX by the create
	/// button.
	/// </summary>
	bool LevelMaxGain = false;
	public bool HideChan = false;
	/// <summary>
	/// Incremented by SecCnt until the server update gate in OnGUI cancels the repeat.
	/// </summary>
	int SecCntX = 0;
	int lovecnt = 0;

	void SecCnt() {
				SecCntX += 1;

		}


	//for photon  --------------------------------------	
	#region Other Callbacks
	//
	// Other Callbacks -----------
	//
	void OnJoinedRoom() {	
		
		// Joining, or a creator's room becoming ready, starts the move to the stage scene.
		StartCoroutine(MoveToGameScene());										
	}
	void OnCreatedRoom() { Debug.Log("OnCreatedRoom");
		
				StartCoroutine(MoveToGameScene());

	}
	
	/// <summary>
	/// Clearing gogogo brings the lobby controls back.
	/// </summary>
	void OnPhotonJoinRoomFailed() { Debug.Log("OnPhotonJoinRoomFailed");
		gogogo = false;
	}
	
	void OnDisconnectedFromPhoton() { 
		Debug.Log("Disconnected from Photon."); 
	}
	
	/// <summary>
	/// Makes OnGUI show the retry button while the state still reads Connecting or Initializing.
	/// </summary>
	void OnFailedToConnectToPhoton(object parameters) { connectFailed = true; 
		Debug.Log("OnFailedToConnectToPhoton. StatusCode: " + parameters); 
	}
	
	#endregion
	
	
	/// <summary>
	/// Waits frame by frame until PhotonNetwork.room is set, then reloads this scene and adds the
	/// stage scene.
	/// </summary>
	IEnumerator MoveToGameScene() {																
		
		while (PhotonNetwork.room == null) {											
			yield return 0;
		}

		// Incoming Photon messages stay queued during the loads until isMessageQueueRunning is set
		// back to true.
		PhotonNetwork.isMessageQueueRunning = false;

		// The reload runs Start again with a room present, so the fee keys written before the
		// request are kept.
		Application.LoadLevel (Application.loadedLevelName);//for reload data
		
		// StageY is the created stage or the joined room's stage, for example "bbE03".
		Application.LoadLevelAdditive ("bb" + StageY);
	}	
	
	public void DisconnectFromPhotonNow() {
		Debug.Log("Disconnecting from Photon.");										
		PhotonNetwork.Disconnect();														
	}
	
	/// <summary>
	/// Builds the 258-entry place list for the place window; the array size must stay one above the
	/// last index.
	/// </summary>
	void StartX() {
		places = new string[258];
		places[0] = "Afghanistan";
		places[1] = "Akrotiri";
		places[2] = "Albania";
		places[3] = "Algeria";
		places[4] = "American Samoa";
		places[5] = "Andorra";
		places[6] = "Angola";
		places[7] = "Anguilla";
		places[8] = "Antarctica";
		places[9] = "Antigua and Barbuda";
		places[10] = "Argentina";
		places[11] = "Armenia";
		places[12] = "Aruba";
		places[13] = "Ashmore &Cartier Is.";
		places[14] = "Australia";
		places[15] = "Austria";
		places[16] = "Azerbaijan";
		places[17] = "Bahamas";
		places[18] = "Bahrain";
		places[19] = "Bangladesh";
		places[20] = "Barbados";
		places[21] = "Bassas da India";
		places[22] = "Belarus";
		places[23] = "Belgium";
		places[24] = "Belize";
		places[25] = "Benin";
		places[26] = "Bermuda";
		places[27] = "Bhutan";
		places[28] = "Bolivia";
		places[29] = "Bosnia & Herzegovina";
		places[30] = "Botswana";
		places[31] = "Bouvet Island";
		places[32] = "Brazil";
		places[33] = "British Indian Ocean";
		places[34] = "British Virgin Is.";
		places[35] = "Brunei";
		places[36] = "Bulgaria";
		places[37] = "Burkina Faso";
		places[38] = "Burma";
		places[39] = "Burundi";
		places[40] = "Cambodia";
		places[41] = "Cameroon";
		places[42] = "Canada";
		places[43] = "Cape Verde";
		places[44] = "Cayman Islands";
		places[45] = "Central African Rep.";
		places[46] = "Chad";
		places[47] = "Chile";
		places[48] = "China";
		places[49] = "Christmas Island";
		places[50] = "Clipperton Island";
		places[51] = "Cocos (Keeling) Is.";
		places[52] = "Colombia";
		places[53] = "Comoros";
		places[54] = "Congo, Democ. Rep.";
		places[55] = "Congo, Republic ";
		places[56] = "Cook Islands";
		places[57] = "Coral Sea Islands";
		places[58] = "Costa Rica";
		places[59] = "Cote d'Ivoire";
		places[60] = "Croatia";
		places[61] = "Cuba";
		places[62] = "Cyprus";
		places[63] = "Czech Republic";
		places[64] = "Denmark";
		places[65] = "Dhekelia";
		places[66] = "Djibouti";
		places[67] = "Dominica";
		places[68] = "Dominican Republic";
		places[69] = "Ecuador";
		places[70] = "Egypt";
		places[71] = "El Salvador";
		places[72] = "Equatorial Guinea";
		places[73] = "Eritrea";
		places[74] = "Estonia";
		places[75] = "Ethiopia";
		places[76] = "Europa Island";
		places[77] = "Falkland (Malvinas)";
		places[78] = "Faroe Islands";
		places[79] = "Fiji";
		places[80] = "Finland";
		places[81] = "France";
		places[82] = "French Guiana";
		places[83] = "French Polynesia";
		places[84] = "French S. & Antarct.";
		places[85] = "Gabon";
		places[86] = "Gambia";
		places[87] = "Gaza Strip";
		places[88] = "Georgia";
		places[89] = "Germany";
		places[90] = "Ghana";
		places[91] = "Gibraltar";
		places[92] = "Glorioso Islands";
		places[93] = "Greece";
		places[94] = "Greenland";
		places[95] = "Grenada";
		places[96] = "Guadeloupe";
		places[97] = "Guam";
		places[98] = "Guatemala";
		places[99] = "Guernsey";
		places[100] = "Guinea";
		places[101] = "Guinea-Bissau";
		places[102] = "Guyana";
		places[103] = "Haiti";
		places[104] = "Heard & McDonald Is.";
		places[105] = "Honduras";
		places[106] = "Hong Kong";
		places[107] = "Hungary";
		places[108] = "Iceland";
		places[109] = "India";
		places[110] = "Indonesia";
		places[111] = "Iran";
		places[112] = "Iraq";
		places[113] = "Ireland";
		places[114] = "Isle of Man";
		places[115] = "Israel";
		places[116] = "Italy";
		places[117] = "Jamaica";
		places[118] = "Jan Mayen";
		places[119] = "Japan";
		places[120] = "Jersey";
		places[121] = "Jordan";
		places[122] = "Juan de Nova Island";
		places[123] = "Kazakhstan";
		places[124] = "Kenya";
		places[125] = "Kiribati";
		places[126] = "Korea, North";
		places[127] = "Korea, South";
		places[128] = "Kuwait";
		places[129] = "Kyrgyzstan";
		places[130] = "Laos";
		places[131] = "Latvia";
		places[132] = "Lebanon";
		places[133] = "Lesotho";
		places[134] = "Liberia";
		places[135] = "Libya";
		places[136] = "Liechtenstein";
		places[137] = "Lithuania";
		places[138] = "Luxembourg";
		places[139] = "Macau";
		places[140] = "Macedonia";
		places[141] = "Madagascar";
		places[142] = "Malawi";
		places[143] = "Malaysia";
		places[144] = "Maldives";
		places[145] = "Mali";
		places[146] = "Malta";
		places[147] = "Marshall Islands";
		places[148] = "Martinique";
		places[149] = "Mauritania";
		places[150] = "Mauritius";
		places[151] = "Mayotte";
		places[152] = "Mexico";
		places[153] = "Micronesia";
		places[154] = "Moldova";
		places[155] = "Monaco";
		places[156] = "Mongolia";
		places[157] = "Montserrat";
		places[158] = "Morocco";
		places[159] = "Mozambique";
		places[160] = "Namibia";
		places[161] = "Nauru";
		places[162] = "Navassa Island";
		places[163] = "Nepal";
		places[164] = "Netherlands";
		places[165] = "Netherlands Antilles";
		places[166] = "New Caledonia";
		places[167] = "New Zealand";
		places[168] = "Nicaragua";
		places[169] = "Niger";
		places[170] = "Nigeria";
		places[171] = "Niue";
		places[172] = "Norfolk Island";
		places[173] = "Northern Mariana Is.";
		places[174] = "Norway";
		places[175] = "Oman";
		places[176] = "Pakistan";
		places[177] = "Palau";
		places[178] = "Palestine ";
		places[179] = "Panama";
		places[180] = "Papua New Guinea";
		places[181] = "Paracel Islands";
		places[182] = "Paraguay";
		places[183] = "Peru";
		places[184] = "Philippines";
		places[185] = "Pitcairn Islands";
		places[186] = "Poland";
		places[187] = "Portugal";
		places[188] = "Puerto Rico";
		places[189] = "Qatar";
		places[190] = "Reunion";
		places[191] = "Romania";
		places[192] = "Russia";
		places[193] = "Rwanda";
		places[194] = "S.Georgia &Sandw.Is.";
		places[195] = "Saint Helena";
		places[196] = "Saint Kitts & Nevis";
		places[197] = "Saint Lucia";
		places[198] = "Saint Pierre&Miquel.";
		places[199] = "Samoa";
		places[200] = "San Marino";
		places[201] = "Sao Tome & Principe";
		places[202] = "Saudi Arabia";
		places[203] = "Senegal";
		places[204] = "Serbia & Montenegro";
		places[205] = "Seychelles";
		places[206] = "Sierra Leone";
		places[207] = "Singapore";
		places[208] = "Slovakia";
		places[209] = "Slovenia";
		places[210] = "Solomon Islands";
		places[211] = "Somalia";
		places[212] = "South Africa";
		places[213] = "Spain";
		places[214] = "Spratly Islands";
		places[215] = "Sri Lanka";
		places[216] = "St. Vincent &Grenad.";
		places[217] = "Sudan";
		places[218] = "Suriname";
		places[219] = "Svalbard";
		places[220] = "Swaziland";
		places[221] = "Sweden";
		places[222] = "Switzerland";
		places[223] = "Syria";
		places[224] = "Taiwan";
		places[225] = "Tajikistan";
		places[226] = "Tanzania";
		places[227] = "Thailand";
		places[228] = "Timor-Leste";
		places[229] = "Togo";
		places[230] = "Tokelau";
		places[231] = "Tonga";
		places[232] = "Trinidad and Tobago";
		places[233] = "Tromelin Island";
		places[234] = "Tunisia";
		places[235] = "Turkey";
		places[236] = "Turkmenistan";
		places[237] = "Turks & Caicos Is.";
		places[238] = "Tuvalu";
		places[239] = "Uganda";
		places[240] = "Ukraine";
		places[241] = "United Arab Emirates";
		places[242] = "United Kingdom";
		places[243] = "United States";
		places[244] = "Uruguay";
		places[245] = "Uzbekistan";
		places[246] = "Vanuatu";
		places[247] = "Vatican (Holy See)";
		places[248] = "Venezuela";
		places[249] = "Vietnam";
		places[250] = "Virgin Islands";
		places[251] = "Wake Island";
		places[252] = "Wallis and Futuna";
		places[253] = "West Bank";
		places[254] = "Western Sahara";
		places[255] = "Yemen";
		places[256] = "Zambia";
		places[257] = "Zimbabwe";
	}
}
