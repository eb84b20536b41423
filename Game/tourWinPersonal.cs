/*
 * Draws a full-screen table of fight records, personal tour logs or monthly ranks, filled from a
 * form POST to one of two web endpoints. Start decodes the stored coins, user, opponent and user
 * id through DeEnCryp, and picks a skin and a width scale from the screen height. OnGUI buttons
 * set _kindX (endpoint), _kind (list kind or user id) and _cnt (row count), then set blb_run and
 * start WWWLogin. The coroutine writes the reply into RS and RS1 and clears blb_run. On later
 * OnGUI passes, RS is split on '|' into rows and on '~' into columns.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class tourWinPersonal : MonoBehaviour {
public GUISkin GUISkinWin;
public float SR=1f;
private int Fee;
private GameObject Cam;
private online OnlineVar;
private string userid=string.Empty;
private string tourid=string.Empty;
private string RoundJoin="0";
private string RS=string.Empty;
private string RS1=string.Empty;
private string RS1A=string.Empty;
private string RSA=string.Empty;
private string RS1AA=string.Empty;
private string RS1AAA=string.Empty;
private  string RSAA=string.Empty;
private string User=string.Empty;
private  string Opp=string.Empty;
private Vector2 scrollPos=Vector2.zero;
private Vector2 scrollPosE=Vector2.zero;
private int IntLevel;
private string y;
private string Stlevel=string.Empty;
private int IntLevelO=1;
private int IntLevelDelta=1;
private int IntLevelJoinedMin=1;
private int IntLevelStart=1;
private bool blbshowjoin;
private int CoinB;
private string TourUpdate="1";
private string TourIn="1";
private bool UserInList;
private string ListSt=string.Empty;
private GameObject prop;
private string[] x;
private bool blbfirst;
private string ERRORWWW=string.Empty;
public int _kind;
public int _cnt=20;
private bool blb_run;
private bool blb_run1;
private bool blb_run2;
private bool blb_run3;
private bool blb_run4;
private string s=string.Empty;
private string RSX=string.Empty;
private bool ShowWinPlaceX;
/// <summary>
/// The window starts 5000 pixels above the screen, so it is out of sight until ShowWinPlace moves
/// it into view.
/// </summary>
private Rect windowRect = new Rect (10, -5000, 200, 50);
private string MsgSt=string.Empty;
private bool blbOK;
private bool blbOK1;
private string btnSt;
private string KindSt;
private string CntSt;
private bool ShowWinPlace = false;
private bool ShowWinPlaceCancel=false;
private bool ShowWinPlaceOK=false;
private bool ShowWinPlaceConfirm=false;
public int _kindX;
/// <summary>
/// Increases by one for each WWWLogin call. A coroutine whose number no longer matches when its
/// reply arrives drops that reply, so only the newest request fills the table.
/// </summary>
private int reqSeq;

	void Awake () {
	}

private void ScrollUpDown(float y)
{
	// Moves the scroll offset by 1.5 times y; for example, y = 10 moves it 15 pixels.
	this.scrollPos.y += y/1f*1.5f;
}
	
	/// <summary>
	/// Maps each of a fixed set of opponent labels to its decoded PlayerPrefs value. Any other
	/// label returns an empty string.
	/// </summary>
	private string LevelOrg (string opp) {

	string oppname=string.Empty;
		switch (opp) {
			case "Ms. J.":
				oppname= DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("29").ToString ());
				break;
			case "Mr. M.":
				oppname= DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("28").ToString ());
				break;
			case "Mr. T.":
				oppname= DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("26").ToString ());
				break;
			case "Mr. B.":
				oppname= DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("14").ToString ());
				break;
			case "Mr. R.":
				oppname= DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("75").ToString ());
				break;
			case "Ms. A.":
				oppname= DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("12").ToString ());
				break;
			case "Mr. D.":
				oppname= DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("76").ToString ());
				break;
			case "Ms. I.":
				oppname= DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("97").ToString ());
				break;
			}
			return oppname;
	}
	
	/// <summary>
	/// "White", "Green", "Black" and "B+1" map to 1 to 4. Any other string is parsed from its third
	/// character on, so "B+5" gives 5. A string shorter than two characters, or one whose tail is
	/// not a number, throws.
	/// </summary>
	private int LevelInt(string ss){
	
 	int cc=1;
	    switch (ss)
		{
	    case "White": cc=1; break;
	    case "Green": cc=2; break;
	    case "Black": cc=3; break;
	    case "B+1": cc=4; break;
	    default: cc = Int32.Parse(ss.Substring(2,ss.Length-2)); break;
		
		}
	
	  return cc;
	}

	/// <summary>
	/// Levels 1 to 4 have fixed names. Any other level becomes "B+" followed by s minus 3, so 6
	/// gives "B+3" and 0 gives "B+-3".
	/// </summary>
	private string LevelSt(int s)
		{
		 string ss="White";
	    switch (s)
		{
	    case 1: ss="White";  break;
	    case 2: ss="Green";  break;
	    case 3: ss="Black";  break;
	    case 4: ss="B+1"; break;
	    default: ss="B+"+(s-3).ToString(); break;
		
		}
		return ss;
		}
		
	void Start () {
	_kind=1;
	KindSt="K.O TIME RECORD";
	CntSt="Top 20";
	// Screen.height/300 is an integer division before rounding, so a height of 720 gives 2. The
	// result is clamped to 1..3 to pick a skin, then changed to a width scale of 1, 1.5 or 1.9.
	SR=Mathf.RoundToInt(Screen.height/300);
	 if(SR==0) {SR=1;} else if(SR>=4) {SR=3;}
	  if (SR==1) { GUISkinWin =(GUISkin) Resources.Load("GUISkinWin");}
	   if (SR==2) { GUISkinWin =(GUISkin) Resources.Load("GUISkinWin2");}
	    if (SR==3) { GUISkinWin =(GUISkin) Resources.Load("GUISkinWin3");}
	if(SR==1) {SR=SR;} else if(SR==2) {SR=SR-0.5f;} else {SR=SR-1.1f;}
	
	prop = GameObject.Find("guiProperties");
	
	// Int32.Parse throws if the decoded coin string is not a number.
	CoinB = Int32.Parse(DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("23")));
		User=DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("User"));
        Opp=DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("Opp"));
        // A user id of "0" is treated as a guest. The personal buttons parse this id as an integer
        // and send it as _kind.
        userid=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21"));
	
	 // The opponent's level comes from LevelOrg, so Opp must be one of its labels for the
	 // following parse to succeed.
	 y=LevelOrg (Opp);
	IntLevel=Int32.Parse(y);
	IntLevelO=IntLevel;
	
	
	prop.guiText.text=Opp+" "+User+" ("+LevelSt(IntLevelO)+")"+"\nCoins (c.): "+ CoinB.ToString()+ string.Empty;
	Stlevel=LevelSt(IntLevel);
	
	Cam =GameObject.Find("Main CameraXX");
	// OnlineVar is read only by NextAction, to check its Sett flag.
	OnlineVar = Cam.GetComponent<online>();
      
	TourUpdate=DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("39").ToString ());
	TourIn=DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("87").ToString ());
	}
	
	 private IEnumerator WWWLogin() { 

	int seq=++reqSeq;
	ERRORWWW=string.Empty;
	// When _kind is 0, no request is sent. RS set to "NO" and RS1 set to a non-OKAY value make
	// OnGUI show "NO DATA".
	if(_kind==0) {RS="NO"; RS1="dNONER";blb_run=false;} else {				
				WWWForm form = new WWWForm();			

				form.AddField ("kind",_kind);
				form.AddField ("cnt",_cnt);
				// The kind value is sent twice, once as it is and once encoded by DeEnCryp.phpEn.
				form.AddField ("kt",DeEnCryp.phpEn(_kind.ToString ()));	
				
				WWW w;
				// _kindX 0 selects the record or personal log endpoint, and _kindX 1 selects the
				// monthly rank endpoint.
				if(_kindX==0)
				{
				w= new WWW("http://leaderboard.example/game/toprec.php", form);
				}
				else
				{
				w= new WWW("http://leaderboard.example/game/topmonrank.php", form);
				}

				 yield return w;
				// A newer request has started in the meantime, so this reply is dropped and no
				// fields are touched.
				if(seq!=reqSeq) yield break;
				string xd;
				// On a network error, RS1 "-1" keeps the table hidden and ERRORWWW makes OnGUI
				// show the connection message.
				if (!string.IsNullOrEmpty (w.error)) {
					print ("err:" + w.error);
					RS ="err:" + w.error;
					ERRORWWW="ERROR";
					RS1="-1";
				} else {
					
					ERRORWWW=string.Empty;
   				print ("w.text:" + w.text);
					// Newlines and leading whitespace are removed so the first four characters are
					// the status marker.
					RS = w.text.Replace ("\n", string.Empty);
					RS= RS.TrimStart ();
					
					print("RSo"+RS);
					if(RS.Length>=4) {
					xd=RS.Substring(0,4);
					if (xd == "OKAY") 
						{
						print("OK PASSED");
						// The marker and the last character are removed. For example,
						// "OKAYa~b|c~d|" has length 12, so Substring(4, 7) gives "a~b|c~d".
						RS=RS.Substring(4,RS.Length-5);

						}
						// RS1 holds the first four characters whatever they are, and only "OKAY"
						// lets OnGUI draw the rows.
						RS1=xd;
						}
					else
					{
					RS1="-1";	
					}
					if(RS1=="OKAY")
					{
					print("OK PASSED");
					}
					else
					{
						print("Invalid data! ");
					}
			} 
			// Clearing blb_run lets OnGUI draw the new data. Resetting UserInList and ListSt makes
			// the next pass search the rows again for the user.
			blb_run=false;
			UserInList=false;
			ListSt=string.Empty;
			}
	}

	/// <summary>
	/// The window callback draws nothing, so the "Info." window is an empty frame.
	/// </summary>
	private void DoMyWindow (int windowID) 
	{
	}
 
private void OnGUI()
		{	
		GUI.skin=GUISkinWin;	
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
// docktop part 
		GUILayout.BeginHorizontal();
		GUILayout.Label("K.O. TIME RECORD & PERSONAL TOUR. LOG.",GUILayout.Width(SR * 300));
		
		if(_kindX==0)
		{
		if(_kind==1)
		{
		GUILayout.Label("("+KindSt+" : " +CntSt+")");
		}
		else
		{
		GUILayout.Label("(PERSONAL TOUR. LOG : " +CntSt+")");
		}
		}
		else
		{
		GUILayout.Label("("+KindSt+" : " +CntSt+")");
		}
		GUILayout.EndHorizontal();		
		GUILayout.Space (SR *5);
		
		GUILayout.BeginHorizontal();
				
		if (blb_run) {
                     btnSt="Loading...";
                            } else {
                            btnSt="Refresh";
                        }
		// While loading, the button reads "Loading...", but a click still starts another request.
		// reqSeq makes only the latest one count.
		if(GUILayout.Button(btnSt,GUILayout.Width(SR * 100),GUILayout.Height(SR * 40)))
		        { 
		        blb_run=true;ShowWinPlace=false;
                StartCoroutine(WWWLogin()); 
		      }
		      
		 if(_kindX==0)
		 {
		 if(userid!="0")
		{
		if(_kind==1)
		{
			GUILayout.Label(" "+ListSt);
		}
		else
		{
			GUILayout.Label(" ");
		}
		}
		else
		{
			GUILayout.Label(" Guest never listed!");
		}
		} 

		// Starts the first fetch automatically. blbfirst ensures this happens only once, after
		// which fetches need a button.
		if(!blb_run && RS1!= "OKAY" && RS!="NO" && !ShowWinPlace && !blbfirst )
		{
	   blbfirst=true;	
		blb_run=true;	
		                 
          StartCoroutine(WWWLogin());
		
		print("d");
		}		   
		
		GUILayout.EndHorizontal();
		// KO time recorded
		// Your tour. log
		// Rank# No.xx Monthly
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("K.O. TIME RECORD",GUILayout.Height(SR * 40)))
		{
		KindSt="K.O. TIME RECORD";
		_kindX=0;
		    _kind=1;
		    blb_run=true;ShowWinPlace=false;
                StartCoroutine(WWWLogin()); 
		}
		 if(GUILayout.Button("PERSONAL TOUR. LOG",GUILayout.Height(SR * 40)))
		{		
		KindSt="PERSONAL TOUR. LOG";
		_kindX=0;
		// For the personal log, _kind carries the user id instead of a list kind. Int32.Parse
		// throws on a non-numeric id.
		_kind=Int32.Parse(userid);
		blb_run=true;ShowWinPlace=false;
                StartCoroutine(WWWLogin()); 
		}
		if(GUILayout.Button("PERSONAL-RANK# MONTHLY",GUILayout.Height(SR * 40)))
		{		
		KindSt="PERSONAL-RANK# MONTHLY";
		_kindX=1;
		_kind=Int32.Parse(userid);
		 blb_run=true;ShowWinPlace=false;
                StartCoroutine(WWWLogin()); 
		}
		 
		 GUILayout.EndHorizontal();
		 GUILayout.BeginHorizontal();
		// The count buttons keep the current _kind and _kindX and fetch again with a new _cnt.
		if(GUILayout.Button("Top 20",GUILayout.Height(SR * 40)))
		{
			CntSt="Top 20";
			_cnt=20;
		blb_run=true;ShowWinPlace=false;
                StartCoroutine(WWWLogin()); 
		}
		if(GUILayout.Button("Top 50",GUILayout.Height(SR * 40)))
		{
		CntSt="Top 50";
		_cnt=50;
		blb_run=true;ShowWinPlace=false;
                StartCoroutine(WWWLogin()); 
		}
		if(GUILayout.Button("Top 100",GUILayout.Height(SR * 40)))
		{
			CntSt="Top 100";
			_cnt=100;
		blb_run=true;ShowWinPlace=false;
                StartCoroutine(WWWLogin()); 
		}
		GUILayout.EndHorizontal();

	
		if(!ShowWinPlace)
		{
		windowRect.x=Screen.width / 4f;
		// While hidden, the window is moved 5000 pixels below the screen, so it is laid out but
		// not visible.
		windowRect.y=Screen.height / 4f+5000;
		windowRect.width=Screen.width;
		windowRect.height=Screen.height / 4f;
		}
		
		windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Info.");
		 
		 if(ShowWinPlace)
		{
		windowRect.x=Screen.width / 4f;
		windowRect.y=Screen.height / 4f;
		windowRect.width=Screen.width / 2f;
		windowRect.height=Screen.height / 4f;		
		}
		
		
		scrollPosE=GUILayout.BeginScrollView(scrollPosE);
		GUILayout.BeginHorizontal();
		// Column headings follow the same _kindX and _kind choices as the row drawing below, so
		// the columns line up.
		if(_kindX==0)
		{
		if(_kind==1)
		{
		GUILayout.Label("RANK#",GUILayout.Width(SR * 60));
		}
		else
		{
		GUILayout.Label("NO.",GUILayout.Width(SR * 60));
		}
		GUILayout.Label("TOUR.",GUILayout.Width(SR * 50));
		GUILayout.Label("STAGE",GUILayout.Width(SR * 50));		
		GUILayout.Label("DATE",GUILayout.Width(SR * 80));
		if(_kind==1)
		{
		GUILayout.Label("WINNER",GUILayout.Width(SR * 200));
		}
		else
		{
		GUILayout.Label("FIGHTER-YOU ",GUILayout.Width(SR * 200));
		}
		GUILayout.Label("OPPONENT ",GUILayout.Width(SR * 200));
		GUILayout.Label("FIGHT#",GUILayout.Width(SR * 50));
		if(_kind==1)
		{
		GUILayout.Label(" KO at:",GUILayout.Width(SR * 50));
		}
		else
		{
		GUILayout.Label(" RESULT");
		}
		}
		else
		{
			GUILayout.Label("DATE",GUILayout.Width(SR * 160));
			GUILayout.Label("RANK#",GUILayout.Width(SR * 150));
			GUILayout.Label("RECORD",GUILayout.Width(SR * 160));
			GUILayout.Label("POINT",GUILayout.Width(SR * 80));
			GUILayout.Label("OKAYs",GUILayout.Width(SR * 70));
		}
		GUILayout.EndHorizontal();
	
		
			
		if(ERRORWWW=="ERROR"){
		 GUILayout.Label("\n\n.: CAN NOT LOAD OR ACCESS DATA! (NO CONNECTION?) :.",GUILayout.Width(SR * 600)); 		
		}
		
		if (RS1== "OKAY" && !blb_run)
			{
			string[] p,z; 
			// "|"[0] is the char '|', which is the form Split expects here.
			p =RS.Split ("|"[0]);
			int t=0;
			
				scrollPos = GUILayout.BeginScrollView(scrollPos);
			foreach(string XX in p)
				{	
				t++;
				GUILayout.BeginHorizontal();	
				
				// Mode 0 reads fields up to z[9], and z[10] and z[11] for kind 1. Mode 1 reads
				// z[0] to z[4]. A row with fewer fields throws an index error.
				z = XX.Split ("~"[0]);
				
				if(_kindX==0)
				{
				// The rank shown is the row's position in the reply, counted from 1, not a field
				// of the row.
				GUILayout.Label(t.ToString(),GUILayout.Width(SR * 60));
				GUILayout.Label(z[1],GUILayout.Width(SR * 50));
				GUILayout.Label(z[2],GUILayout.Width(SR * 50));
				GUILayout.Label(z[3],GUILayout.Width(SR * 80));
				if (_kind==1)
				{
					GUILayout.Label(z[4],GUILayout.Width(SR * 200));
				}
				else
				{
					GUILayout.Label(z[9]+" "+z[4],GUILayout.Width(SR * 200));
				}
				           
				GUILayout.Label(z[5],GUILayout.Width(SR * 200));
				GUILayout.Label(z[6],GUILayout.Width(SR * 50));
				
					if(_kind==1)
				{
				GUILayout.Label("s."+z[8],GUILayout.Width(SR * 80));
				}
				else
				{		
				// Result codes map as 1 Draw, 2 Win, 3 WinKO, -1 Lose and -2 LoseKO. Any other
				// code draws no result cell for that row.
				if(z[7].ToString().Trim()=="1")
				{ 
				GUILayout.Label("Draw at s."+z[8]+string.Empty,GUILayout.Width(SR * 120));
				}

				if(z[7].ToString().Trim()=="2")
				{ 
				GUILayout.Label("Win at s."+z[8]+string.Empty,GUILayout.Width(SR * 120));
				}
				if(z[7].ToString().Trim()=="3")
				{ 
				GUILayout.Label("WinKO at s."+z[8]+string.Empty,GUILayout.Width(SR * 120));
				}
				if(z[7].ToString().Trim()=="-1")
				{ 
				GUILayout.Label("Lose at s."+z[8]+string.Empty,GUILayout.Width(SR * 120));
				}
				if(z[7].ToString().Trim()=="-2")
				{ 
				GUILayout.Label("LoseKO at s."+z[8]+string.Empty,GUILayout.Width(SR * 120));
				}
				}
				
				// Only for non-guests on the kind 1 list. After the first match sets UserInList,
				// later rows are not checked. Matching z[10] gives the top-list message, and
				// matching z[11] gives the knock message.
				if(userid !="0" && !UserInList && _kind==1)
				{
					if(userid==z[10]) { UserInList=true; ListSt="Congratulation! you are in the top list, No.# "+ t.ToString(); } 
					if(userid==z[11]) { UserInList=true; ListSt="You get the knock in the top list, No.# "+ t.ToString(); } 
				}
				}
				else
				{
				GUILayout.Label(z[0],GUILayout.Width(SR * 160));
				GUILayout.Label(z[1],GUILayout.Width(SR * 150));
				GUILayout.Label(z[2],GUILayout.Width(SR * 160));
				GUILayout.Label(z[3],GUILayout.Width(SR * 80));
				GUILayout.Label(z[4],GUILayout.Width(SR * 70));
				}
				GUILayout.EndHorizontal();
				}
				if(_kindX==0)
				{
				// Set after every row has been checked. The label near the Refresh button
				// therefore shows what the previous OnGUI pass found.
				if(!UserInList){ ListSt="You're not in the list !";}
				}
				else
				{
				}
				GUILayout.EndScrollView();
			}
		    else if (RS1!=System.String.Empty && RS1!= "OKAY" && RS=="NO") 
			{
			GUILayout.Label("\n NO DATA...",GUILayout.Width(SR * 600));
			}
		GUILayout.EndScrollView();
	GUILayout.EndArea();	
	
}

	/// <summary>
	/// The target scene is read before the three-second wait. A stored scene name loads only when
	/// OnlineVar.Sett is true, and an empty one loads "bbmenuMainC".
	/// </summary>
	private IEnumerator NextAction()
        {
		string Nextaction =  PlayerPrefs.GetString("NextAction", string.Empty);
		yield return new WaitForSeconds(3);
		
		if(Nextaction!=string.Empty)
		{
		if(OnlineVar.Sett)
		{		
		Application.LoadLevel(Nextaction);  
		}
		}
		else
		{
        Application.LoadLevel("bbmenuMainC");
		}
	
	
	}
 
}
