/*
 * Runs the bookkeeping around a fight between two fighters, O1 and O2, which UpdateYY fills once
 * both exist. It picks the stage centre, starts the fighters against each other, keeps the round
 * clock, swaps pictures on the stage wall and drives the info and portrait panels. Fighters are
 * told what to do through SendMessage. Per-fighter tables map a display name or a tag to a style
 * code or to a PlayerPrefs key, and stored values go through DeEnCryp. Two coroutines post to the
 * game server: one lists a stage's champions and the other sends a like for the opponent, while
 * several others are generator classes bound to this AB through owner.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public partial class AB : MonoBehaviour {

public int EndRoundTour;
public int CurrentEndRoundTour;
public int Snoc;
public int Slive;
public int BalanceP;

public Texture2D WallFighterA;
public Texture2D WallFighterB;
public Texture2D WallPicCham;
public Texture2D WallPicCham1;
public Texture2D WallPicWinner;

public float Distance;
public bool CamMoveEndNow;
public bool AutoStyle;
public int StyleCntA = 1;
public int StyleCntB = 1;
public string StyleO1 = "";
public string StyleO2 = "";
public bool LearnStyle;
public string LearnStyleSt = "0";
public bool LevelUpOff;
public bool SeqFightOff;
public bool RingOutNo;
public GameObject CubeBX;
public GameObject CubeAX;
public bool Ready1RO;
public bool Ready2RO;
public bool Ready1Light;
public bool Ready2Light;

public bool AutoFight;
public bool PhotonNetworkofflineMode;
public bool AutoFightA;
public bool AutoFightB;
public int TourFinalBonus;
public string OppFighterSt;
public string MainCharacter = "";
public string Site = "";
public string StageSt;
public string FreetoFight = "";
public string gameCode;

public bool blbShowBlood1;
public bool blbShowBlood2;

public int tournamentID;
public GameObject prop;

public bool RightControl;
public bool Viewer;
public bool ControlPad = true;
public GameObject A;
public GameObject B;
public bool go;
public GameObject O1;
public GameObject O2;

public Transform O1hip;
public Transform O2hip;

private float Y;
private bool blb;
public bool blb1;
private bool m1;
private bool m2;
private bool running;

public AudioClip SndOpen;

public GameObject GuiBlackNen;
public bool KO;

public int XX;
/// <summary>
/// Clock value in seconds; XONNow, XOffNow and TimeSyncX set it before Watchface redraws it.
/// </summary>
public int X = 60;
public int XRounds = 1;
public int Duration;

public GUIText TxtGUItimer;
public GUIText TxtResultPoint;
public bool blb_timer;

public bool Ready1;
public bool Ready2;
public bool Ready1A;
public bool Ready2B;

public int cntplayers;
public int cntplayersX;
public bool Win1;
public bool Win2;
public bool Draw;

public string PointST1 = "";
public string PointST2 = "";
public int Point1 =-1;
public int Point2 = -1;

public AudioClip SndLeft;
public AudioClip SndRight;
public AudioClip SndDraw;
public AudioClip SndWin;
public AudioClip SndLoss;
public AudioClip SndWINKO;
public AudioClip SndWINKOPerfect;
public AudioClip SndLossRingout;
public AudioClip SndReady;
public AudioClip SndReady1;
public AudioClip SndReady2;
public AudioClip SndReady2a;
public AudioClip SndCongratulation;
public AudioClip SndClap;
public AudioClip SndBoo;
public AudioClip SndKORingout;
public AudioClip SndCrowdHooHit;
public AudioClip SndEnd;
public AudioClip SndEnd1;
public bool blbEnd;
public bool blbEndEnd;
public bool blbEndEndX;

public int Level;
public bool LevelUp;
public GameObject BoardObj;
private GameObject gObj;
public int LevelA;
public int LevelB;
public string OrgFighterNameA = "";
public string OrgFighterPlaceA= "";
public string OrgFighterNameB = "";
public string OrgFighterPlaceB = "";

public bool SWT;
public string  Opp;
public string User;

public int DeductionBonus;
public GameObject GUIFIGHTERSX;
public int hostfeeT;
public GameObject guiPICAX;
public GameObject guiPICBX;
public GameObject guiPICAXLoss;
public GameObject guiPICBXLoss;

public int InjuredCurrentLevel;
public string StInjuredCurrent = "";
/// <summary>
/// Upper bounds for LevelofKOinjured, checked in the order Injured1, Injured2, Injured3, so they
/// only make sense in ascending order.
/// </summary>
public int Injured1;
public int Injured2;
public int Injured3;
public int InjuredLoser;
public GameObject btnShowPhotoA;
public GameObject btnShowPhotoB;
public string PlayerIDSt = "0";
public string OppIDSt = "0";
public string OppPicIndexSt = "0";

public bool Blb_CoinMainProcess;
public int SecWait = 60;
/// <summary>
/// The one stage centre that StageCenter keeps; StageCenterBlink toggles it and needs StageCenter
/// to have run first.
/// </summary>
public GameObject StageCenterX;
/// <summary>
/// Style code last sent to O2 by AutoStyleSwitch: 1 to 8 while auto style is on, 0 after it is
/// switched off.
/// </summary>
public int AutoStyleIntX;

/// <summary>
/// Re-entry guard for SwitchFightingStyle; it is set while a switch and its blink message are
/// running.
/// </summary>
public bool blbSwitchFightingStyle;

/// <summary>
/// Count of records from the last champion reply, including a trailing blank record.
/// </summary>
public int HonorNum;

public bool ControlPadX;

public bool ILiked;

public int IntLevel;
public int WinInt;
public int TotalPoint1;
public int TotalPoint2;
public int TotalPointX;
public bool CamCointBack;
public bool AutoFightCointBack;
public bool LearnStyleCointBack;
public bool Fee19CointBack;
public bool LikeOnce;
public bool BuddyOnce;

public int var_159_int;
public string Stt = "";

public int CoinB;

public GameObject GUICODEX;
public GameObject EZReplayManagerX;
public bool ActiveCam;
public GameObject b_Like;
public GameObject b_Buddy;
public GameObject StageCenter1;
public GameObject StageCenter2;
public GameObject StageCenter3;
public GameObject FXLightSnow;
public GameObject FX_Rain;
public GameObject FX_Spit;
public GameObject GuiTextPretendSwitch;
public float FXfloat = 1;
public GameObject wall;

public int mx;

public bool blbShowInfo1;
public bool blbShowInfo2;
public int CoinA;
public bool moneyfirst;
public bool moneyfirst1;
public string RS1A = "";
public string RSA = "";
public bool blb_run2;
public bool blb_run22x;
public bool blb_run22xx;
public bool blb_run22;
public int CheckSlowMotionSec;
public GameObject oCamXX;
public bool Go0_5SecX;
public bool Go1SecX;
public bool Go2SecX;
public bool Go3SecX;
public bool Go4SecX;
public bool Go5SecX;
public bool Go7SecX;
public bool Go8SecX;
public bool Go9SecX;
public bool blbSlowMotionSwitch;
/// <summary>
/// Tiles per axis on the wall texture: wallStyle while the fun view is on, 1 otherwise.
/// </summary>
public float wallXY = 1;
/// <summary>
/// Picks the wall picture in ActivateWallShow (1 and 2 the champion pictures, 3 fighter A, anything
/// else fighter B) and also sets the tile count in ActivateWallShowFun.
/// </summary>
public int wallStyle = 1;
public bool activWinnweis;
public bool blbwall;
public bool blbwallFun;
public bool blbwallN;
public bool blbfuncactivWinnweis;
public bool blbfuncactivWinnweisx = true;
public int wallStyleX;
/// <summary>
/// The wall's own texture and x scale, saved the first time ActivateWallShow swaps the picture;
/// oldwalltextblb is true while nothing is saved.
/// </summary>
public Texture2D oldwalltext;
public float oldwallXY;
public bool oldwalltextblb = true;



/// <summary>
/// Builds the injury suffix for the current level (empty at level 0), then calls MoneyRefresh("0")
/// so the money line is redrawn with it.
/// </summary>
public virtual void ShowInjured() { 
		if (InjuredCurrentLevel!=0)
            StInjuredCurrent = " Injured#" + InjuredCurrentLevel + "!";
		else 
            StInjuredCurrent = "";
		MoneyRefresh("0");    
}

/// <summary>
/// Maps a value to injury level 1, 2 or 3 by the first threshold it does not exceed. With
/// thresholds 3, 6, 9, the value 5 gives 2 and 10 gives 0. Zero gives 0, and a negative value
/// passes the first test and gives 1.
/// </summary>
public virtual int LevelofKOinjured(int x) {
		if(x==0)		return 0;	    
		else if(x <= Injured1)	return 1;
		else if(x <= Injured2)	return 2;
		else if(x <= Injured3)	return 3;
		else 			return 0;	    
}

/// <summary>
/// Keeps one of three stage centres and destroys the other two. A tournament takes precedence over
/// offline mode, so a tournament played offline still keeps StageCenter3.
/// </summary>
public virtual void StageCenter() {
		if (tournamentID>0) {
			Destroy(StageCenter2);
			Destroy(StageCenter1);
			StageCenterX = StageCenter3;	
		} else if (PhotonNetworkofflineMode) {
			Destroy(StageCenter2);
			Destroy(StageCenter3);
			StageCenterX = StageCenter1;	
		} else {
			Destroy(StageCenter3);					
			Destroy(StageCenter1);	
			StageCenterX = StageCenter2;		
		}		
}
	
/// <summary>
/// Re-sends the style only while auto style is on; when it is off, the reset to 0 is sent once and
/// then skipped because AutoStyleIntX is already 0.
/// </summary>
public virtual void AutoStyleControl() {
		if (AutoStyle)  AutoStyleSwitch(1);
		else if (AutoStyleIntX!=0)  AutoStyleSwitch(0);
}

public virtual void AutoStyleSwitch(int x) {
       if      (x==1)  {
			// A float from 1 to 8 rounded to a whole number, so the codes run 1 to 8, with 1 and 8
			// drawn from narrower slices of the range than the middle codes.
			AutoStyleIntX = Mathf.RoundToInt(Random.Range(1f, 8f));
			O2.SendMessage("AssignStyleB" ,AutoStyleIntX.ToString());
		}
		else  {
			AutoStyleIntX=0;
			O2.SendMessage("AssignStyleB" ,AutoStyleIntX.ToString());		
		}
}
	
public virtual void SwitchPretend() {
		O1.SendMessage("SwitchPretendX");
		O2.SendMessage("SwitchPretendX");
	}

public virtual IEnumerator SwitchFightingStyle(string x) {
        // A second call while a switch is running returns at once, which keeps overlapping blink
        // messages off the info line.
        if (blbSwitchFightingStyle) yield break; blbSwitchFightingStyle = true;
		GameObject GuiProp = GameObject.Find("guiInfo");	
	
		string xx = null;
		// The opponent's style list, decoded and split on '~'. A list that ends in '~', as
		// SaveStyle writes it, leaves an empty last element.
		string  st = DeEnCryp.DeMd5XXSum(DeEnCryp.DataOfFighterStyle(Opp));
		
		string[] values =  st.Split('~');	
		
		// Two elements or fewer means at most one style (for example "2~" gives ["2",""]), so
		// there is nothing to rotate to.
		if (values.Length <= 2) {
			GuiProp.SendMessage("ActivateBlink",".: NO MORE STYLE :.");
			// WaitForSeconds runs on scaled time, so multiplying by timeScale keeps the message up
			// about 0.6 real seconds: at timeScale 0.3 it waits 0.18 scaled seconds.
			yield return new WaitForSeconds(0.6f * Time.timeScale);
			GuiProp.SendMessage("DeActivateBlink","");
		} else {
			// Moves to the style after x. For "2~5~", which splits to ["2","5",""], x "2" assigns
			// "5", and x "5" reaches the last element and resets both fighters to "0". If x is not
			// in the list, nothing changes.
			for (int i = 0; i < values.Length-1; i++) {
				if (values[i]==x.Trim()) {
					if (i+1 == values.Length-1 ) {
						O1.SendMessage("AssignStyle" ,"0");
			        	O2.SendMessage("AssignStyle" ,"0");
						// After the reset, the message names the style of the controlled fighter's
						// own tag: O1 normally, O2 with RightControl.
						if (!RightControl)  GuiProp.SendMessage("ActivateBlink",".: "+StyleNameSt(StyleStByTag(O1.tag)) + " style :.");
						else  GuiProp.SendMessage("ActivateBlink",".: "+StyleNameSt(StyleStByTag(O2.tag)) + " style :.");
						yield return new WaitForSeconds(0.6f * Time.timeScale);
						GuiProp.SendMessage("DeActivateBlink","");						
					} else if (!string.IsNullOrEmpty(values[i+1])){
			        	xx = values[i+1];
			        	O1.SendMessage("AssignStyle" ,xx);
			        	O2.SendMessage("AssignStyle" ,xx);	
						GuiProp.SendMessage("ActivateBlink",".: "+StyleNameSt(xx) + " style :.");
						yield return new WaitForSeconds(0.6f * Time.timeScale);
						GuiProp.SendMessage("DeActivateBlink","");
					}	
					break;
				}
			}
		}
	blbSwitchFightingStyle = false;
}

/// <summary>
/// Appends LearnStyleSt and a '~' to the decoded list stored for Opp, then encodes the list again
/// under the same key. An Opp outside the eight names saves nothing.
/// </summary>
public virtual void SaveStyle() {
	switch (Opp) {
		case "Ms. J.":
        PlayerPrefs.SetString("777",DeEnCryp.Md5XSum("777"  ,DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("777")) + LearnStyleSt + "~"));
		break;
		case "Mr. M.":
        PlayerPrefs.SetString("778",DeEnCryp.Md5XSum("778"  ,DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("778")) + LearnStyleSt + "~"));
		break;
		case "Mr. T.":
        PlayerPrefs.SetString("779",DeEnCryp.Md5XSum("779"  ,DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("779")) + LearnStyleSt + "~"));
		break;
		case "Mr. B.":
        PlayerPrefs.SetString("780",DeEnCryp.Md5XSum("780"  ,DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("780")) + LearnStyleSt + "~"));
		break;
		case "Mr. R.":
        PlayerPrefs.SetString("781",DeEnCryp.Md5XSum("781"  ,DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("781")) + LearnStyleSt + "~"));
		break;
		case "Ms. A.":
        PlayerPrefs.SetString("782",DeEnCryp.Md5XSum("782"  ,DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("782")) + LearnStyleSt + "~"));
		break;
		case "Mr. D.":
        PlayerPrefs.SetString("783",DeEnCryp.Md5XSum("783"  ,DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("783")) + LearnStyleSt + "~"));
		break;	
		case "Ms. I.":
        PlayerPrefs.SetString("784",DeEnCryp.Md5XSum("784"  ,DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("784")) + LearnStyleSt + "~"));
		break;	
		default:
		break;	
	}
}

/// <summary>
/// Returns the stored style list for a fighter tag as it is kept, still encoded, under the same
/// keys SaveStyle writes, or null for an unknown tag.
/// </summary>
public virtual string DataOfFighterStyleByTag(string Chac) {
		switch (Chac) {
			case "Player_Kururu":
                return PlayerPrefs.GetString("777");
			case "Player_Marcus":
                return PlayerPrefs.GetString("778");
			case "Player_Tomo":
                return PlayerPrefs.GetString("779");
			case "Player_Big":
                return PlayerPrefs.GetString("780");
			case "Player_R":
                return PlayerPrefs.GetString("781");
			case "Player_A":
                return PlayerPrefs.GetString("782");
			case "Player_D":
                return PlayerPrefs.GetString("783");
			case "Player_I":
                return PlayerPrefs.GetString("784");
			default:
                return null;
		}
}

/// <summary>
/// Uses the same codes as StyleSt, row by row, so a fighter's tag and display name give the same
/// code.
/// </summary>
public virtual string StyleStByTag(string Chac) {
		switch (Chac) {
			case "Player_Kururu":
                return "2";
			case "Player_Marcus":
                return "1";
			case "Player_Tomo":
                return "4";
			case "Player_Big":
                return "3";
			case "Player_R":
                return "5";
			case "Player_A":
                return "6";
			case "Player_D":
                return "7";
			case "Player_I":
                return "8";
			default:
                return null;
		}
}


public virtual string StyleSt(string Chac) {
		switch (Chac) {
			case "Ms. J.":
                return "2";
			case "Mr. M.":
                return "1";
			case "Mr. T.":
                return "4";
			case "Mr. B.":
                return "3";
			case "Mr. R.":
                return "5";
			case "Ms. A.":
                return "6";
			case "Mr. D.":
                return "7";
			case "Ms. I.":
                return "8";
			default:
                return null;	
		}
}
	
	
/// <summary>
/// Turns a style code into its display name; any other code, "0" included, gives null.
/// </summary>
public static string StyleNameSt(string Stylest) {
		switch (Stylest) {
			case "2":
                return "Taekwondo";
			case "1":
                return "Mixed";
			case "4":
                return "Kung-fu";
			case "3":
                return "Boxing";
			case "5":
                return "Shotokan Karate";
			case "6":
                return "Muay Thai";
			case "7":
                return "Brazilian Jiu-Jitsu";
			case "8":
                return "Karate";
			default:
                return null;	
		}
}
	
	
/// <summary>
/// Returns the raw stored string for a fighter name, or null for a name outside the eight.
/// </summary>
public virtual string DataOfFighterX(string Chac) {
		switch (Chac) {
			case "Ms. J.":
                return PlayerPrefs.GetString("182");
			case "Mr. M.":
                return PlayerPrefs.GetString("181");
			case "Mr. T.":
                return PlayerPrefs.GetString("184");
			case "Mr. B.":
                return PlayerPrefs.GetString("183");
			case "Mr. R.":
                return PlayerPrefs.GetString("185");
			case "Ms. A.":
                return PlayerPrefs.GetString("186");
			case "Mr. D.":
                return PlayerPrefs.GetString("187");
			case "Ms. I.":
                return PlayerPrefs.GetString("188");
			default:
                return null;
		}
}


/// <summary>
/// Builds padding for the left side: ii=3 gives ". . . " and 0 gives an empty string.
/// </summary>
public virtual string TXTaddspaceL(int ii) {
		string output = "";
		for (int i=0; i< ii; i++) {
			output = ". " + output;
		}
		output = "" + output;
		
		return output;
}


/// <summary>
/// Builds padding for the right side: ii=3 gives " . . .".
/// </summary>
public virtual string TXTaddspace(int ii) {
		string output = "";
		for (int i=0; i< ii; i++) {
			output = output + " .";
		}
		output = output + "";
		return output;
}


	
public virtual IEnumerator ShowInfoOfStage() {
		string st = null;

		// Posts the stage name together with a check field that DeEnCryp.phpEn derives from it.
		WWWForm form = new WWWForm();
		form.AddField("stage", StageSt);
		form.AddField("kt", DeEnCryp.phpEn(StageSt));
		WWW w = new WWW("http://game-server.example/bb/tourcham.php", form); 
		yield return w;
        string RSUser = string.Empty; string RS1User = string.Empty;
		if (!System.String.IsNullOrEmpty(w.error)) {
          RSUser = "err:" + w.error;
		} else {			
		    RSUser = w.text;	
            RSUser = w.text.TrimStart();	
			// A reply is accepted only if it starts with "OKAY" and has at least one character
			// after it. An error or a short reply leaves RS1User other than "OKAY", and nothing is
			// shown.
			if (RSUser.Length >= 5) RS1User = RSUser.Substring(0,4); else RS1User = "-1";

            if (RS1User == "OKAY")  RSUser = RSUser.Substring(4, RSUser.Length - 4);
                else print("Invalid data! ");			
		}
		
		
			if (RS1User == "OKAY") {
				 st = "\n";
				st += "WE'RE PROUD TO HONOR THE CHAMPION(S) ON THIS STAGE " + "''" + StageSt + "'': ";
				st += "\n";		

				// Records are split on '|' and their fields on '~'; only fields 0, 2 and 3 are
				// shown. For the body "a~b~c~d|", the split gives ["a~b~c~d",""], so HonorNum is
				// 2, one line is written, and the loop stops at the blank record.
				string[] valuesR =  RSUser.Split('|');
                string valuesRst = null;
				int t = 0;	HonorNum = valuesR.Length;
				foreach (var valuesRst_iterator in valuesR) {
					valuesRst = valuesRst_iterator;
                    t++;
					if (valuesRst.Trim() ==string.Empty) {
						break; //If empty, we stop!!!!
					}
				
					string [] values =  valuesRst.Split('~');
		
					string chamedate = values[3];
					// Cuts the timestamp field to its first 10 characters.
					if (chamedate.Length > 10) chamedate = chamedate.Substring(0, 10);
					st += "\n" + " " + t + ". " + values[2] + " won tournament ''" + values[0] + "'' on " + chamedate + ".";
				}
				

				TxtResultPoint.alignment = TextAlignment.Left;
				// The honour list is written only when Duration is 0; otherwise the panel is
				// cleared instead.
				if (Duration == 0)
					TxtResultPoint.SendMessage("WriteText",st,SendMessageOptions.DontRequireReceiver);
				else		
					TxtResultPoint.SendMessage("WriteText","",SendMessageOptions.DontRequireReceiver);	
			}
}

public virtual IEnumerator LikeThisOpp() {
		string st = null;
		// Returns without doing anything only when there is no opponent ID and Duration is above
		// 0. With Duration 0 the like is posted even for ID "0".
		if (OppIDSt == "0" && Duration>0) yield break;
		
		// The controlled fighter (O1, or O2 with RightControl) is told first; the server's reply
		// is never read.
		if (!RightControl)       O1.SendMessage("LikeInformX",SendMessageOptions.DontRequireReceiver);
		else                    O2.SendMessage("LikeInformX",SendMessageOptions.DontRequireReceiver);
		
		
		WWWForm form = new WWWForm();
		form.AddField("userid", OppIDSt);
		form.AddField("kt", DeEnCryp.phpEn(OppIDSt));
		WWW w = new WWW("http://game-server.example/bb/likeu.php", form); 
		yield return w;
}


public virtual void ShowInfoFighterOff() {
		TxtResultPoint.SendMessage("WriteText","",SendMessageOptions.DontRequireReceiver); 
}
	

}

public partial class AB
{
	internal sealed partial class ShowInfoFighterGenerator
	{
		internal AB owner;

		public ShowInfoFighterGenerator(AB self_)
		{
			owner = self_;
		}

		/// <summary>
		/// Each call builds a new enumerator on the same AB, so running the coroutine again starts
		/// it from the beginning.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<WWW> GetEnumerator()
		{
			return new ShowInfoFighterEnumerator(owner);
		}

		internal sealed partial class ShowInfoFighterEnumerator
		{
			/// <summary>
			/// Working state of the info panel coroutine, kept as fields so it is still there after
			/// each yield.
			/// </summary>
			internal string panelText, captionA, joinedA, rankA, okaysA, recordA, championshipA, df, dg, dh, styleA, dj, captionB, joinedB, rankB, okaysB, recordB, championshipB, dr, ds, dt, styleB, dv;
			internal string[] replyFields, fighterData;
			internal WWWForm form;
			internal string replyText, replyPrefix, eb, replyJoined, replyOkays, replyRank, ef, eg, eh, ei, ej, ek, el, em, replyChampionship;
			internal WWW request;
			internal AB owner;

			public ShowInfoFighterEnumerator(AB self_)
			{
				owner = self_;
			}
		}
	}

	/// <summary>
	/// Stores IntLevel as the level of the fighter Opp, under the same name-to-key table as LevelOrg.
	/// </summary>
	public virtual void SaveLevel()
	{
		// Each name writes IntLevel, encoded with DeEnCryp.Md5XSum, to its own key; any other Opp
		// saves nothing.
		switch (Opp)
		{
		case "Ms. J.": PlayerPrefs.SetString("29", DeEnCryp.Md5XSum("29", IntLevel.ToString())); break;
		case "Mr. M.": PlayerPrefs.SetString("28", DeEnCryp.Md5XSum("28", IntLevel.ToString())); break;
		case "Mr. T.": PlayerPrefs.SetString("26", DeEnCryp.Md5XSum("26", IntLevel.ToString())); break;
		case "Mr. B.": PlayerPrefs.SetString("14", DeEnCryp.Md5XSum("14", IntLevel.ToString())); break;
		case "Mr. R.": PlayerPrefs.SetString("75", DeEnCryp.Md5XSum("75", IntLevel.ToString())); break;
		case "Ms. A.": PlayerPrefs.SetString("12", DeEnCryp.Md5XSum("12", IntLevel.ToString())); break;
		case "Mr. D.": PlayerPrefs.SetString("76", DeEnCryp.Md5XSum("76", IntLevel.ToString())); break;
		case "Ms. I.": PlayerPrefs.SetString("97", DeEnCryp.Md5XSum("97", IntLevel.ToString())); break;
		}
	}

	/// <summary>The bell that starts the fight, restarts it after a ring-out and ends it: two strokes of the end clip.</summary>
	public virtual IEnumerator PlayClong()
	{
		SayX(998);
		// Scaled by timeScale so the two strokes stay about half a real second apart, even in slow
		// motion.
		yield return new WaitForSeconds(0.5f * Time.timeScale);
		SayX(998);
	}

	/// <summary>
	/// The opponent liked this player (LikeThisOpp on the other side, through HitPara.LikeInformNow): the info
	/// line says so, and ILiked keeps it blinking (BlinkText2, CheckSlowMotionFunc).
	/// </summary>
	public virtual void LikeInform()
	{
		ILiked = true;
		GameObject.Find("guiInfo").SendMessage("ActivateBlink", ".: YOUR OPPONENT LIKES YOU :.");
	}

	/// <summary>The winner's cheer (CongratulationWinnerGenerator).</summary>
	public virtual IEnumerator CongratulationWinner()
	{
		// A new generator on each call gives a fresh enumerator each time; ShowInfoFighter and
		// ShowPicFighter below work the same way.
		return new CongratulationWinnerGenerator(this).GetEnumerator();
	}

	/// <summary>The fighter info panel (ShowInfoFighterGenerator).</summary>
	public virtual IEnumerator ShowInfoFighter()
	{
		return new ShowInfoFighterGenerator(this).GetEnumerator();
	}

	/// <summary>Grows the fighters' portraits and slides them in, or hides them (ShowPicFighterGenerator).</summary>
	public virtual IEnumerator ShowPicFighter(bool showAll)
	{
		return new ShowPicFighterGenerator(showAll, this).GetEnumerator();
	}

	/// <summary>
	/// Writes both fighters into GUIFIGHTERS as "A (belt - place)  .VS.  B (belt - place)", the shorter
	/// side padded as in the replay caption. SayEnd reads this text back for the result board.
	/// </summary>
	public virtual void ShowAllPlayer()
	{
		string a = OrgFighterNameA + " (" + LevelSt(LevelA) + " - " + OrgFighterPlaceA + ")";
		string b = OrgFighterNameB + " (" + LevelSt(LevelB) + " - " + OrgFighterPlaceB + ")";
		// The shorter name gets one " ." per character of difference: with a at 20 characters and
		// b at 17, three are appended after b. When b is longer, the padding goes in front of a.
		if (a.Length > b.Length) GUIFIGHTERSX.guiText.text = a + "  .VS.  " + b + TXTaddspace(a.Length - b.Length);
		else GUIFIGHTERSX.guiText.text = TXTaddspaceL(b.Length - a.Length) + a + "  .VS.  " + b;
	}

	public virtual void ShowOffAllPlayer()
	{
		GUIFIGHTERSX.guiText.text = "";
	}

	/// <summary>Puts the winner's picture on the stage wall once the fight is decided.</summary>
	public virtual void WallChangePic()
	{
		// Exactly one win flag picks that fighter's picture; a draw, both flags or neither falls
		// back to the champion picture.
		WallPicWinner = Win1 && !Win2 ? WallFighterA : Win2 && !Win1 ? WallFighterB : WallPicCham;
		// Skips the change if the wall, its renderer or the chosen picture is missing.
		if (wall && wall.renderer && WallPicWinner) wall.renderer.material.mainTexture = WallPicWinner;
	}

	/// <summary>The black backdrop GuiBlackNen: 2 brings it down behind the texts, 1 lifts it off the screen.</summary>
	public virtual void BckUPDOWN(int x)
	{
		Rect r = GuiBlackNen.guiTexture.pixelInset;
		// Any value other than 1, not only 2, brings the backdrop down to y 0.
		r.y = x == 1 ? Screen.height : 0;
		GuiBlackNen.guiTexture.pixelInset = r;
	}

	/// <summary>
	/// Polled from Start until both fighters are on the stage: FighterA becomes O1 and FighterB O2,
	/// their hips go to the camera rig, and each is started against the other. They are started one poll
	/// after they are found (m1), once the buttons have hidden their pop-ups, so StartNow can show them.
	/// </summary>
	public virtual void UpdateYY()
	{
		GameObject a = GameObject.Find("FighterA");
		GameObject b = GameObject.Find("FighterB");
		// Keeps polling until both fighters exist; the first poll that finds them only sets m1.
		if (!a || !b) return;
		if (!m1) { m1 = true; return; }
		// Stops the repeating invoke so the wiring below runs only once.
		CancelInvoke("UpdateYY");
		O1 = a;
		O2 = b;
		O1hip = O1.transform.Find("Body/Hip");
		O2hip = O2.transform.Find("Body/Hip");
		CubeAX = A;
		CubeBX = B;
		// Assumes a DummyCam on this same object; the hips found under "Body/Hip" become its two
		// targets.
		DummyCam rig = (DummyCam)GetComponent("DummyCam");
		rig.ObjHip1 = O1hip.gameObject;
		rig.ObjHip2 = O2hip.gameObject;
		go = true;
		O1.SendMessage("StartHitPara", O2);
		O2.SendMessage("StartHitPara", O1);
		O1.SendMessage("StartLookAtOpp", O2);
		O2.SendMessage("StartLookAtOpp", O1);
		// Starts the flags that other code can wait on as time since the start.
		StartCoroutine(GoSecX());
	}

	/// <summary>The GoNSecX flags turn on N real seconds after the fighters were started.</summary>
	public virtual IEnumerator GoSecX()
	{
		// The waits add up: 0.5, 1, 2, 3, 4 and 5 seconds, then a 2-second step to 7, then 8 and
		// 9. Each wait is scaled by timeScale as it begins.
		yield return new WaitForSeconds(0.5f * Time.timeScale); Go0_5SecX = true;
		yield return new WaitForSeconds(0.5f * Time.timeScale); Go1SecX = true;
		yield return new WaitForSeconds(1 * Time.timeScale); Go2SecX = true;
		yield return new WaitForSeconds(1 * Time.timeScale); Go3SecX = true;
		yield return new WaitForSeconds(1 * Time.timeScale); Go4SecX = true;
		yield return new WaitForSeconds(1 * Time.timeScale); Go5SecX = true;
		yield return new WaitForSeconds(2 * Time.timeScale); Go7SecX = true;
		yield return new WaitForSeconds(1 * Time.timeScale); Go8SecX = true;
		yield return new WaitForSeconds(1 * Time.timeScale); Go9SecX = true;
	}

	/// <summary>Invoked repeatedly while the stage centre blinks: shows and hides it in turn.</summary>
	public virtual void StageCenterBlink()
	{
		// Flips the active state on each invoke, so two calls bring it back to where it started.
		StageCenterX.active = !StageCenterX.active;
	}

	/// <summary>The pad comes back (after a ring-out reset).</summary>
	public virtual void ControlPadOnNowX()
	{
		ControlPad = true;
		// The pretend-switch text is optional and is only shown when it is assigned.
		if (GuiTextPretendSwitch) GuiTextPretendSwitch.active = true;
	}

	/// <summary>The pad goes away; 3 s later the portraits are shown (ControlPadOffGenerator).</summary>
	public virtual IEnumerator ControlPadOffNowX()
	{
		return new ControlPadOffGenerator(this).GetEnumerator();
	}

	/// <summary>The clock goes on from x.</summary>
	public virtual void XONNow(int x)
	{
		X = x;
		blb_timer = true;
		Watchface();
	}

	/// <summary>The clock stops at x.</summary>
	public virtual void XOffNow(int x)
	{
		X = x;
		blb_timer = false;
		Watchface();
	}

	/// <summary>The master client's clock, sent every 9 s.</summary>
	public virtual void TimeSyncX(int x)
	{
		// Only the clock value is replaced; whether the clock is running stays as XONNow or
		// XOffNow left it.
		X = x;
		Watchface();
	}

	/// <summary>
	/// The S key: slow motion is held (the camera rig keeps timeScale at 0.3 and CheckSlowMotionFunc
	/// leaves it) until the key is pressed again.
	/// </summary>
	public virtual void SlowMotionSwitch()
	{
		blbSlowMotionSwitch = !blbSlowMotionSwitch;
		// Sent to this object's own components, so any script here with that method gets the new
		// state.
		gameObject.SendMessage("blbSlowMotionSwitchXNow", blbSlowMotionSwitch);
		// Turning the switch off sets timeScale to 3 straight away.
		if (!blbSlowMotionSwitch) Time.timeScale = 3;
	}

	/// <summary>
	/// Fighters far apart: the wall shows a picture picked by wallStyle (the champions' or the
	/// fighters'); close again, its own picture comes back.
	/// </summary>
	public virtual void ActivateWallShow(bool x)
	{
		blbwall = x;
		// Turning the wall show off also ends the tiled fun view.
		if (!x) blbwallFun = false;
		Material m = wall.renderer.material;
		if (x)
		{
			// The original texture is saved only once, so repeated calls with true do not save the
			// substitute picture over it.
			if (oldwalltextblb)
			{
				oldwalltextblb = false;
				oldwalltext = m.mainTexture as Texture2D;
				oldwallXY = m.mainTextureScale.x;
			}
			Texture2D pic = wallStyle == 1 ? WallPicCham : wallStyle == 2 ? WallPicCham1 : wallStyle == 3 ? WallFighterA : WallFighterB;
			// A missing picture leaves the current texture in place.
			if (pic) m.mainTexture = pic;
		}
		else if (!oldwalltextblb)
		{
			oldwalltextblb = true;
			m.mainTexture = oldwalltext;
			m.mainTextureScale = new Vector2(oldwallXY, oldwallXY);
		}
	}

	/// <summary>Fighters very far apart: the wall's picture is tiled wallXY times each way.</summary>
	public virtual void ActivateWallShowFun(bool x)
	{
		// Runs first, so the scale set below is the one that stays. With wallStyle 3 the picture
		// is tiled 3 by 3, and switching off leaves a scale of 1, not the saved one.
		ActivateWallShow(x);
		blbwallFun = x;
		wallXY = x ? wallStyle : 1;
		wall.renderer.material.mainTextureScale = new Vector2(wallXY, wallXY);
	}

	internal sealed partial class CongratulationWinnerGenerator
	{
		internal sealed partial class CongratulationWinnerEnumerator
		{
			// The congratulation call, then the crowd's applause.
			public override bool MoveNext()
			{
				// Any state other than 1 to 3 takes the default branch: it waits 1 real second,
				// then plays clip 8, waits 2 more and plays clip 9. The first number given to
				// Yield is the branch the next step takes, and state 1 ends the run.
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						owner.SayX(8);
						return Yield(3, new WaitForSeconds(2f * Time.timeScale));
					case 3:
						owner.SayX(9);
						YieldDefault(1);
						return false;
					default:
						return Yield(2, new WaitForSeconds(1f * Time.timeScale));
				}
			}
		}
	}
}
