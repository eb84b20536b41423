/*
 * Runs the end-of-fight sequence: the entry points record which fighter won (from a knockout
 * report or from two point reports), then start the SayEnd coroutine. SayEnd settles coins and
 * levels for the local player, tells the tournament coroutine the outcome, builds the score text
 * from the stored point strings and, after a knockout on an active camera, starts the replay. The
 * fields blbEnd, Win1, Win2, Draw, PointST1 and PointST2 are shared between these calls, so the
 * same fight can start SayEnd more than once. SayX turns an event code into a board popup and a
 * one-shot sound.
 */
using UnityEngine;
using System.Collections;

public partial class AB : MonoBehaviour
{
	public virtual IEnumerator SayEnd()
	{
		// These first steps run on every start of SayEnd, even one that stops at the blbEnd guard
		// below.
		RingOutNo=false;
		// All later waits multiply by Time.timeScale: at scale 3, WaitForSeconds(2*3) is 6 scaled
		// seconds, which is 2 real seconds as long as the scale stays at 3.
		Time.timeScale=3;
		if(ActiveCam && !KO && !CamCointBack)
		{
			// CamCointBack keeps this 2-coin credit to once per fight, however often SayEnd
			// starts.
			CamCointBack=true;
			CoinB+=2;
			MoneyRefresh(CoinB.ToString());
		}
		// Only the first run that gets past this point goes on; blbEnd is set a few lines down and
		// cleared again only when the result is still open.
		if(blbEnd)
		{
			yield break;
		}
		else
		{
		CancelInvoke("FXWeather");
		// The interval is also scaled, so 0.2*3 = 0.6 scaled seconds is a 0.2 second real blink at
		// scale 3.
		InvokeRepeating("StageCenterBlink",2,0.2f*Time.timeScale);
		GameObject GuiProp= GameObject.Find("guiInfo");
		if(GuiProp) GuiProp.SendMessage("DeActivateBlink",string.Empty);
		blbEnd=true;
		ShowBloodofHitPara(true);
		if(ControlPad)
		{
			ControlPad=false;
		}
		GameObject btnswitchstyle= GameObject.Find("btnswitchstyle");
		if(btnswitchstyle) btnswitchstyle.active=false;
		yield return new WaitForSeconds(2*Time.timeScale);
		if(ActiveCam && KO) CamRecStop();
		Blb_CoinMainProcess=true;
		yield return new WaitForSeconds(2*Time.timeScale);
		if(!PhotonNetworkofflineMode && Duration>0)
		{
			if(b_Like && (OppIDSt!="0") && !LikeOnce)
			{
				LikeOnce=true;
				b_Like.active=true;
				b_Like.SendMessage("blbrunY",true, SendMessageOptions.DontRequireReceiver);
			}
			if(b_Buddy && (OppIDSt!="0") && !BuddyOnce)
			{
				BuddyOnce=true;
				b_Buddy.active=true;
				b_Buddy.SendMessage("blbrunY",true, SendMessageOptions.DontRequireReceiver);
			}
		}
		string LearnDesc = string.Empty;
		var blbBonus = false; var amt=0;
		
		// The match is not over yet: the guard is reopened so a later SayEnd can finish, and both
		// fighters are asked for their special result before this run exits.
		if((Duration!=0) && !Win1 && !Win2 && !Draw)
		{
		  blbEnd=false;
		  if(O1) O1.SendMessage("FightResultMainSpecial", SendMessageOptions.DontRequireReceiver);
		  if(O2) O2.SendMessage("FightResultMainSpecial", SendMessageOptions.DontRequireReceiver);
		  yield break;
		}
		blbEndEnd=true;
		string[] values1=null;
		string[] values2=null;
		string St="";
		int intint=0;
		// Point strings have the form name~total~six part values; index 1 is the total, and a
		// total that does not parse counts as 0.
		if((PointST1.Length!=0) && (PointST2.Length!=0))
		{
			values1 = PointST1.Split("~"[0]);
			values2 = PointST2.Split("~"[0]);
			if (int.TryParse(values1[1].ToString(),out intint)) TotalPoint1=int.Parse(values1[1].ToString()); else TotalPoint1=0;
			if (int.TryParse(values2[1].ToString(),out intint)) TotalPoint2=int.Parse(values2[1].ToString());  else TotalPoint2=0;
			// TotalPointX holds the local player's total: fighter A when RightControl is false,
			// fighter B otherwise.
			if(!RightControl) TotalPointX=TotalPoint1; else TotalPointX=TotalPoint2;
		}
		
		
		// Fighter A won; RightControl decides whether that is the local player's win or loss.
		if(Win1 &&  !Win2)
		{
			WinInt=1;
			if(!RightControl)
			{
				if(!PhotonNetworkofflineMode)
				{
				  // The two decoded values are added to the stored value under "16" only while
				  // their sum is under 60 (20 + 30 = 50 is added, 40 + 30 = 70 is not), but
				  // blbBonus is set either way.
				  amt= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("17").ToString()))+int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()));
				  if(amt<60) PlayerPrefs.SetString("16",DeEnCryp.Md5XSum("16",(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString()))+amt).ToString()));
				  blbBonus=true;
				  if(LevelUp)
				  {
				  // IntLevel only goes up while Level has reached it, so the later level message
				  // tests Level == IntLevel - 1.
				  if(Level>=IntLevel){IntLevel++;SaveLevel();}
				  prop.guiText.text=Opp+" ("+LevelSt(IntLevel)+") / coins (c.): "+CoinB.ToString();
				  }
				}
				else
				{
					if(LevelUpOff)
					{
						// Offline level-up needs the decoded "159" flag to equal 1; the flag and
						// its var_159_int copy are cleared after use so one win gives one level.
						if(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("159")))==1)
						{
							if(Level>=IntLevel){IntLevel++;SaveLevel();}
							prop.guiText.text=Opp+" ("+LevelSt(IntLevel)+") / coins (c.): "+CoinB.ToString();
							PlayerPrefs.SetString("159",DeEnCryp.Md5XSum("159","0"));var_159_int=0;
						}
					}
					else if(SeqFightOff && (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("159")))==1))
					{
						  amt= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("17").ToString()));
						  if(amt<60) PlayerPrefs.SetString("16",DeEnCryp.Md5XSum("16",(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString()))+amt).ToString()));
						  blbBonus=true;
						  PlayerPrefs.SetString("159",DeEnCryp.Md5XSum("159","0"));var_159_int=0;
					}
				}
		        // The tournament report is 3 for a knockout with no decision text and 2 otherwise;
		        // losses send -2 or -1 and a draw sends 1.
		        if(KO && Stt==string.Empty) StartCoroutine(WWWTourNow(3)); else StartCoroutine(WWWTourNow(2));
				SayX(1);
				StartCoroutine(CongratulationWinner());
				if(LearnStyle)
				{
					LearnDesc="You's got new STYLE ''"+StyleNameSt(LearnStyleSt).ToUpper()+"'' !!!";
					SaveStyle();
					O1.SendMessage("AssignStyleNow",LearnStyleSt);
				}	
			}
			else
			{
				if(PhotonNetworkofflineMode) if(LevelUpOff|| SeqFightOff){PlayerPrefs.SetString("159",DeEnCryp.Md5XSum("159","0"));var_159_int=0;}
				// A loss takes the decoded "22" amount off CoinB and refreshes the display.
				CoinB-= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()));
				MoneyRefresh(CoinB.ToString());
				if(KO && Stt==string.Empty) StartCoroutine(WWWTourNow(-2)); else StartCoroutine(WWWTourNow(-1));
				SayX(2);
			}
			blbEndEndX=true; 
			gameObject.SendMessage("blbEndEndXNow", SendMessageOptions.DontRequireReceiver);
			// The argument is the losing fighter, 2 here and 1 in the fighter B branch.
			StartCoroutine(guiPICXLossGo(2));
		}
		else if(!Win1 &&  Win2)
		{
			WinInt=2;
			if(!RightControl)
			{
				if(PhotonNetworkofflineMode) if(LevelUpOff|| SeqFightOff){PlayerPrefs.SetString("159",DeEnCryp.Md5XSum("159","0"));var_159_int=0;}
				CoinB-= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()));
				MoneyRefresh(CoinB.ToString());
				if(KO && Stt==string.Empty) StartCoroutine(WWWTourNow(-2)); else StartCoroutine(WWWTourNow(-1));
				SayX(2);
			}	
			else {
				amt= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("17").ToString()))+int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()));
				if(amt<60) PlayerPrefs.SetString("16",DeEnCryp.Md5XSum("16",(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString()))+amt).ToString()));
				blbBonus=true;
				if(LevelUp)
				{
				  if(Level>=IntLevel){IntLevel++;SaveLevel();}
				  prop.guiText.text=Opp+" ("+LevelSt(IntLevel)+") / coins (c.): "+CoinB.ToString();
				}
				if(KO && Stt==string.Empty) StartCoroutine(WWWTourNow(3)); else StartCoroutine(WWWTourNow(2));
				SayX(1);
				StartCoroutine(CongratulationWinner());
				if(LearnStyle)
				{
					LearnDesc="You's got new STYLE ''"+StyleNameSt(LearnStyleSt).ToUpper()+"'' !!!";
					SaveStyle();
					O2.SendMessage("AssignStyleNow",LearnStyleSt);
				}	
		   }
		   blbEndEndX=true;
		   gameObject.SendMessage("blbEndEndXNow", SendMessageOptions.DontRequireReceiver);
		   StartCoroutine(guiPICXLossGo(1));
		}
		else if(
				(Win1 && Win2) || 
				(Draw || (!Win1 && !Win2 && !Draw)) ) 
		{
		   if(PhotonNetworkofflineMode) if(LevelUpOff|| SeqFightOff){PlayerPrefs.SetString("159",DeEnCryp.Md5XSum("159","0"));var_159_int=0;}
		   // A negative host fee in a tournament is added, and so lowers the decoded "16" value.
		   if((tournamentID>0) && (hostfeeT<0))
     		 PlayerPrefs.SetString("16",DeEnCryp.Md5XSum("16",(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString()))+hostfeeT).ToString()));
           // For a single-player fight that ended at zero duration, each refund flag lets its
           // coins come back at most once.
           if(cntplayers==1 && Duration==0)
           {
              if(AutoFight && !AutoFightCointBack && (tournamentID==0))
                {
                   AutoFightCointBack=true;
                   CoinB+=2;
                 }
              if(LearnStyle && !LearnStyleCointBack)
                {
                   LearnStyleCointBack=true;
                   CoinB+=10;
                 }
               if(!Fee19CointBack && (tournamentID==0) && hostfeeT>0)
                {
                   Fee19CointBack=true;
                   CoinB+=hostfeeT;
                 }
                if(AutoFightCointBack || LearnStyleCointBack || Fee19CointBack) MoneyRefresh(CoinB.ToString());
           }

			WinInt=3;
			StartCoroutine(WWWTourNow(1));
			SayX(66);
		}
		WallChangePic();
		// Stored stakes are reset after every result; "17" is reset only when online.
		PlayerPrefs.SetString("22",DeEnCryp.Md5XSum("22","0"));
		DeductionBonus=0;
		if(!PhotonNetworkofflineMode) PlayerPrefs.SetString("17",DeEnCryp.Md5XSum("17","0"));
		Blb_CoinMainProcess=false;
		string VSST=null;
		if(GUIFIGHTERSX) VSST=GUIFIGHTERSX.guiText.text;
		XX=17;
		// With the next line this waits 6 scaled seconds in total for an online win or loss and 4
		// otherwise.
		if(!PhotonNetworkofflineMode && ((WinInt==1) || (WinInt==2))) {yield return new WaitForSeconds(3*Time.timeScale);} else {yield return new WaitForSeconds(2*Time.timeScale);}
		if(!PhotonNetworkofflineMode && ((WinInt==1) || (WinInt==2))) {yield return new WaitForSeconds(3*Time.timeScale);} else {yield return new WaitForSeconds(2*Time.timeScale);}
		BckUPDOWN(2);
		if((PointST1.Length!=0) && (PointST2.Length!=0))
		{
		// The score table can only be built when both point strings arrived, since it reads fields
		// 1 to 7 of each.
		XX+=9;
		if(GUIFIGHTERSX) GUIFIGHTERSX.guiText.text=string.Empty;
			// The ** marks the winner's side of the header, left for fighter A and right for
			// fighter B.
			switch (WinInt)
			{
				case 1: St="**"+"   .: STRIKE POINT :."+"    ";
    		      break;
				case 2: St="     "+".: STRIKE POINT :."+"   "+"**";
    		      break;
				case 3: St=".: STRIKE POINT :.";
    		      break;
			}

		   St+=Stt+"\n"+VSST;
		  	   
		  	if(LearnStyle && LearnDesc!=string.Empty) St+="\n"+LearnDesc; else St+="\n";
		  	
		  	St+="\n"+values1[2]+"  Head  "+values2[2]+"\n"+
		  	values1[3]+"  Chest "+values2[3]+"\n"+
		  	values1[4]+"   Hip   "+values2[4]+"\n"+
		  	values1[5]+"  Thigh  "+values2[5]+"\n"+
		  	values1[6]+"  Shin  "+values2[6]+"\n"+
		  	values1[7]+" Damage "+values2[7];
		   
			St+="\n"+
		  	"\n"+
		  	values1[1]+"  TOTAL  "+values2[1];
		  	
			switch (WinInt)
			{
				// Online, the winner's name is shown and tagged with whether it is the local
				// player; offline only YOU or not YOU is shown.
				case 1: if(!PhotonNetworkofflineMode) if(!RightControl){St+="\n"+"THE WINNER is ... "+OrgFighterNameA.ToUpper()+" from "+OrgFighterPlaceA.ToUpper()+" (YOU)";} else {St+="\n"+"THE WINNER is ... "+OrgFighterNameA.ToUpper()+" from "+OrgFighterPlaceA.ToUpper()+" (not YOU)";} else {St+="\n"+"THE WINNER is ..YOU";}
    		      break;
				case 2: if(!PhotonNetworkofflineMode) if(!RightControl){St+="\n"+"THE WINNER is ... "+OrgFighterNameB.ToUpper()+" from "+OrgFighterPlaceB.ToUpper()+" (not YOU)";} else {St+="\n"+"THE WINNER is ... "+OrgFighterNameB.ToUpper()+" from "+OrgFighterPlaceB.ToUpper()+" (YOU)";} else {St+="\n"+"THE WINNER is not YOU";}
    		      break;
				case 3: St+="\n"+".... DRAW... see you on next fight!";
    		      break;
			}
		  
		  if(blbBonus && !PhotonNetworkofflineMode)
		  {
			St+="\n"+"GOOD JOB!, you may have a BONUS, please goto menu Bonus/Shop to get it";
		  	  if(LevelUp && Level==IntLevel-1)
		  		  St+="\n"+"CONGRATULATION, new LEVEL! now your belt is "+"''"+LevelSt(IntLevel).ToUpper()+" BELT'"+"'";
		  }
		  if(PhotonNetworkofflineMode)
		  {
		  	if(blbBonus) St+="\n"+"GOOD JOB!, you may have a BONUS, please goto menu Bonus/Shop to get it";
		    if(LevelUpOff && Level==IntLevel-1) St+="\n"+"CONGRATULATION, new LEVEL! now your belt is "+"''"+LevelSt(IntLevel).ToUpper()+" BELT'"+"'";
		  }
		  // The local fighter's injury takes precedence, and the opponent's injury is reported
		  // only when the local fighter has none.
		  if(InjuredCurrentLevel>0)
		  if(InjuredCurrentLevel != 3)
		  St+="\n"+"WARNING! Your fighter INJURED at #"+InjuredCurrentLevel+"\n"+"Please heal or let him (her) take a rest in minutes !!! ";
		  else
		  St+="\n"+"WARNING! Your fighter SERIOUSLY INJURED at #3"+"\n"+"Please heal or let him (her) take a rest in minutes !!! ";
		  else if(InjuredLoser>0)
		  if(InjuredLoser != 3)
		  St+="\n"+"WARNING! Your opponent injured at #"+InjuredLoser+","+"... sorry for him (her)!!!";
		  else
		  St+="\n"+"WARNING! Your opponent SERIOUSLY INJURED at #"+InjuredLoser+", "+"LET"+"'"+"S SEE HIM (HER)!!!";
		  TxtResultPoint.SendMessage("WriteText",St, SendMessageOptions.DontRequireReceiver);
		  
		}
		// Only a tournament win spawns the ufcsay prefab and fireworks; every other case plays the
		// plain end sound through SayX(99).
		if(tournamentID>0)
		if((WinInt==1) || (WinInt==2))
		{
		  Instantiate(Resources.Load("ufcsay"),transform.position,transform.rotation);
		  SayX(998);
		  if(ActiveCam && KO)
		  GameObject.Find("btn_H").SendMessage("fireworkNow",1.2f);
		  else
		  GameObject.Find("btn_H").SendMessage("fireworkNow",12.2f);
		}
		else SayX(99);
		else SayX(99);
		yield return new WaitForSeconds(1*Time.timeScale);
		yield return new WaitForSeconds(1*Time.timeScale);
		// Random.Range with ints returns 1 to 5 here, so the camera move happens in 3 of 5 cases.
		if(!PhotonNetworkofflineMode && Random.Range(1,6)<=3)
		{
			CamMoveEndNow=true;
			GameObject.Find("Main Camera").SendMessage("ActivateCamUpXX",true, SendMessageOptions.DontRequireReceiver);
		}
		// These two waits add 3 scaled seconds, which the replay wait below offsets (4 + 3 matches
		// the 7 used without b_Like).
		if(b_Like)
		{
			yield return new WaitForSeconds(1.5f*Time.timeScale);
			b_Like.active=false;
			yield return new WaitForSeconds(1.5f*Time.timeScale);
		}
		CancelInvoke("StageCenterBlink");
		StageCenterX.active=true;
		// The replay runs only when the camera was recording and the fight ended by knockout; the
		// result text is cleared and the pictures destroyed before the replay header is written.
		if(ActiveCam && KO)
		{
			XX=120;
			BckUPDOWN(1);
			if(b_Like) yield return new WaitForSeconds(4*Time.timeScale); else yield return new WaitForSeconds(7*Time.timeScale);
			if(GuiProp) GuiProp.SendMessage("DeActivateBlinkX",string.Empty);
			if(GuiProp) GuiProp.SendMessage("ActivateBlink","REPLAY LOADING...");
			yield return new WaitForSeconds(0.2f*Time.timeScale);
			CamRecReplay();
			if(GuiProp) GuiProp.SendMessage("ActivateBlink","REPLAY");
			gameObject.active=true;
			blbfuncactivWinnweis=false;
			TxtResultPoint.SendMessage("WriteText",string.Empty, SendMessageOptions.DontRequireReceiver);
			if(guiPICAX)	{Destroy(guiPICAX);Destroy(guiPICBX);}
			if(guiPICAXLoss)	{Destroy(guiPICAXLoss);Destroy(guiPICBXLoss);}
			string nameplaceA="";
			string nameplaceB="";
			nameplaceA=OrgFighterNameA+" ("+LevelSt(LevelA)+" - "+OrgFighterPlaceA+")";
			nameplaceB=OrgFighterNameB+" ("+LevelSt(LevelB)+" - "+OrgFighterPlaceB+")";
			St="";
			// The length difference of the two labels goes to the padding helpers: with 20 and 14
			// characters, TXTaddspace gets 6 and is appended after B.
			if(nameplaceA.Length>nameplaceB.Length)
			St+=nameplaceA+"  .VS.  "+nameplaceB+TXTaddspace(nameplaceA.Length-nameplaceB.Length);
			else
			St+=TXTaddspaceL(nameplaceB.Length-nameplaceA.Length)+nameplaceA+"  .VS.  "+nameplaceB;
			St+="\n"+System.DateTime.Now.ToString("yyyy-MM-dd");
			// Offline, the header is replaced by the text that was on GUIFIGHTERSX before the
			// result.
			if(PhotonNetworkofflineMode)  St=VSST;
			TxtResultPoint.SendMessage("WriteText",St, SendMessageOptions.DontRequireReceiver);
		}
		}
	}
	
	/// <summary>
	/// Handles one fighter's point string: it stores the string and total for that fighter, decides
	/// the result when none is set yet, then starts SayEnd.
	/// </summary>
	public virtual void FinalResultZPoint(string pointST)
	{string YourName;
		blb_timer=false;
		string[] values = pointST.Split("~"[0]);
		YourName=values[0];
		if(YourName=="FighterA") {Point1=int.Parse(values[1]);PointST1=pointST;}
		if(YourName=="FighterB") {Point2=int.Parse(values[1]);PointST2=pointST;}
		if((!Win1 && !Win2 && !Draw) || (Win1 && Win2))
		if((Point1 >=0) && (Point2 >=0))
		{
			// A side must lead by more than 100: 350 against 240 makes fighter A the winner, while
			// 300 against 250 is a draw.
			if(Point1>Point2+100)
			{
				Win1=true;
				Win2=false;
			}
			else
			if((Point1+100)<Point2)
			{
				Win2=true;
				Win1=false;
			}
			else // draw when the points differ by 100 or less
			{
				Win1=false;
				Win2=false;
				Draw=true;
			}
			Stt="\n"+".:Decision (unanimous): point-var.>100 to win:.";
		}
		StartCoroutine(SayEnd());		
	}
	
	/// <summary>
	/// Records a knockout result for the fighter named in OppX; both branches set the same flag for
	/// the same name and differ only in test order.
	/// </summary>
	public virtual void FinalResultZ(string OppX)
	{
		blb_timer=false;
		if(!RightControl)  
		{
			if(OppX=="FighterA") Win1=true;
			if(OppX=="FighterB") Win2=true;
		}
		else
		{
			if(OppX=="FighterB") Win2=true;
			if(OppX=="FighterA") Win1=true;			
		}
		StartCoroutine(PlayClong());
		StartCoroutine(SayEnd());
	}
	
	/// <summary>
	/// Maps an event code to a BoardPop index and a clip, then plays the clip once at vol, which
	/// defaults to 2.
	/// </summary>
	public virtual void SayX(int x)
	{
	AudioClip snd = null;
	var vol = 2.0f;
	switch (x)
	{
	  case 0: if(Random.Range(0, 1) > 0.5f) BoardObj.SendMessage("BoardPop",0); else BoardObj.SendMessage("BoardPop",13);
	      break;
	  case 1: BoardObj.SendMessage("BoardPop",9); snd = SndWin;
	      break;
	  case 2: BoardObj.SendMessage("BoardPop",10); snd = SndLoss;
	      break;
	  case 33: BoardObj.SendMessage("BoardPop",14); snd = SndWINKOPerfect;
	      break;
	  case 3: BoardObj.SendMessage("BoardPop",7); snd = SndWINKO;
	      break;
	  case 4: BoardObj.SendMessage("BoardPop",6); snd = SndLossRingout; vol=5;
	      break;
	  case 5: BoardObj.SendMessage("BoardPop",4); snd = SndLeft;
	      break;
	  case 6: BoardObj.SendMessage("BoardPop",5); snd = SndRight;
	      break;
	  case 66: BoardObj.SendMessage("BoardPop",11); snd = SndDraw;
	      break;
	  case 7: snd = SndReady;
	      break;
	  case 77: snd = SndReady1; vol=0.8f;
	      break;
	  // Random.Range(0, 3) returns 0 to 2, so SndReady2 plays in 1 of 3 cases.
	  case 777: if(Random.Range(0, 3) >= 2) snd = SndReady2; else snd = SndReady2a; vol=1;
	      break;
	  case 8: snd = SndCongratulation;
	      break;
	  case 9: snd = SndClap;
	      break;
	  case 10: snd = SndBoo;
	      break;
	  case 12: BoardObj.SendMessage("BoardPop",12);
	      break;
	  case 13: BoardObj.SendMessage("BoardPop",13);
	      break;
	  // Random.Range(0, 5) returns 0 to 4, so the clap plays in 2 of 5 cases.
	  case 15: if(Random.Range(0, 5) >= 3) snd = SndClap; else snd = SndKORingout;
	      break;
	  // The crowd hit sound plays in 2 of 3 cases and the boo in 1.
	  case 17: if(Random.Range(0, 3) >= 1) snd = SndCrowdHooHit; else snd = SndBoo;
	      break;
	  // Offline, SndEnd is loaded again from the endmatch resource on each call; online it keeps
	  // its clip and plays at 1.5.
	  case 99: if(PhotonNetworkofflineMode) SndEnd=(AudioClip)Resources.Load("endmatch"); else vol=1.5f;
	  		   snd = SndEnd;
	      break;
	  case 998: vol=0.9f;
	  		   snd = SndEnd;
	      break;
	}
	audio.PlayOneShot(snd,vol);
	}
}
