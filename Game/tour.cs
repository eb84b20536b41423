/*
 * Shows a tournament list screen in Unity's immediate-mode GUI, lets the current fighter join a
 * tournament or continue a fight in one, and keeps a coin balance stored in PlayerPrefs in step
 * with the server's replies. Start reads encoded values (coins, fighter level, injury thresholds,
 * pending update flags), and OnGUI then drives everything: it first sends any update still owed to
 * the server, then loads and draws the list, and opens popup windows for waiting info and for join
 * or continue decisions. Each coroutine posts a form, sets a status string to the reply's first
 * four characters or "-1", and clears its own busy flag last, and OnGUI polls those pairs on later
 * frames to decide what to do next. An amount about to be charged is held in PrePaidMark and added
 * to the value under key "22" while a request runs; a successful reply deducts it from the balance
 * under key "23", and a failure releases it without charge.
 */
using UnityEngine;
using System.Collections;

public class tour : MonoBehaviour {
	/// <summary>
	/// Applied as GUI.skin in OnGUI; Start replaces it with one of three skin resources picked from
	/// the screen height.
	/// </summary>
	public GUISkin GUISkinWin;
	/// <summary>
	/// Coins charged per level the fighter lacks; read once in Start from key "48" and multiplied
	/// by IntLevelDelta in both the Join and Continue checks.
	/// </summary>
	private int levelupfee;
	/// <summary>
	/// Entry fee from field 13 of the clicked row; it is added to the level cost on Join but not
	/// charged on Continue.
	/// </summary>
	private int Fee;
	private GameObject Cam;
	/// <summary>
	/// Component of the "Main CameraXX" object; only NextAction reads it, checking its Sett flag
	/// before loading a scene.
	/// </summary>
	private online OnlineVar;
	private int StyleCntX;
	/// <summary>
	/// Level the tournament asks for: starts as the fighter's own level and is overwritten with
	/// field 3 of the row clicked.
	/// </summary>
	private int IntLevel;
	/// <summary>
	/// Amount charged by the pending request; the coroutines add it under "22" before posting, and
	/// their error path or the result blocks in OnGUI subtract it again and reset it to 0.
	/// </summary>
	private int PrePaidMark;
	/// <summary>
	/// Fighter level text from LevelOrg; later label rebuilds parse it again, so the label keeps
	/// showing the level read at Start.
	/// </summary>
	private string y= string.Empty;
	/// <summary>
	/// Scale factor for every GUI width and height; Start leaves it at 1, 1.5 or 1.9.
	/// </summary>
	public float SR = 1;
	/// <summary>
	/// 0 when not injured, otherwise 1 to 3 from LevelofKOinjured; the Injured1..3 thresholds come
	/// from keys "117" to "119".
	/// </summary>
	private int InjuredCurrentLevel;
	private int Injured1;
	private int Injured2;
	private int Injured3;
	/// <summary>
	/// False while key "39" decodes to "1"; CheckData refreshes it every three seconds, and Join
	/// and Continue controls are drawn only while it is true.
	/// </summary>
	private bool blbshowjoin=false;
	/// <summary>
	/// Chooses which result block in OnGUI handles a Continue reply: true for the paid
	/// re-registration path, false for the direct entry path that loads the fight scene.
	/// </summary>
	private bool blbRegCon=false;
	
	/// <summary>
	/// Balance shown on the fighter label; each change is written back under key "23".
	/// </summary>
	private int CoinB=0;
	private GameObject prop=null;
	private string[] x;
	private string userid=string.Empty;
	private string tourid=string.Empty;
	private string tourcode=string.Empty;
	/// <summary>
	/// One-shot guards so the automatic list load and each update request are started at most once,
	/// although OnGUI runs several times per frame.
	/// </summary>
	private bool blbfirst=false,blbfirst3=false,blbfirst4=false;
	/// <summary>
	/// Fight number being continued, from field 20; after a successful join it becomes "1" and is
	/// stored under "31", the round WWWTourNow and the update requests send.
	/// </summary>
	private string RoundJoin="0";
	/// <summary>
	/// Body and status of the list reply from WWWLogin; OnGUI redraws the list from RS each frame
	/// while RS1 is "OKAY".
	/// </summary>
	private string RS=string.Empty;
	private string RS1 =string.Empty;
	/// <summary>
	/// Body and status of the waiting info reply from WWWLoginI.
	/// </summary>
	public string RSI=string.Empty;
	public string RS1I =string.Empty;
	/// <summary>
	/// Status and body shared by WWWNewTouruser and WWWTourNow; an empty RS1A means no reply has
	/// been handled yet.
	/// </summary>
	private string RS1A =string.Empty;
	private string RSA =string.Empty;
	/// <summary>
	/// Busy flags set just before a coroutine starts and cleared at its end: blb_run for WWWLogin,
	/// blb_run1 WWWNewTouruser, blb_run2 WWWTourNow, blb_run3 WWWTourUpdateNow, blb_run4
	/// WWWTourUpdateNowA.
	/// </summary>
	private bool blb_run=false;
	private bool blb_run1=false;
	private bool blb_run2=false;
	private bool blb_run3=false;
	private bool blb_run4=false;
	/// <summary>
	/// Statuses of WWWTourUpdateNow and WWWTourUpdateNowA; RSAA holds the body for both.
	/// </summary>
	private string RS1AA= string.Empty;
	private string RS1AAA= string.Empty;
	private string RSAA= string.Empty;
	/// <summary>
	/// True while a join or continue decision is open; all Join and Continue buttons are hidden
	/// meanwhile, so a second tournament can't be picked.
	/// </summary>
	private bool ShowWinPlaceX=false;
	private string User= string.Empty;
	private string Opp= string.Empty;
	/// <summary>
	/// blbOK marks a pending Join and blbOK1 a pending Continue; the OK button starts the request
	/// whose flag is set, and the result blocks in OnGUI test them.
	/// </summary>
	private bool blbOK =false;
	private bool blbOK1 =false;
	/// <summary>
	/// scrollPos and scrollPosE scroll the inner and outer tournament list, scrollPosI and
	/// scrollPosEI the inner and outer waiting list.
	/// </summary>
	private Vector2 scrollPos = Vector2.zero;
	private Vector2 scrollPosE = Vector2.zero;
	private Vector2 scrollPosI = Vector2.zero;
	private Vector2 scrollPosEI = Vector2.zero;
	private string Stlevel= string.Empty;
	/// <summary>
	/// IntLevelO is the fighter's own level; IntLevelDelta is how many levels it falls short, never
	/// below 0; IntLevelJoinedMin and IntLevelStart come from fields 25 and 19 of the clicked row.
	/// </summary>
	private int IntLevelO=1;
	private int IntLevelDelta=1;
	private int IntLevelJoinedMin=1;
	private int IntLevelStart=1;
	private string StInjuredCurrent= string.Empty;
	private string btnSt= string.Empty;
	/// <summary>
	/// "1" while an update is still owed to the server; OnGUI sends them in this order and stores
	/// "0" under keys "39" and "87" once each succeeds.
	/// </summary>
	private string TourUpdate= "1";
	private string TourIn= "1";
	/// <summary>
	/// ShowWinPlace opens the Info window and ShowWinPlaceI the waiting window, and OnGUI keeps
	/// only one open; ShowWinPlaceOK makes OnGUI wait for a reply, and ShowWinPlaceConfirm shows
	/// Cancel.
	/// </summary>
	private bool ShowWinPlace=false;
	private bool ShowWinPlaceI=false;
	private bool ShowWinPlaceCancel=false;
	private bool ShowWinPlaceOK=false;
	private bool ShowWinPlaceConfirm=false;
	private string ow= string.Empty;
	/// <summary>
	/// "ERROR" after a network error on the list or an update request; OnGUI then shows the
	/// no-connection line.
	/// </summary>
	private string ERRORWWW= string.Empty;
	private string s= string.Empty;
	private string RSX= string.Empty;
	/// <summary>
	/// Which waiting query WWWLoginI sends and DoMyWindowI draws: 1 is counts per fight, 2 is the
	/// list.
	/// </summary>
	public int _kind = 1;
	
	void Awake(){
	}
	/// <summary>
	/// True only for an absolute http or https URL; text without a scheme or with another scheme
	/// fails, and the row then shows "..." instead of a View button.
	/// </summary>
	private bool IsWebLink(string url){
		System.Uri u;
		return System.Uri.TryCreate(url, System.UriKind.Absolute, out u)
			&& (u.Scheme == System.Uri.UriSchemeHttp || u.Scheme == System.Uri.UriSchemeHttps);
	}
	
	/// <summary>
	/// Suffix for the fighter label: empty for 1 or less, and 3 gives "(3)".
	/// </summary>
	private string  ShowStyleCnt( int x){
		if (x <= 1) {
			return string.Empty;
		} else {
			return "(" + x.ToString () + ")";
		}
	}
	
	/// <summary>
	/// Counts the '~' separators in the decoded style data of the current opponent: "a~b~c" gives
	/// 2, and an empty string gives 0.
	/// </summary>
	private int  StyleCnt(){
		string s = DeEnCryp.DataOfFighterStyle (Opp);
		s = DeEnCryp.DeMd5XXSum (s);
		string[] x = s.Split ("~" [0]);
		return x.Length - 1;
	}
	
	/// <summary>
	/// Both windows start 5000 pixels below the screen; OnGUI calls GUILayout.Window every frame,
	/// so a hidden window is parked off screen rather than skipped.
	/// </summary>
	private Rect windowRect= new Rect(10,-5000, 200, 50);
	private Rect windowRectI= new Rect(10,-5000, 200, 50);
	private string MsgSt = string.Empty;
	/// <summary>
	/// Adds 1.5 times y to the waiting list scroll when that window is open, otherwise to the
	/// tournament list scroll.
	/// </summary>
	void ScrollUpDown(float y){
		if (ShowWinPlaceI ) {
			scrollPosI.y += y / 1f * 1.5f;
		} else {
			scrollPos.y += y / 1f * 1.5f;
		}
	}
	/// <summary>
	/// Caption shown at the top of the waiting window, set by whichever button last chose _kind.
	/// </summary>
	private string KindSt = "Waiting info. (count)";
	
	/// <summary>
	/// Builds the " injured#n!" text added to the fighter label; it is empty at level 0.
	/// </summary>
	void ShowInjured(){
		if (InjuredCurrentLevel != 0) {
			StInjuredCurrent = " injured#" + InjuredCurrentLevel + "!";
		} else {
			StInjuredCurrent = string.Empty;
		}
	}
	
	/// <summary>
	/// Tests thresholds in order: with 2, 5 and 9, x = 4 gives 2, x = 9 gives 3 and x = 10 gives 0;
	/// x = 0 gives 0 before any test.
	/// </summary>
	int LevelofKOinjured(int x){
		if (x == 0) {
			return 0;
		}
		if (x <= Injured1 ) {
			return 1;
		}
		if (x <= Injured2 ) {
			return 2;
		}
		if (x <= Injured3 ) {
			return 3;
		}
		return 0;
	}
	
	/// <summary>
	/// Returns the stored value for the named opponent; a name outside the eight cases returns "0",
	/// which LevelofKOinjured turns into level 0.
	/// </summary>
	private string InjuredbyOpp(string fighterOpp){
		string y = "0";
		switch (fighterOpp) {
		case "Ms. I.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("01").ToString ()).ToString ();
			break;
		case "Mr. D.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("02").ToString ()).ToString ();
			break;
		case "Ms. A.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("03").ToString ()).ToString ();
			break;
		case "Mr. R.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("04").ToString ()).ToString ();
			break;
		case "Mr. T.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("05").ToString ()).ToString ();
			break;
		case "Mr. B.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("06").ToString ()).ToString ();
			break;
		case "Ms. J.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("07").ToString ()).ToString ();
			break;
		case "Mr. M.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("08").ToString ()).ToString ();
			break;
		default:
			break;		
		}
		
		return y;
		
	}
	
	/// <summary>
	/// Same name-to-key lookup for the fighter's level; an unknown name returns an empty string, on
	/// which Start's int.Parse throws.
	/// </summary>
	private string LevelOrg(string opp){
		string y = string.Empty;
		switch (opp) {
		case "Ms. J.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("29").ToString ());
			break;
		case "Mr. M.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("28").ToString ());			
			break;
		case "Mr. T.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("26").ToString ());			
			break;
		case "Mr. B.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("14").ToString ());			
			break;
		case "Mr. R.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("75").ToString ());			
			break;
		case "Ms. A.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("12").ToString ());			
			break;
		case "Mr. D.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("76").ToString ());			
			break;
		case "Ms. I.":
			y = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("97").ToString ());			
			break;
		default:
			break;		
		}
		
		return y;
	}
	
	
	/// <summary>
	/// Maps the four named levels to 1 to 4; other text is parsed from the third character on, so
	/// "B+5" gives 5.
	/// </summary>
	int LevelInt(string ss){
		int s = 1;
		switch (ss) {
		case "White":
			s = 1;
			break;
		case "Green":
			s = 2;
			break;
		case "Black":
			s = 3;
			break;
		case "B+1":
			s = 4;
			break;
		default:
			string ls = ss.Substring(2, ss.Length - 2);
			s = int.Parse(ls);
			break;		
		}	
		return s;
	}
	
	/// <summary>
	/// 1 to 3 are White, Green and Black; from 4 on the text is "B+" and s - 3, so 4 is "B+1" and 6
	/// is "B+3". Values below 1 also take the default, so 0 gives "B+-3".
	/// </summary>
	string LevelSt(int s){
		string ss = "White";
		switch (s) {
		case 1:
			ss = "White";
			break;
		case 2:
			ss = "Green";
			break;
		case 3:
			ss = "Black";
			break;
		case 4:
			ss = "B+1";
			break;
		default:
			ss = "B+" + (s-3).ToString();
			break;
		}
				
		return ss;	
	}
	
	
	/// <summary>
	/// Reads all stored state before the first OnGUI; the int.Parse calls throw if a key is missing
	/// or not a number, so earlier scenes must have set them.
	/// </summary>
	void  Start (){
		// Integer division runs before rounding: height 720 gives 2, 1080 gives 3, 1200 gives 4,
		// which is cut to 3, and anything below 300 gives 0, which becomes 1.
		SR = Mathf.RoundToInt(Screen.height/300);
		
		if (SR == 0){
			SR = 1;
		}else  if (SR >= 4) {
			SR = 3;
		}
		if (SR==1){
			GUISkinWin = (GUISkin) Resources.Load("GUISkinWin");
		}
		if (SR==2){
			GUISkinWin = (GUISkin) Resources.Load("GUISkinWin2");
		}
		if (SR==3){
			GUISkinWin = (GUISkin) Resources.Load("GUISkinWin3");		
		}	
		// After the skin is chosen, 2 becomes 1.5 and 3 becomes 1.9; 1 stays as it is.
		if (SR==2){
			SR -= 0.5f;
		}else if (SR!=1) {
			SR -= 1.1f;
		}
		
		prop=GameObject.Find("guiProperties");
		
		levelupfee=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("48")));
		
		// Settles any amount left under "22": it is subtracted from the balance under "23" and
		// "22" is reset to 0, so an amount still held when a request never finished is charged
		// here.
		CoinB=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23")));
		CoinB-= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()));
		// clear coin //////////////////
		PlayerPrefs.SetString("22",(DeEnCryp.Md5XSum("22","0")));
		PlayerPrefs.SetString("23",(DeEnCryp.Md5XSum("23",CoinB.ToString())));
		/////////////////
		
		User=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"));
		Opp=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));	
		StyleCntX = StyleCnt ();
		
		userid=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21"));
		
		// y keeps the level text; IntLevel and IntLevelO both start from it.
		y=LevelOrg(Opp);
		IntLevel=int.Parse(y);
		IntLevelO=IntLevel;
		
		
		Injured1=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("117")));
		Injured2=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("118")));
		Injured3=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("119")));
		
		// The opponent's stored value is mapped to an injury level 0 to 3.
		InjuredCurrentLevel=LevelofKOinjured(int.Parse(InjuredbyOpp(Opp)));	
		
		
		ShowInjured();
		// Label format: opponent, user, injury text, level in brackets, style count, then the coin
		// balance on a second line.
		prop.guiText.text = Opp + " " + User+StInjuredCurrent +" ("+LevelSt(IntLevelO)+")"+ShowStyleCnt(StyleCntX)+"\nCoins (c.): "+ CoinB.ToString() + string.Empty;
		Stlevel=LevelSt(IntLevel);
		// Run once directly so blbshowjoin is correct on the first OnGUI, then every three
		// seconds.
		CheckData();
		
		InvokeRepeating ("CheckData", 0f, 3f);
		Cam = GameObject.Find("Main CameraXX");
		OnlineVar = Cam.GetComponent<online> ();
		
		
		// Pending update flags; until both are "0", OnGUI sends updates and offers no Refresh or
		// list load.
		TourUpdate=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("39").ToString());
		TourIn=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("87").ToString());
	
	}
	
	/// <summary>
	/// Re-read every three seconds so the join controls appear soon after OnGUI stores "0" under
	/// "39".
	/// </summary>
	void CheckData(){
		if( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("39") ) == "1")
		{
			blbshowjoin=false;
		}
		else
		{
			blbshowjoin=true;
		}
		///////////
	
	}
	
	
	/// <summary>
	/// Registers the player in tournament tourid; OK in the Info window starts it when blbOK is
	/// set.
	/// </summary>
	IEnumerator WWWNewTouruser(){		
		
		WWWForm form = new WWWForm();
		form.AddField("playerid",userid);
		form.AddField("tourid",tourid);
		form.AddField("kt",DeEnCryp.phpEn(userid + tourid) );
		// Sends the smaller of the fighter's level and the tournament level: own 2 and tournament
		// 4 sends 2.
		if (IntLevelO < IntLevel ){
			form.AddField("leveljoin",IntLevelO);
		} else {
			form.AddField("leveljoin",IntLevel);
		}
		
		RS1A=string.Empty;
		
		// get back pre-paid
		if (PrePaidMark>0){
			// Holds the charge under "22" while the request runs; if it never completes, Start
			// deducts the amount next time.
			PlayerPrefs.SetString("22",(DeEnCryp.Md5XSum("22",(PrePaidMark + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()))).ToString())));
		}
		///////////////////
		
		
		WWW w = new WWW("http://tour-service.example/bb/tourusernew.php", form);
		yield return w;
		
		if (!string.IsNullOrEmpty(w.error)) {
			print("err:" + w.error);
			RSA = "err:" + w.error;
			RS1A = "-1";
			// get back pre-paid
			if (PrePaidMark > 0) {
				
					// On a network error the hold is removed only if "22" stays at 0 or above, and
					// PrePaidMark is reset so OnGUI does not remove it again.
					if (int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("22").ToString ())) - PrePaidMark >= 0) {
						
						PlayerPrefs.SetString ("22", (DeEnCryp.Md5XSum ("22", (-PrePaidMark + int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("22").ToString ()))).ToString ())));
					}
				
				PrePaidMark = 0;
			}
			///////////////////
			
		} else {
			print("w.text:" + w.text );
			RSA = w.text;
			// An empty char array makes TrimStart remove leading whitespace.
			RSA= RSA.TrimStart(new char[] {});
			print("RSAo"+RSA);	
			if (RSA.Length >= 4) {
				print("dataO: "+RSA);
				// On "OKAY" the body keeps what follows the status minus its last character:
				// "OKAYabc;" (8 characters) gives Substring(4, 3), "abc". A reply under four
				// characters gives status "-1".
				string z = RSA.Substring(0,4);
				
				if (z == "OKAY"){
					print("OK PASSED");
					RSA = RSA.Substring(4,RSA.Length-5);
				}
				
				// Any other four characters also become the status, which OnGUI treats as a
				// failure because it is neither empty nor "OKAY".
				RS1A = z;
				
			} else {
				RS1A ="-1";
			}		
		}
		// Cleared last so OnGUI reads RS1A only once it is final.
		blb_run1 =false;
		print("RS1A:xxx"+RS1A);
		
	}
	
	
	
	
	/////////////////////////////////
	IEnumerator WWWLoginI(){		
		
		// Fetches waiting info for tourid; the endpoint and fields follow _kind.
		WWWForm form = new WWWForm();
		// If _kind is neither 1 nor 2, no field is added and ow keeps the endpoint of the previous
		// call.
		if (_kind == 1) {
			form.AddField ("tourid", tourid);
			form.AddField ("kt", DeEnCryp.phpEn (tourid));
			ow = "http://tour-service.example/bb/tourwaitingcnt.php";
		}
		if (_kind == 2) {
			form.AddField ("tourid", tourid);
			form.AddField ("Rndback", "2" );
			form.AddField ("kt", DeEnCryp.phpEn (tourid));
			ow = "http://tour-service.example/bb/tourwaitinglist.php";
		}
				
		
		WWW w = new WWW(ow, form);
		yield return w;
		
		if (!string.IsNullOrEmpty(w.error)) {
			print("err:" + w.error);
			RSI = "err:" + w.error;
		} else {
			
			print("w.text:" + w.text );
			
			// Line breaks are removed before the status is checked, so none end up inside the
			// fields DoMyWindowI splits.
			RSI = w.text.Replace ("\n", string.Empty);
			
			RSI= RSI.TrimStart(new char[] {});
			
			print("RSo"+RSI);	
			if (RSI.Length >= 4) {
				print("dataO: "+RSI);
				string z = RSI.Substring(0,4);
				if (z == "OKAY"){
					print("OK PASSED");
					RSI = RSI.Substring(4,RSI.Length-5);
				}
				RS1I = z;
				
			} else {
				RS1I ="-1";
			}
			if (RS1I == "OKAY"){
				print("OK PASSED");
				print("data: "+RSI);
			} else {
				print("Invalid data! ");
			}
		}
		// DoMyWindowI draws rows only while this is false and RS1I is "OKAY".
		blb_runI = false;
	}
	
	
	////////////////
	IEnumerator WWWLogin(){		
		
		// Loads the tournament list for userid into RS and RS1; ERRORWWW is cleared first and set
		// to "ERROR" on a network error.
		ERRORWWW =string.Empty;
		WWWForm form = new WWWForm();
		form.AddField("userid",userid);
		form.AddField("kt",DeEnCryp.phpEn(userid) );
		
		WWW w = new WWW("http://tour-service.example/bb/touruser.php", form);
		yield return w;
		
		if (!string.IsNullOrEmpty(w.error)) {
			print("err:" + w.error);
			RS = "err:" + w.error;
			
			ERRORWWW="ERROR";
			
		} else {
			ERRORWWW =string.Empty;
			
			RS = w.text.Replace ("\n", string.Empty);
			
			RS= RS.TrimStart(new char[] {});
			if (RS.Length >= 4) {
				string z = RS.Substring(0,4);
				if (z == "OKAY"){
					print("OK PASSED");
					// RS1 stays "OKAY" until the next load, so the list is redrawn from RS without
					// fetching again.
					RS = RS.Substring(4,RS.Length-5);
				}
				RS1 = z;
				
			} else {
				RS1 ="-1";
			}
			if (RS1 == "OKAY"){
				print("OK PASSED");
			} else {
				print("Invalid data! ");
			}
		}
		blb_run =false;
	}
	
	
	
	
	/// <summary>
	/// Enters a fight of tourid. kindX "2", used by the OK button for a paid Continue, sends round
	/// 1 with the fighter's own level; any other value sends the round stored under "31" with level
	/// "0". kt covers userid, tourid and the round sent.
	/// </summary>
	IEnumerator WWWTourNow(string kindX){		
		
		WWWForm form = new WWWForm();
		form.AddField("kind","1");		
		form.AddField("tourid",tourid);
		form.AddField("playerid",userid);
		
		if (kindX == "2"){
			form.AddField("round","1");
			form.AddField("leveljoin",IntLevelO);
			form.AddField("kt",DeEnCryp.phpEn(userid + tourid + "1") );
		} else {
			form.AddField("round",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString()));
			form.AddField("leveljoin","0");
			form.AddField("kt",DeEnCryp.phpEn(userid + tourid + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString()) ) );
		}
			
		RS1A=string.Empty;
		
		// get back pre-paid
		if (PrePaidMark>0){
			// Same hold under "22" as in WWWNewTouruser; its network-error path releases it, and
			// blb_run2 is cleared at the end.
			PlayerPrefs.SetString("22",(DeEnCryp.Md5XSum("22",(PrePaidMark + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()))).ToString())));
		}
		///////////////////
		WWW w = new WWW("http://tour-service.example/bb/touruserfight.php", form);
		yield return w;
		if (!string.IsNullOrEmpty(w.error)) {
			print("err:" + w.error);
			RSA = "err:" + w.error;
			RS1A = "-1";
			// get back pre-paid
			if (PrePaidMark>0){
				 
					if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString())) - PrePaidMark >= 0){
						PlayerPrefs.SetString("22",(DeEnCryp.Md5XSum("22",(-PrePaidMark + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()))).ToString())));
					}
				
				PrePaidMark = 0;
			}
			///////////////////
		} else {
			print("w.text:" + w.text );
			RSA = w.text;
			RSA= RSA.TrimStart(new char[] {});
			print("RSAo"+RSA);	
			if (RSA.Length >= 4) {
				print("dataO: "+RSA);
				string z = RSA.Substring(0,4);
				if (z == "OKAY"){
					print("OK PASSED");
					RSA = RSA.Substring(4,RSA.Length-5);
				}
				RS1A = z;
				
			} else {
				RS1A ="-1";
			}		
		}
		blb_run2 =false;
	}
	
	
	
	/// <summary>
	/// Sends the stored result of the last fight for the stored tournament, player and round; OnGUI
	/// calls it with kind "3" while TourUpdate is "1".
	/// </summary>
	IEnumerator WWWTourUpdateNow(string kindX){	
		
		ERRORWWW =string.Empty;
		WWWForm form = new WWWForm();
		form.AddField("kind",kindX);		
		form.AddField("tourid",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("25").ToString()));
		form.AddField("playerid",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("33").ToString()));
		form.AddField("round",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString()));
		form.AddField("win",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("34").ToString()));
		form.AddField("atSec",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("35").ToString()));
		form.AddField("playername",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("94").ToString()));
		
		form.AddField("opponent",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("13").ToString()));		
		// The stored round plus one: "3" sends "4"; a non-numeric round throws here.
		form.AddField("roundplus",(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString())) + 1).ToString() );
		
		form.AddField("opponentid",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("92").ToString()));
		
		form.AddField("character",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("151").ToString()));
		form.AddField("point",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("153").ToString()));
		form.AddField("kt",DeEnCryp.phpEn(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("33").ToString())+DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("25").ToString())+DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString())) );
		
		// Cleared before posting so OnGUI cannot act on an earlier "OKAY".
		RS1AA=string.Empty;
		WWW w = new WWW("http://tour-service.example/bb/touruserfight.php", form);
		yield return w;
		if (!string.IsNullOrEmpty(w.error)) {
			print("err:" + w.error);
			RSAA = "err:" + w.error;
			ERRORWWW="ERROR";
		} else {
			
			ERRORWWW =string.Empty;
			print("w.text:" + w.text );
			RSAA = w.text;
			RSAA= RSAA.TrimStart(new char[] {});
			print("RSAo"+RSAA);	
			if (RSAA.Length >= 4) {
				print("dataO: "+RSAA);
				string z = RSAA.Substring(0,4);
				if (z == "OKAY"){
					print("OK PASSED");
					RSAA = RSAA.Substring(4,RSAA.Length-5);
				}
				RS1AA = z;
				
			} else {
				RS1AA ="-1";
			}		
		}
		blb_run3 =false;
	}
	
	/// <summary>
	/// Shorter form with tournament, player and round only; OnGUI calls it with "2" once TourUpdate
	/// is "0". Its body also lands in RSAA, its status in RS1AAA.
	/// </summary>
	IEnumerator WWWTourUpdateNowA(string kindX){	
		
		ERRORWWW =string.Empty;
		WWWForm form = new WWWForm();
		form.AddField("kind",kindX);		
		form.AddField("tourid",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("25").ToString()));
		form.AddField("playerid",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("33").ToString()));
		form.AddField("round",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString()));
		form.AddField("kt",DeEnCryp.phpEn(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("33").ToString())+DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("25").ToString())+DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString())) );
		
		RS1AAA=string.Empty;
		WWW w = new WWW("http://tour-service.example/bb/touruserfight.php", form);
		yield return w;
		if (!string.IsNullOrEmpty(w.error)) {
			print("err:" + w.error);
			RSAA = "err:" + w.error;
			ERRORWWW="ERROR";
		} else {
			
			ERRORWWW =string.Empty;
			print("w.text:" + w.text );
			RSAA = w.text;
			RSAA= RSAA.TrimStart(new char[] {});
			print("RSAo"+RSAA);	
			if (RSAA.Length >= 4) {
				print("dataO: "+RSAA);
				string z = RSAA.Substring(0,4);
				if (z == "OKAY"){
					print("OK PASSED");
					RSAA = RSAA.Substring(4,RSAA.Length-5);
				}
				RS1AAA = z;
				
			} else {
				RS1AAA ="-1";
			}		
		}
		blb_run4 =false;
	}
	
	
	/// <summary>
	/// Draws the waiting info window; it returns at once while the window is hidden, so nothing is
	/// laid out off screen.
	/// </summary>
	void DoMyWindowI(int windowID) {
		if (!ShowWinPlaceI) {
			return;
		}
		
		GUILayout.BeginHorizontal();
		
		// Each button re-queries with a different _kind; setting blb_runI first hides the old rows
		// until the reply arrives.
		if (GUILayout.Button("Waiting info. (count)",GUILayout.Width(SR*150),GUILayout.Height(SR*40))) {
			KindSt = "Waiting info. (count)";
			_kind = 1;
			blb_runI = true;
			StartCoroutine(WWWLoginI());
		}
		if (GUILayout.Button("Waiting info. list (from quarter final)",GUILayout.Height(SR*40))) {
			KindSt = "Waiting info. list (from quarter final)";
			_kind = 2;
			blb_runI = true;
			StartCoroutine(WWWLoginI());
		}
		
		GUILayout.EndHorizontal ();
		
		scrollPosEI = GUILayout.BeginScrollView (scrollPosEI);
		
		if (_kind == 1) {
			GUILayout.Label ("::" + KindSt + "::");
			GUILayout.Space (SR*5);
			GUILayout.BeginHorizontal ();
			GUILayout.Label ("NO.", GUILayout.Width (SR * 80));
			GUILayout.Label ("FIGHT#", GUILayout.Width (SR * 80));
			GUILayout.Label ("NO. OF PLAYER", GUILayout.Width (SR * 120));
			GUILayout.EndHorizontal ();
			if (RS1I == "OKAY" && !blb_runI) {
				// Records are split on '|' and fields on '~'; kind 1 shows fields 1 and 2, so each
				// record needs three fields, and "x~4~12" shows fight 4 with 12 players.
				string[] x = RSI.Split ("|" [0]);
				int no = 0;					
				scrollPosI = GUILayout.BeginScrollView (scrollPosI);
				foreach ( string i in x ) {
					no++;
					GUILayout.BeginHorizontal ();
					string[] z = i.Split ("~" [0]);
					
					GUILayout.Label (no.ToString (), GUILayout.Width (SR * 80));
					GUILayout.Label (z [1].ToString (), GUILayout.Width (SR * 80));
					GUILayout.Label (z [2].ToString (), GUILayout.Width (SR * 100));					
					GUILayout.EndHorizontal ();
				}
				GUILayout.EndScrollView();
			}
		}	
		
		if (_kind == 2) {
			GUILayout.Label ("::" + KindSt + "::");
			GUILayout.Space (SR*5);
			GUILayout.BeginHorizontal ();
			GUILayout.Label ("NO.", GUILayout.Width (SR * 80));
			GUILayout.Label ("DATE", GUILayout.Width (SR * 80));
			GUILayout.Label ("FIGHT#", GUILayout.Width (SR * 80));
			GUILayout.Label ("PLAYER-FROM");
			GUILayout.EndHorizontal ();
			if (RS1I == "OKAY" && !blb_runI) {
				// Kind 2 shows fields 0, 2 and 5, so each record needs at least six fields.
				string[] x = RSI.Split ("|" [0]);
				int no = 0;					
				scrollPosI = GUILayout.BeginScrollView (scrollPosI);
				foreach ( string i in x ) {
					no++;
					GUILayout.BeginHorizontal ();
					string[] z = i.Split ("~" [0]);
					
					GUILayout.Label (no.ToString (), GUILayout.Width (SR * 80));
					GUILayout.Label (z [0].ToString (), GUILayout.Width (SR * 80));
					GUILayout.Label (z [2].ToString (), GUILayout.Width (SR * 80));
					GUILayout.Label (z [5].ToString ());
					GUILayout.EndHorizontal ();
				}
				GUILayout.EndScrollView();
			}
		}
		
		GUILayout.EndScrollView();
		
		GUILayout.BeginHorizontal ();
		
		// Close only hides; OnGUI then parks the window off screen again.
		if (GUILayout.Button("Close",GUILayout.Width(SR*80),GUILayout.Height(SR*40)) ){
			ShowWinPlaceI = false;
		}
		GUILayout.EndHorizontal();
	}
	
	/// <summary>
	/// Info window: MsgSt with OK, plus Cancel while a paid confirmation is pending.
	/// </summary>
	void DoMyWindow(int windowID) {
		GUILayout.BeginHorizontal ();
		GUILayout.Label (string.Empty + MsgSt);
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		// Spacer of a quarter of the screen width minus 120 pixels, moving the buttons right.
		GUILayout.Label ("  ", GUILayout.Width ((Screen.width/2f/2f)-120));
		
		// Both busy flags are set before the requests start, and OnGUI only reads a status once
		// its flag is cleared. blbOK starts WWWNewTouruser, blbOK1 starts WWWTourNow("2"), and
		// with neither set the notice just closes. ShowWinPlaceOK then lets the result blocks in
		// OnGUI begin watching.
		if (GUILayout.Button("OK",GUILayout.Width(SR*200),GUILayout.Height(SR*40)) ){
			blb_run1  = true;
			if (blbOK ){
				StartCoroutine (WWWNewTouruser ());	
			}
			blb_run2  = true;
			if (blbOK1 ){
				StartCoroutine (WWWTourNow("2"));
			}
			if (!blbOK && !blbOK1 ){
				ShowWinPlaceX  = false;		
			}
			ShowWinPlace = false;
			ShowWinPlaceOK = true;
			ShowWinPlaceCancel = false;
		}
		////////////////////////////////////////
		if (ShowWinPlaceConfirm ){
			// Cancel drops the charge before anything is held under "22", since the hold is added
			// only inside the coroutines that OK starts.
			if (GUILayout.Button("Cancel",GUILayout.Width(SR*200),GUILayout.Height(SR*40)) ){
				PrePaidMark = 0;
				ShowWinPlaceX = false;
				ShowWinPlace = false;
				ShowWinPlaceCancel = true;
				ShowWinPlaceOK = false;
			}
		}
		
		GUILayout.EndHorizontal ();
	}
	
	/// <summary>
	/// Runs for each GUI event in a fixed order: windows, Refresh, owed updates, list rows, then
	/// handling of pending join or continue replies.
	/// </summary>
	void  OnGUI (){
		
		GUI.skin =GUISkinWin;
		GUILayout.BeginArea(new Rect (0,0,Screen.width,Screen.height));
		
		GUILayout.Label ("TOURNAMENT LIST");
		// While hidden, the waiting window keeps its size but sits 5000 pixels lower.
		if (!ShowWinPlaceI) {
			windowRectI.x = Screen.width / 6;
			windowRectI.y = Screen.height / 8.2f + 5000;
			windowRectI.width = Screen.width / 1.5f;
			windowRectI.height = Screen.height / 1.2f;
			
		}
		if (!ShowWinPlace) {
			windowRect.x = Screen.width / 4;
			windowRect.y = Screen.height / 4 + 5000;
			windowRect.width = (Screen.width);
			windowRect.height = (Screen.height / 4);			
		}
		// Window id 1 is the Info window and id 0 the waiting window; opening either one closes
		// the other.
		windowRect = GUILayout.Window(1, windowRect, DoMyWindow, "Info.");
		if (ShowWinPlace ){
			ShowWinPlaceI = false;
			windowRect.x = Screen.width/4;
			windowRect.y = Screen.height/4;
			windowRect.width = (Screen.width/2);
			windowRect.height = (Screen.height/4);			
		}
		
		windowRectI = GUILayout.Window(0, windowRectI, DoMyWindowI, "Waiting Info. of Tour.''"+tourcode+"''");
		if (ShowWinPlaceI) {
			ShowWinPlace=false;
			windowRectI.x = Screen.width / 6;
			windowRectI.y = Screen.height / 8.2f;
			windowRectI.width = Screen.width / 1.5f;
			windowRectI.height = Screen.height / 1.2f;			
			
		}
		///////////////////////////
		GUILayout.Space (20);
		GUILayout.BeginHorizontal ();
		
		if (blb_run) {
			btnSt = "Loading...";
		} else {
			btnSt = "Refresh";
		}
		
		/////////////////////////////////
		if (TourUpdate == "0"  && TourIn ==  "0"){
			// Refresh appears only after both owed updates have gone through.
			if (GUILayout.Button(btnSt,GUILayout.Width(SR*100),GUILayout.Height(SR*40)) ){
				blb_run = true;
				ShowWinPlace=false;
				StartCoroutine(WWWLogin());
				
			}
		}
		// Loads the list once by itself; blbfirst stops further automatic loads even if this one
		// fails.
		if (!blb_run && RS1 !="OKAY" && TourUpdate == "0"  && TourIn ==  "0" && !ShowWinPlace && !blbfirst){
				blbfirst = true;
				blb_run = true;
				StartCoroutine(WWWLogin());
		}
		
		GUILayout.EndHorizontal ();
		
		if (TourUpdate == "1" || TourIn ==  "1"){
			GUILayout.BeginHorizontal ();
			GUILayout.Label("Checking/Updating tournament data...",GUILayout.Width(SR*500));
			// The fight result update goes first; the entry update waits until TourUpdate is "0".
			if (TourUpdate == "1" && RS1AA !="OKAY" && !blb_run3 && !blbfirst3){
				blbfirst3 = true;
				blb_run3 = true;
				StartCoroutine(WWWTourUpdateNow("3"));
				print("TourUpdate");
			}
			if (TourUpdate == "0"  && TourIn ==  "1" && RS1AAA !="OKAY" && !blb_run4 && !blbfirst4){
				blbfirst4 = true;
				blb_run4 = true;
				StartCoroutine(WWWTourUpdateNowA("2"));
				print("TourIn");
			}
			GUILayout.EndHorizontal ();
			
			// On success the flag is cleared in memory and under "39", which also lets CheckData
			// enable the join controls.
			if (RS1AA == "OKAY" && !blb_run3 && TourUpdate == "1"){
				RS1AA =string.Empty;
				TourUpdate ="0";
				PlayerPrefs.SetString("39",(DeEnCryp.Md5XSum("39","0")));
			}
			// Same for "87"; once both flags are "0", the list starts loading.
			if (RS1AAA == "OKAY" && !blb_run4 && TourIn == "1" && TourUpdate == "0"){
				RS1AAA =string.Empty;
				TourIn ="0";
				PlayerPrefs.SetString("87",(DeEnCryp.Md5XSum("87","0")));
			}
		}
		scrollPosE = GUILayout.BeginScrollView (scrollPosE);
		
			GUILayout.BeginHorizontal ();				
				GUILayout.Label("CODE",GUILayout.Width(SR*65));
				GUILayout.Label("INFO.",GUILayout.Width(SR*60));
				GUILayout.Label("TOURNAMENT",GUILayout.Width(SR*250));
				GUILayout.Label("FROM",GUILayout.Width(SR*80));
				GUILayout.Label("TO",GUILayout.Width(SR*80));
				GUILayout.Label("STAGE",GUILayout.Width(SR*50));
				GUILayout.Label("FIGHTS",GUILayout.Width(SR*50));
				GUILayout.Label("JOINED",GUILayout.Width(SR*70));
				GUILayout.Label("STATUS",GUILayout.Width(SR*60));
				
			GUILayout.EndHorizontal ();
		// Shown above the header row, whether or not an earlier list is still drawn.
		if (ERRORWWW == "ERROR"){
			GUILayout.Label ("\n\n.: CAN NOT LOAD OR ACCESS DATA! (NO CONNECTION?) :.",GUILayout.Width(SR*600));
		}
		// Rows are drawn only from a list reply with status "OKAY" and not while a reload is
		// running.
		if (RS1 == "OKAY" && !blb_run ){
			string[] x = RS.Split ("|"[0]);
			int no = 0;	
			scrollPos = GUILayout.BeginScrollView (scrollPos);
			foreach(string i in x){
				
				no ++;
				GUILayout.BeginHorizontal ();
				string[] z = i.Split("~"[0]);	
				string stset = string.Empty;
				// Field 27 must equal phpEn of fields 0, 3, 5, 8 to 14 and 26 joined by '~'; the
				// first row that fails stops the loop, so it and all later rows stay undrawn. Each
				// row needs at least 28 fields.
				stset = 			z[ 0] + "~" + z[ 3] + "~" + z[ 5] + "~" + z[ 8] + "~" + z[ 9] + "~" + z[ 10] + "~" + z[ 11] + "~" + 
					z[12] + "~" + z[13] + "~" + z[14] + "~" + z[26];
				if (z[27].Trim () != DeEnCryp.phpEn(stset) )
				{
					print ("set not matched!");
					break;
				}
				
				// The code is a plain label when field 20 is 0 or less or field 17 is above 1;
				// otherwise it is a button that opens waiting counts for that tournament.
				if ( int.Parse (z[20].ToString ()) <= 0 || int.Parse(z[17]) > 1 ){
					GUILayout.Label("" + z[24].ToString() ,GUILayout.Width(SR*65));
				} else 
				if (GUILayout.Button("" + z[24] ,GUILayout.Width(SR*65),GUILayout.Height(SR*40)) ){
					KindSt = "Waiting info. (count)";
					_kind = 1;
					blb_runI = true;
					tourid = z[0].ToString();
					tourcode = z[24].ToString();
					StartCoroutine(WWWLoginI());
					ShowWinPlaceI = true;
				}
				// A View button appears only when field 6 passes IsWebLink, and it opens that URL.
				if (z[6].ToString() == string.Empty || !IsWebLink(z[6].ToString())) {
					GUILayout.Label ("...", GUILayout.Width (SR * 60));
				} else if (GUILayout.Button ("View", GUILayout.Width (SR * 60), GUILayout.Height (SR * 40))) {
					Application.OpenURL (z [6].ToString ());
				}
				GUILayout.Label("" + z[2].Replace("$","\n") ,GUILayout.Width(SR*250));
				// Dates show the first ten characters of fields 1 and 18; shorter text throws.
				GUILayout.Label("" + z[1].Substring(0,10),GUILayout.Width(SR*80));
				GUILayout.Label("" + z[18].Substring(0,10),GUILayout.Width(SR*80));
				GUILayout.Label("" + z[16],GUILayout.Width(SR*50));
				GUILayout.Label("" + z[5],GUILayout.Width(SR*50));
				GUILayout.Label("" + z[22],GUILayout.Width(SR*70));
				
				// e is field 20: above 0 the player has a fight number in this tournament and sees
				// Continue, otherwise Join.
				int e = int.Parse(z[20].ToString());	
				// Join and Continue need status 0 and blbshowjoin; with any other status only the
				// labels at the else branch are shown.
				if (int.Parse(z[17]) == 0 && blbshowjoin ){
					
					if (e > 0){
						string s = z[20].ToString();
						// 1111 and 1112 are shown as status text; they are above any count in
						// field 5, so they never reach the default case.
						switch (s) {
						case "1111":
							GUILayout.Label("Fighting or Checking...");
							break;
						case "1112":
							GUILayout.Label("Sys. locked to check...");
							break;																
						default:
							// With field 5 = 8 and field 26 = 3: e = 2 shows Continue, e = 3 shows
							// the wait message, e = 9 shows Finalizing. Field 26 at 0 or below
							// allows Continue for any e up to field 5.
							if (e <= int.Parse(z[5])){
								if (e < int.Parse(z[26]) || int.Parse(z[26]) <= 0){
									if (!ShowWinPlace && !ShowWinPlaceX  ){ 
										string StK;
										// Level shown is field 25 when above 0, else field 19;
										// field 25 = 5 shows "B+2".
										if (int.Parse(z[25])>0) {
											StK = LevelSt(int.Parse(z[25]));
										} else {
											StK = LevelSt(int.Parse(z[19]));
										}
										
										if (GUILayout.Button("Continue (fight #"+z[20].ToString()+") >" + StK,GUILayout.Height(SR*40))) {
										
											// Continue stores the row's levels and fee, then picks
											// one of four outcomes from the checks below.
											ShowWinPlaceX = true;	
											tourid= z[0].ToString();
											ShowWinPlaceOK = false;
											blbOK1 = false;
											blbOK = false;
											RoundJoin=z[20].ToString();
											IntLevel= int.Parse(z[3].ToString());
											
											IntLevelJoinedMin = int.Parse(z[25].ToString());
											IntLevelStart = int.Parse(z[19].ToString());
											Fee= int.Parse(z[13].ToString());
											
											// Shortfall is field 25 minus the fighter's level, not
											// below 0: 5 and 3 with levelupfee 100 gives 2, and
											// the check below needs 200 coins under "23"; Fee is
											// not counted.
											IntLevelDelta = IntLevelJoinedMin - IntLevelO;
											if (IntLevelDelta < 0){
												IntLevelDelta = 0;
											}
											// check for fee enough?
											if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString())) < IntLevelDelta * levelupfee){	
												MsgSt = "Your level ''" + LevelSt(IntLevelO) + "'' is lower than ''" + LevelSt(IntLevelJoinedMin) +"'' registed & joined by you ! Pay more to continue: \n. Fee : "+levelupfee + " x " + (IntLevelDelta) + " = "+ (IntLevelDelta*levelupfee).ToString()+" c. (But you have not enough coins !) Please select an other fighter or earn coins!";
												
												ShowWinPlace    = true;
												blbOK1 =false;
											} else {
												// A fighter below the start level in field 19 is
												// refused with no charge.
												if (IntLevelO < IntLevelStart){
													MsgSt = string.Empty;
													MsgSt += "Your level ''" + LevelSt(IntLevelO) + "'' is lower than ''" + LevelSt(IntLevelStart) +"'' required by the tournament to fight ! Please select an other fighter.";
													ShowWinPlace    = true;
													blbOK1 =false;
												} else if (IntLevelO < IntLevelJoinedMin && IntLevelJoinedMin <= IntLevel ){
													MsgSt = string.Empty;
													
													
													MsgSt += "Your level ''" + LevelSt(IntLevelO) + "'' is lower than ''" + LevelSt(IntLevelJoinedMin) + "'' registed & joined by you ! Please select an other fighter or pay more to continue: \n. Fee : "+levelupfee + " x " + (IntLevelDelta) + " = "+ (IntLevelDelta*levelupfee).ToString()+" c. Confirm to join :";
													PrePaidMark = IntLevelDelta*levelupfee;
													
													ShowWinPlace    = true;
													ShowWinPlaceConfirm = true;
													blbOK1 =true;
													blbRegCon = true;
													
												} else {
													
													/////////////////////
													PlayerPrefs.SetString("25",(DeEnCryp.Md5XSum("25",z[0].ToString())));
													PlayerPrefs.SetString("31",(DeEnCryp.Md5XSum("31",RoundJoin)));
													
													PlayerPrefs.SetString("11", ( DeEnCryp.Md5XSum ( "11" , z[4].ToString() ))); // ** ** my set
													PlayerPrefs.SetString("18", ( DeEnCryp.Md5XSum ( "18" , z[5].ToString() ))); // if win how many times, want to maneg to the best level
													PlayerPrefs.SetString("10", ( DeEnCryp.Md5XSum ( "10" , z[1].ToString() )));
													PlayerPrefs.SetString("82", ( DeEnCryp.Md5XSum ( "82" , z[8].ToString() ))); // a win to join to next round you need to win
													PlayerPrefs.SetString("56", ( DeEnCryp.Md5XSum ( "56" , z[9].ToString() ))); // coming allpy
													PlayerPrefs.SetString("57", ( DeEnCryp.Md5XSum ( "57" , z[10].ToString() ))); // coming appl
													PlayerPrefs.SetString("58", ( DeEnCryp.Md5XSum ( "58" , z[11].ToString() ))); // coming success
													PlayerPrefs.SetString("59", ( DeEnCryp.Md5XSum ( "59" , z[12].ToString() ))); // coming win
													
													PlayerPrefs.SetString("65", ( DeEnCryp.Md5XSum ( "65" , z[13].ToString() ))); // fee
													PlayerPrefs.SetString("66", ( DeEnCryp.Md5XSum ( "66" , z[14].ToString() ))); // coming winner

													PlayerPrefs.SetString("67", ( DeEnCryp.Md5XSum ( "67" , z[16].ToString() ))); // info. round-robin o maybe more
													PlayerPrefs.SetString("68", ( DeEnCryp.Md5XSum ( "68" , z[17].ToString() ))); // 0=open 1=fight 2=close
													PlayerPrefs.SetString("69", ( DeEnCryp.Md5XSum ( "69" , z[18].ToString() ))); //sysdate
													PlayerPrefs.SetString("70", ( DeEnCryp.Md5XSum ( "70" , z[19].ToString() )));
													PlayerPrefs.SetString("71", ( DeEnCryp.Md5XSum ( "71" , z[22].ToString() )));
													PlayerPrefs.SetString("81", ( DeEnCryp.Md5XSum ( "81" , z[23].ToString() ))); //maxnumber of players
													PlayerPrefs.SetString("86", ( DeEnCryp.Md5XSum ( "86" , z[3].ToString() ))); //levelStart
													// Opponent id, name, player name and both point
													// counts are reset before a new fight.
													PlayerPrefs.SetString("92", ( DeEnCryp.Md5XSum ( "92" , "0" ))); //OpponentID
													
													PlayerPrefs.SetString("13", ( DeEnCryp.Md5XSum ( "13" , string.Empty ))); //OpponentName
													PlayerPrefs.SetString("94", ( DeEnCryp.Md5XSum ( "94" , string.Empty)));  ///Player Name
													
													//point
													PlayerPrefs.SetString("84", ( DeEnCryp.Md5XSum ( "84" , "0") )); //my point atWHO
													PlayerPrefs.SetString("83", ( DeEnCryp.Md5XSum ( "83" , "0") )); //opp point atWHO
													
													PlayerPrefs.SetString("95", ( DeEnCryp.Md5XSum ( "95" , z[24].ToString()))); //code
													/////////////////
													
													blb_run2  = true;
													blbOK1 =true;
													
													blbRegCon = false;
													
													StartCoroutine(WWWTourNow("1"));
												}	
											}
											// check for fee enough?	
										}
									}
								} else if (e >= int.Parse(z[26]) && int.Parse(z[26]) > 0){
									// Shown while the fighter's number has reached field 26 and
									// the server has not yet moved on.
									GUILayout.Label("Processing for fight#"+z[26].ToString() +", you may be selected, please wait!");
									
								}
								
							} else {
								GUILayout.Label("Finalizing..., you finished the final fight#!");
							}
							break;
						}
						
					} else {
						
						// Join is hidden while another decision is open; clicking resets every
						// flag from the last decision first.
						if (!ShowWinPlace && !ShowWinPlaceX && GUILayout.Button("Join...",GUILayout.Height(SR*40),GUILayout.Width(SR*100))) {
									ShowWinPlaceX = true;	
									blbOK = false;
									blbOK1 = false;
									ShowWinPlaceConfirm =false;
									ShowWinPlaceOK= false;
									ShowWinPlaceCancel = false;								
									
									tourid= z[0].ToString();
									Fee= int.Parse(z[13].ToString());
									IntLevel = int.Parse(z[3]);
									IntLevelDelta = IntLevel - IntLevelO;
									if (IntLevelDelta < 0){
										IntLevelDelta = 0;
									}
									IntLevelStart =  int.Parse(z[19]);
									// Cost is shortfall times levelupfee plus Fee: field 3 = 4,
									// own level 2, levelupfee 50 and field 13 = 30 needs 130
									// coins.
									if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString())) < IntLevelDelta*levelupfee + Fee){	
										MsgSt = "HI ! this tournament ''" + z[24].ToString() + "'' +"+z[11].ToString()+" coins (c.) for the successful challenger per fight, +"+z[12].ToString()+" c. for the winner per fight and +"+z[14].ToString()+" c. for the champion. Level-up (+1) to ''" + LevelSt(IntLevel +1 ) + "'' at fight "+z[8].ToString()+
												"\n. Fee : " + z[13].ToString() + " + (" + levelupfee + " x " + (IntLevelDelta) + ") = "+ (IntLevelDelta*levelupfee+Fee).ToString() + "\n";
										MsgSt += " But you have not enough coins to join ! Let's earn coins.";
										ShowWinPlace = true;
										blbOK =false;
								
								} else if ( IntLevelO <  IntLevelStart){
									MsgSt = "HI ! this tournament ''" + z[24].ToString() + "'' +"+z[11].ToString()+" coins (c.) for the successful challenger per fight, +"+z[12].ToString()+" c. for the winner per fight and +"+z[14].ToString()+" c. for the champion. Level-up (+1) to ''" + LevelSt(IntLevel +1 ) + "'' at fight "+z[8].ToString()+
											"\n. Fee : " + z[13].ToString() + " + (" + levelupfee + " x " + (IntLevelDelta) + ") = "+ (IntLevelDelta*levelupfee+Fee).ToString()+"\n";
										MsgSt += "But your level ''" + LevelSt(IntLevelO) + "'' is lower than ''" + LevelSt(IntLevelStart) +"'' required by the tournament to fight ! Please select an other fighter.";
										ShowWinPlace = true;
										blbOK =false;
								
								} else {
									MsgSt = "HI ! this tournament ''" + z[24].ToString() + "'' +"+z[11].ToString()+" coins (c.) for the successful challenger per fight, +"+z[12].ToString()+" c. for the winner per fight and +"+z[14].ToString()+" c. for the champion. Level-up (+1) to ''" + LevelSt(IntLevel +1 ) + "'' at fight "+z[8].ToString()+
											"\n. Fee : " + z[13].ToString() + " + (" + levelupfee + " x " + (IntLevelDelta) + ") = "+ (IntLevelDelta*levelupfee+Fee).ToString() + " c. Confirm to join :";	
									// Only this branch sets blbOK, so OK registers the player only
									// if the coins suffice and the fighter meets the start level.
									PrePaidMark = IntLevelDelta*levelupfee+Fee;
									ShowWinPlace = true;
									ShowWinPlaceConfirm = true;
									blbOK =true;
								}
								// These writes follow all three branches, so the tournament
								// details are stored on every Join click, also when joining is
								// refused.
								PlayerPrefs.SetString("25",(DeEnCryp.Md5XSum("25",z[0].ToString())));
								
								PlayerPrefs.SetString("11", ( DeEnCryp.Md5XSum ( "11" , z[4].ToString() ))); // ** ** my set
								PlayerPrefs.SetString("18", ( DeEnCryp.Md5XSum ( "18" , z[5].ToString() ))); // if win how many times, want to maneg to the best level
								PlayerPrefs.SetString("10", ( DeEnCryp.Md5XSum ( "10" , z[1].ToString() )));
								PlayerPrefs.SetString("82", ( DeEnCryp.Md5XSum ( "82" , z[8].ToString() ))); // a win to join to next round you need to win
								PlayerPrefs.SetString("56", ( DeEnCryp.Md5XSum ( "56" , z[9].ToString() ))); // coming allpy
								PlayerPrefs.SetString("57", ( DeEnCryp.Md5XSum ( "57" , z[10].ToString() ))); // coming appl
								PlayerPrefs.SetString("58", ( DeEnCryp.Md5XSum ( "58" , z[11].ToString() ))); // coming success
								PlayerPrefs.SetString("59", ( DeEnCryp.Md5XSum ( "59" , z[12].ToString() ))); // coming win
								
								PlayerPrefs.SetString("65", ( DeEnCryp.Md5XSum ( "65" , z[13].ToString() ))); // fee
								PlayerPrefs.SetString("66", ( DeEnCryp.Md5XSum ( "66" , z[14].ToString() ))); // coming winner
								
								///////
								PlayerPrefs.SetString("67", ( DeEnCryp.Md5XSum ( "67" , z[16].ToString() ))); // info. round-robin o maybe more
								PlayerPrefs.SetString("68", ( DeEnCryp.Md5XSum ( "68" , z[17].ToString() ))); // 0=open 1=fight 2=close
								PlayerPrefs.SetString("69", ( DeEnCryp.Md5XSum ( "69" , z[18].ToString() ))); //sysdate
								PlayerPrefs.SetString("70", ( DeEnCryp.Md5XSum ( "70" , z[19].ToString() )));
								PlayerPrefs.SetString("71", ( DeEnCryp.Md5XSum ( "71" , z[22].ToString() )));
								PlayerPrefs.SetString("81", ( DeEnCryp.Md5XSum ( "81" , z[23].ToString() ))); //maxnumber of players
								PlayerPrefs.SetString("86", ( DeEnCryp.Md5XSum ( "86" , z[3].ToString() ))); //levelStart
								PlayerPrefs.SetString("92", ( DeEnCryp.Md5XSum ( "92" , "0" ))); //OpponentID
								
								PlayerPrefs.SetString("13", ( DeEnCryp.Md5XSum ( "13" , string.Empty ))); //OpponentName
								PlayerPrefs.SetString("94", ( DeEnCryp.Md5XSum ( "94" , string.Empty)));  ///Player Name
								PlayerPrefs.SetString("84", ( DeEnCryp.Md5XSum ( "84" , "0") )); //my point atWHO
								PlayerPrefs.SetString("83", ( DeEnCryp.Md5XSum ( "83" , "0") )); //opp point atWHO
								
								PlayerPrefs.SetString("95", ( DeEnCryp.Md5XSum ( "95" , z[24].ToString()))); //code
								
								/////////////////
							}
					}
					
					
				} else {
					// Status 1, 2 and 3 each show a label; other values leave the cell empty.
					if (int.Parse(z[17]) == 1){
						GUILayout.Label ("Tournament locked to process...");
					}
					if (int.Parse(z[17]) == 2){
						GUILayout.Label ("Tournament closed!");
					}if (int.Parse(z[17]) == 3){
						GUILayout.Label ("Tournament is coming soon!");
					}
				}
				GUILayout.EndHorizontal ();
			}
			GUILayout.EndScrollView();
			
			// Join result: runs once OK has closed the Info window and blbOK is still set.
			if (!ShowWinPlace && ShowWinPlaceOK & blbOK ){
				
				//OKAY pass
				if (RS1A == "OKAY" && !blb_run1 ) {
					//YES
					blbOK = false;
					// Success is acted on only after blb_run1 clears; the hold under "22" is
					// removed before the real deduction below.
					blbOK1 = false;
					RS1A = string.Empty;
					ShowWinPlaceOK = false;
					ShowWinPlaceCancel = false;	
					// get back pre-paid
					if (PrePaidMark > 0){
						// As in the coroutines, the hold is removed only if "22" stays at 0 or
						// above.
						if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString())) - PrePaidMark >= 0){
							PlayerPrefs.SetString("22",(DeEnCryp.Md5XSum("22",(-PrePaidMark + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()))).ToString())));
						}
						PrePaidMark = 0;
					}
					///////////
					MsgSt = "You successfully joined tournament ''" + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("95")).ToString() +"'' please continue..., good luck !";
					ShowWinPlaceConfirm = false;
					// sub coin
					CoinB=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23")));
					// The balance is re-read from "23" and the full join cost subtracted: 500 -
					// 130 leaves 370.
					CoinB -= Mathf.Abs(IntLevelDelta * levelupfee + Fee);		
					PlayerPrefs.SetString("23",(DeEnCryp.Md5XSum("23",CoinB.ToString())));
					// "ActivateBlinkInSec" is sent to prop with 2; a missing receiver raises no
					// error.
					prop.guiText.text = Opp + " " + User+StInjuredCurrent +" ("+LevelSt(int.Parse(y))+")" + ShowStyleCnt(StyleCntX)+"\nCoins (c.): "+ CoinB.ToString() + string.Empty;
					prop.SendMessage ("ActivateBlinkInSec", 2f, SendMessageOptions.DontRequireReceiver);
					/////////////////
					
					RoundJoin = "1";
					// Round 1 is stored for the next fight, and the list reload shows the row with
					// Continue.
					PlayerPrefs.SetString("31",(DeEnCryp.Md5XSum("31",RoundJoin)));
					blb_run = true;
					StartCoroutine(WWWLogin());
					ShowWinPlace    = true;					
					ShowWinPlaceX = false;
					
				} else if (RS1A != string.Empty && RS1A != "OKAY" ){
					//NO
					// get back pre-paid
					if (PrePaidMark > 0){
						if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString())) - PrePaidMark >= 0){
							PlayerPrefs.SetString("22",(DeEnCryp.Md5XSum("22",(-PrePaidMark + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()))).ToString())));
						}
						PrePaidMark = 0;
					}
					///////////
					MsgSt = "Fail to joined! please try again.";
					ShowWinPlaceConfirm = false;					
					ShowWinPlaceX = false;
					blbOK = false;
					blbOK1 = false;
					blb_run = true;
					StartCoroutine(WWWLogin());
					ShowWinPlace    = true;
					RS1A = string.Empty;
				}
				
				
			}
			
			//OKAY pass for continue confirm
			if (!ShowWinPlace && ShowWinPlaceOK & blbOK1 && blbRegCon ){
				print("RS1A:"+RS1A + blb_run2);
				// Prints the status and busy flag on every pass while this block waits.
				if (RS1A == "OKAY" && !blb_run2 ) {
					//YES
					blbOK1 = false;
					blbOK = false;
					RS1A = string.Empty;
					ShowWinPlaceOK = false;
					ShowWinPlaceCancel = false;
					// get back pre-paid
					if (PrePaidMark > 0){
						if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString())) - PrePaidMark >= 0){
							PlayerPrefs.SetString("22",(DeEnCryp.Md5XSum("22",(-PrePaidMark + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()))).ToString())));
						}
						PrePaidMark = 0;
					}
					///////////
					MsgSt = "You successfully registered your fighter's level ''" + LevelSt(IntLevelO)+ "'' in tournament ''" + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("95")).ToString() +"'' please continue again..., good luck !";
					ShowWinPlaceConfirm=false;
					// sub coin
					CoinB=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23")));
					// Fee is not subtracted here: 2 levels at 100 takes 200 from the balance.
					CoinB -= Mathf.Abs(IntLevelDelta * levelupfee);
					PlayerPrefs.SetString("23",(DeEnCryp.Md5XSum("23",CoinB.ToString())));
					prop.guiText.text = Opp + " " + User+StInjuredCurrent +" ("+LevelSt(int.Parse(y))+")" + ShowStyleCnt(StyleCntX)+"\nCoins (c.): "+ CoinB.ToString() + string.Empty;
					prop.SendMessage ("ActivateBlinkInSec", 2f, SendMessageOptions.DontRequireReceiver);

					/////////////////
					
					blb_run = true;
					StartCoroutine(WWWLogin());
					ShowWinPlace    = true;					
					ShowWinPlaceX = false;
					
				} else if (RS1A != string.Empty && RS1A != "OKAY" ){
					//NO
					// get back pre-paid
					if (PrePaidMark > 0){
						if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString())) - PrePaidMark >= 0){
							PlayerPrefs.SetString("22",(DeEnCryp.Md5XSum("22",(-PrePaidMark + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()))).ToString())));
						}
						PrePaidMark = 0;
					}
					///////////
					
					MsgSt = "Fail to continue! Please try again.";
					ShowWinPlaceConfirm = false;					
					ShowWinPlaceX = false;
					blbOK1 = false;
					blbOK = false;
					blb_run = true;
					StartCoroutine(WWWLogin());
					ShowWinPlace = true;					
					RS1A = string.Empty;
				}
				
				
			}
			
			//OKAY pass for  continue ok
			if (!blbRegCon){
				if (RS1A == "OKAY" && !blb_run2 && blbOK1 ) {
					//YES
					blbOK1 = false;
					blbOK = false;											
					
					// The player id from "21" is copied under "33", which the update requests send
					// as playerid.
					PlayerPrefs.SetString("33",(DeEnCryp.Md5XSum("33",DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21").ToString()).ToString())));
					
					PlayerPrefs.SetString("88",(DeEnCryp.Md5XSum("88","1")));					
					PlayerPrefs.SetString("87",(DeEnCryp.Md5XSum("87","1")));
					
					// "87" was set to "1" above, so when this screen starts again TourIn is "1"
					// and the entry update is sent before the list loads.
					Application.LoadLevel("bbsitetour");
					
				} else if (RS1A != string.Empty && RS1A != "OKAY" ){
					//NO
					MsgSt = "Fail to continue! please try again.";
					// On failure nothing was held, so there is nothing to release; the list
					// reloads and the message is shown.
					ShowWinPlaceX = false;
					ShowWinPlaceConfirm=false;
					blbOK1 = false;
					blbOK = false;
					blb_run = true;					
					StartCoroutine(WWWLogin());
					ShowWinPlace = true;
					RS1A = string.Empty;
				}
				
				
			}



			} else if (RS1 != string.Empty && RS1 != "OKAY" ) {
			// A list reply with any other non-empty status shows this instead of rows.
			GUILayout.Label ("\n\n.: CAN NOT LOAD DATA! :.",GUILayout.Width(SR*600));
			}

			GUILayout.EndScrollView();
		GUILayout.EndArea();
		
	}
	
	
	
	/// <summary>
	/// Busy flag for WWWLoginI; public, and set before every WWWLoginI start in this file.
	/// </summary>
	public bool blb_runI =false;
	
	/////////////////////////////
	IEnumerator NextAction() {	
		// Read before the three-second wait, so a change to the key during the wait is not seen.
		string Nextaction = PlayerPrefs.GetString ("NextAction", string.Empty);
		yield return new WaitForSeconds (3);			
		
		// A stored scene name loads only while OnlineVar.Sett is true, otherwise nothing loads; an
		// empty name goes to "bbmenuMainC".
		if ( Nextaction != string.Empty){
			if (OnlineVar.Sett){	
				Application.LoadLevel ("" + Nextaction);
			}
		} else {
			Application.LoadLevel("bbmenuMainC");
		}
	}
	
}
