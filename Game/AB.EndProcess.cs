/*
 * Runs as a coroutine when a fight ends and settles the result for both sides, one side at a time.
 * It sets the time scale to 3 and multiplies each wait by Time.timeScale, so the pauses stay in
 * real seconds. It reads Win1, Win2 and Draw to pick the outcome and changes coins and the stored
 * values in PlayerPrefs, which are decoded and encoded through DeEnCryp. It reports a result code
 * through WWWTourNow and builds the score text from the '~'-separated PointST1 and PointST2
 * strings. After that it may move the camera and play the recorded replay. The blbEnd flag stops a
 * second run while one is in progress.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class AB : MonoBehaviour
{
	public IEnumerator blbEndProcess()
	{
		RingOutNo = false;
		// WaitForSeconds counts scaled time, so with a scale of 3 a wait of 2*Time.timeScale (6
		// scaled seconds) lasts 2 real seconds.
		Time.timeScale = 3f;

		//save value of bonus from cam rec
		if(ActiveCam && !KO && !CamCointBack)
		{
			// CamCointBack makes sure the 2-coin camera bonus is paid only once, and only when the
			// fight did not end by KO.
			CamCointBack = true;
			CoinB += 2;
			MoneyRefresh( CoinB.ToString() );
		}
		//end save

		if( !blbEnd )
		{
			CancelInvoke("FXWeather");
			// The repeat interval of 0.2f*3 = 0.6 scaled seconds makes the blink repeat every 0.2
			// real seconds. It is cancelled before the replay part.
			InvokeRepeating("StageCenterBlink", 2, 0.2f*Time.timeScale);
		 	GameObject guiInfo = GameObject.Find("guiInfo");
			if ( guiInfo )
				guiInfo.SendMessage("DeActivateBlink", "");

			// Setting blbEnd here keeps a second call from running the settlement again until the
			// unfinished-fight branch clears it.
			blbEnd=true;
			ShowBloodofHitPara( true );
			if(ControlPad)ControlPad=false;
			GameObject btnswitchstyle = GameObject.Find("btnswitchstyle");
			if(btnswitchstyle)btnswitchstyle.active=false;
		 	yield return new WaitForSeconds(2*Time.timeScale);
			// Recording stops only after a KO. That same ActiveCam && KO condition later starts
			// CamRecReplay.
			if(ActiveCam && KO)CamRecStop();
		 	
		 	// Blb_CoinMainProcess stays true while coins and stored values are being settled and
		 	// is set back to false after the stored values are reset.
		 	Blb_CoinMainProcess=true;
		 	yield return new WaitForSeconds(2*Time.timeScale);
		 
			//bonus for lucky-lucky winner
			if ( !PhotonNetworkofflineMode && Duration > 0)
			{
				// LikeOnce and BuddyOnce let each online button appear only once. OppIDSt "0"
				// stands for having no opponent id.
				if ( b_Like && OppIDSt != "0" && !LikeOnce )
				{
					LikeOnce = true;
					b_Like.active = true;
					b_Like.SendMessage( "blbrunY", true, SendMessageOptions.DontRequireReceiver );
				}
				if ( b_Buddy && OppIDSt != "0" && !BuddyOnce )
				{
					BuddyOnce = true;
					b_Buddy.active = true;
					b_Buddy.SendMessage( "blbrunY", true, SendMessageOptions.DontRequireReceiver );
				}
			}


			string sMdXXHww = "";
			bool LearnStyleOkDone = false;
			int HpMss = 0;
			if ( Duration != 0 && !Win1 && !Win2 && !Draw )
			{
				// No winner or draw is set yet while time remains, so blbEnd is cleared to let
				// this coroutine run again, and both fighters are told to handle the special
				// result.
				blbEnd=false;
				//cek draw, if true, show one more round

				if ( O1 ) O1.SendMessage("FightResultMainSpecial", SendMessageOptions.DontRequireReceiver );
				if ( O2 ) O2.SendMessage("FightResultMainSpecial", SendMessageOptions.DontRequireReceiver );
			}
			else
			{
			//calculate + point a, if won
			blbEndEnd = true;

			string[] PointST1X = null;
			string[] PointST2X = null;
			string sMss = null;
			int HpInt;

			// The split arrays stay null when either point string is empty. The score text below
			// is built only under the same check.
			if( PointST1.Length != 0 && PointST2.Length != 0 ){

				PointST1X = PointST1.Split("~"[0]);
				PointST2X = PointST2.Split("~"[0]);

				// Field 1 of each '~'-split string is the total, so "a~12~…" gives TotalPoint1 =
				// 12. A total that is not a number gives 0.
				if(Int32.TryParse(PointST1X[1].ToString(), out HpInt))
					TotalPoint1 = int.Parse(PointST1X[1].ToString());
				else
					TotalPoint1 = 0;

				if ( Int32.TryParse(PointST2X[1].ToString(), out HpInt ) )
					TotalPoint2 = int.Parse(PointST2X[1].ToString());
				else
					TotalPoint2 = 0;

				if( !RightControl )
					TotalPointX = TotalPoint1;
				else
					TotalPointX = TotalPoint2;
			}

			if( Win1 && !Win2 )
			{
				WinInt=1;
 				// Side 1 won. Without RightControl the local player is side 1, so this is a local
 				// win.
 				if( !RightControl ) //win1
				{
					if( !PhotonNetworkofflineMode )
					{
						HpMss = int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("17").ToString() ) ) +
						int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("22").ToString() ) );
						// The decoded values of "17" and "22" are added to "16" only when their
						// sum is below 60. For example, 20 + 15 = 35 raises "16" by 35, while 40 +
						// 25 = 65 adds nothing.
						if( HpMss < 60 )
							PlayerPrefs.SetString("16", DeEnCryp.Md5XSum("16", (int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("16").ToString() ) )  + HpMss).ToString() ) );

						LearnStyleOkDone = true;
						if(LevelUp) //save this every upper belt from online-agent
						{
					 		// IntLevel goes up by one only while Level has caught up with it. The
					 		// later level-up message checks for Level == IntLevel - 1, which is
					 		// exactly this case.
					 		if( Level >= IntLevel )
					 		{
						 		IntLevel += 1; 
						 		SaveLevel();
					 		}
					 		prop.guiText.text = Opp +" ("+ LevelSt( IntLevel )+") / coins (c.): "+ CoinB.ToString()+"";
						}
					}
					else if( LevelUpOff ) //save this every upper belt in offline mode
					{
					 	// The offline level-up needs the decoded "159" to equal 1. Writing "0"
					 	// afterwards makes it count once.
					 	if( int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("159") ) ) == 1 ) //activatelvl
					 	{
							if( Level >= IntLevel )
							{
								IntLevel += 1;
								SaveLevel();
							}
							prop.guiText.text = Opp +" ("+ LevelSt( IntLevel )+") / coins (c.): "+ CoinB.ToString()+"";
							PlayerPrefs.SetString("159", DeEnCryp.Md5XSum("159", "0") );
							var_159_int = 0;
						}
					}
					else if( SeqFightOff ) //save this every win once in offline mode
					{
					 	if( int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("159") ) ) == 1 ) //activatefought
					 	{
							HpMss = int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("17").ToString() ) );
							if( HpMss < 60 )
							PlayerPrefs.SetString("16", DeEnCryp.Md5XSum("16", (int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("16").ToString() ) )  + HpMss).ToString() ) );

							LearnStyleOkDone = true;
							PlayerPrefs.SetString("159", DeEnCryp.Md5XSum("159", "0") );
							var_159_int = 0;
						}
					}

					// The code sent to WWWTourNow is 3 for a KO win with empty Stt and 2 for any
					// other win. Losses send -2 and -1, and the draw branch sends 1.
					if( KO && Stt == String.Empty )
						StartCoroutine_Auto( WWWTourNow( 3 ) );
					else
						StartCoroutine_Auto( WWWTourNow( 2 ) );

				SayX( 1 );
				StartCoroutine_Auto(CongratulationWinner());
 				if( LearnStyle )
					{
						// sMdXXHww holds the new-style line, which is added to the score text
						// later only when LearnStyle is set.
						sMdXXHww = "You\'s got new STYLE \'\'"+ AB.StyleNameSt( LearnStyleSt ).ToUpper() +"\'\' !!!";
						SaveStyle();
						O1.SendMessage("AssignStyleNow", LearnStyleSt);
					}
				}
				else //lost1_point_b
				{
					// Offline losses also clear "159", so an armed offline level-up or win bonus
					// is not carried over to the next fight.
					if( PhotonNetworkofflineMode )
						if( LevelUpOff || SeqFightOff )
						{
							PlayerPrefs.SetString("159", DeEnCryp.Md5XSum("159", "0") );
							var_159_int = 0;
						}
						
					// A loss takes the decoded "22" amount away from the coins.
					CoinB -= int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("22").ToString() ) );
					MoneyRefresh( CoinB.ToString() );
					if( KO && Stt == String.Empty )
						StartCoroutine_Auto( WWWTourNow( -2 ) );
					else
						StartCoroutine_Auto( WWWTourNow( -1 ) );

				SayX( 2 );
				}

				// blbEndEndX is set and blbEndEndXNow sent after either result of a side-1 win,
				// before the loss picture starts with 2.
				blbEndEndX = true;
				gameObject.SendMessage("blbEndEndXNow", SendMessageOptions.DontRequireReceiver );
			StartCoroutine_Auto( guiPICXLossGo(2) );
			}
			else if( !Win1 && Win2 )
			{
				WinInt=2;
 				// Side 2 won. Without RightControl that is a loss for the local player, and with
 				// it a win.
 				if( !RightControl ) //lost2_point_a
				{
						CoinB -= int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("22").ToString() ) );
						MoneyRefresh( CoinB.ToString() );
						if( KO && Stt == String.Empty )
							StartCoroutine_Auto( WWWTourNow( -2 ) );
						else
							StartCoroutine_Auto( WWWTourNow( -1 ) );

				SayX( 2 );
				}
				else //win2_point_a
				{
					// This mirrors the side-1 win but has no offline variants and gives the style
					// to O2.
					HpMss = int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("17").ToString() ) ) +
					int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("22").ToString() ) );
					if( HpMss < 60 )
						PlayerPrefs.SetString("16", DeEnCryp.Md5XSum("16", (int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("16").ToString() ) )  + HpMss).ToString() ) );

					LearnStyleOkDone = true;
					if(LevelUp) //save this every upper belt
					{
					 	if( Level >= IntLevel )
					 	{
						 	IntLevel += 1; 
						 	SaveLevel();
					 	}
					 	prop.guiText.text = Opp +" ("+ LevelSt( IntLevel )+") / coins (c.): "+ CoinB.ToString()+"";
					}
					
					if( KO && Stt == String.Empty )
						StartCoroutine_Auto( WWWTourNow( 3 ) );
					else
						StartCoroutine_Auto( WWWTourNow( 2 ) );

				SayX( 1 );
				StartCoroutine_Auto(CongratulationWinner());
 				if( LearnStyle )
					{
						sMdXXHww = "You\'s got new STYLE \'\'"+ AB.StyleNameSt( LearnStyleSt ).ToUpper() +"\'\' !!!";
						SaveStyle();
						O2.SendMessage("AssignStyleNow", LearnStyleSt);
					}
				}
				blbEndEndX = true;
				gameObject.SendMessage("blbEndEndXNow", SendMessageOptions.DontRequireReceiver );

			StartCoroutine_Auto( guiPICXLossGo(1) );
			}
			else if(( Win1 && Win2 ) || Draw || (( !Win1 && !Win2 ) && !Draw ))
			{
		 		// This branch catches every outcome left over from the two branches above, whether
		 		// both sides won or neither did, so WinInt always ends as 1, 2 or 3.
		 		if( PhotonNetworkofflineMode )//save value of bonus from challenged=off
					if( LevelUpOff || SeqFightOff )
					{
						 PlayerPrefs.SetString("159", DeEnCryp.Md5XSum("159", "0") );
						 var_159_int = 0;
					}

		 		// A negative tournament host fee is added to "16", which lowers it.
		 		if( tournamentID > 0 && hostfeeT < 0)
					PlayerPrefs.SetString("16", DeEnCryp.Md5XSum("16", (int.Parse( DeEnCryp.DeMd5XXSum( PlayerPrefs.GetString("16").ToString() ) )  + hostfeeT).ToString() ) );

					//reset all putback in draw or match fighter challenge
					if( cntplayers == 1 && Duration == 0 )
					{
						// These refunds run only for a single player when time ran out. Each flag
						// pays its refund once: 2 coins for auto fight, 10 for the learned style,
						// and hostfeeT for the host fee.
						if( AutoFight && !AutoFightCointBack && tournamentID == 0 )
						{
							AutoFightCointBack = true;
							CoinB += 2;
						}
						if( LearnStyle && !LearnStyleCointBack )
						{
							LearnStyleCointBack = true;
							CoinB += 10;
						}
						if( !Fee19CointBack && tournamentID == 0 && hostfeeT > 0 )
						{
							Fee19CointBack = true;
							CoinB += hostfeeT;
						}
						if( AutoFightCointBack || LearnStyleCointBack || Fee19CointBack )
							MoneyRefresh( CoinB.ToString() );
					}
			//end

				WinInt=3;
			StartCoroutine_Auto( WWWTourNow( 1 ) );
			SayX(66);
			}

			WallChangePic();
			// "22" is reset on every outcome after use. "17" is reset only online.
			PlayerPrefs.SetString("22", DeEnCryp.Md5XSum("22", "0")  );
			DeductionBonus = 0;
		 	if( !PhotonNetworkofflineMode )
			PlayerPrefs.SetString("17", DeEnCryp.Md5XSum("17", "0")  );

		 	Blb_CoinMainProcess=false;

			string vGUIFIGHTERSX = null;
			if( GUIFIGHTERSX )vGUIFIGHTERSX = GUIFIGHTERSX.guiText.text;		 	
		 	XX = 17;
		 	// Two waits follow. They last 2 real seconds each offline or after a draw, which makes
		 	// 4, and 3 seconds each after an online win or loss, which makes 6.
		 	if( PhotonNetworkofflineMode || ( WinInt != 1 && WinInt != 2 ) )
			yield return new WaitForSeconds(2*Time.timeScale);
			else
			yield return new WaitForSeconds(3*Time.timeScale);
		 	
		 	if( PhotonNetworkofflineMode || ( WinInt != 1 && WinInt != 2 ) )
			yield return new WaitForSeconds(2*Time.timeScale);
			else
			yield return new WaitForSeconds(3*Time.timeScale);
		 	
		 	BckUPDOWN(2);
		 	//text output

			if( PointST1.Length != 0 && PointST2.Length != 0 )
			{
			// XX goes from 17 to 26 only when the score text is built.
			XX =(XX + 9);
			if( GUIFIGHTERSX )GUIFIGHTERSX.guiText.text=""; //cancel putback
			// The stars mark the winner's side of the header, left for side 1 and right for side
			// 2.
			switch (WinInt){
			case 1:
				sMss = "**   .: STRIKE POINT :.    ";break;
			case 2:
				sMss = "     .: STRIKE POINT :.   **";break;
			case 3:
				sMss = ".: STRIKE POINT :.";break;
			}
			
			sMss += Stt+"\n"+ vGUIFIGHTERSX;
			if( LearnStyle && sMdXXHww!=String.Empty )sMss = sMss+"\n"+sMdXXHww;else sMss = sMss+"\n";
			// Fields 2 to 7 of each point string are paired line by line with side 1 on the left.
			// The line for field 1, the total, comes last.
			sMss = sMss+"\n"+PointST1X[2]+"  Head  "+PointST2X[2]+"\n"+PointST1X[3]+"  Chest "+PointST2X[3]+"\n"+PointST1X[4]+"   Hip   "+PointST2X[4]+"\n"+PointST1X[5]+"  Thigh  "+PointST2X[5]+"\n"+PointST1X[6]+"  Shin  "+PointST2X[6]+"\n"+PointST1X[7]+" Damage "+PointST2X[7]+"\n"+"\n"+PointST1X[1]+"  TOTAL  "+PointST2X[1];
				switch (WinInt){
				case 1:
					if( !PhotonNetworkofflineMode )
						if( !RightControl )
							sMss = sMss+"\n"+"THE WINNER is ... "+OrgFighterNameA.ToUpper()+" from "+OrgFighterPlaceA.ToUpper()+" (YOU)";
						else
							sMss = sMss+"\n"+"THE WINNER is ... "+OrgFighterNameA.ToUpper()+" from "+OrgFighterPlaceA.ToUpper()+" (not YOU)";
					else
						sMss = sMss+"\n"+"THE WINNER is ..YOU";
				break;
				case 2:
					if( !PhotonNetworkofflineMode )
						if( !RightControl )
							sMss = sMss+"\n"+"THE WINNER is ... "+OrgFighterNameB.ToUpper()+" from "+OrgFighterPlaceB.ToUpper()+" (not YOU)";
						else
							sMss = sMss+"\n"+"THE WINNER is ... "+OrgFighterNameB.ToUpper()+" from "+OrgFighterPlaceB.ToUpper()+" (YOU)";
					else
						sMss = sMss+"\n"+"THE WINNER is not YOU";
				break;
				case 3:
					sMss = sMss+"\n"+".... DRAW... see you on next fight!";
				break;
				}
				// The bonus message follows LearnStyleOkDone. The level message appears only when
				// this fight raised IntLevel.
				if( LearnStyleOkDone && !PhotonNetworkofflineMode )
						{
							sMss = sMss+"\n"+"GOOD JOB!, you may have a BONUS, please goto menu Bonus/Shop to get it";
							if( LevelUp )
								if( Level == (IntLevel - 1) )//left side
									sMss = sMss+"\n"+"CONGRATULATION, new LEVEL! now your belt is \'\'"+LevelSt( IntLevel ).ToUpper()+" BELT\'\'";
						}

				if( PhotonNetworkofflineMode )
					{
						if( LearnStyleOkDone )
							sMss = sMss+"\n"+"GOOD JOB!, you may have a BONUS, please goto menu Bonus/Shop to get it";
						
						if( LevelUpOff )
							if( Level == (IntLevel - 1) )//left side
						 		sMss = sMss+"\n"+"CONGRATULATION, new LEVEL! now your belt is \'\'"+LevelSt( IntLevel ).ToUpper()+" BELT\'\'";
					}

				// An injury on the left side is reported first, and the right side is only checked
				// when the left shows none. Level 3 gets the more serious wording.
				if ( InjuredCurrentLevel > 0 ) //left side
					if ( InjuredCurrentLevel != 3 )
						sMss = sMss + "\n"+"WARNING! Your fighter INJURED at #"+InjuredCurrentLevel+"\n"+"Please heal or let him (her) take a rest in minutes !!! "; 
					else
						sMss = sMss + "\n"+"WARNING! Your fighter SERIOUSLY INJURED at #"+"3"+"\n"+"Please heal or let him (her) take a rest in minutes !!! "; 
				else if ( InjuredLoser > 0 ) //right side
					if( InjuredLoser != 3 )
						sMss = sMss + "\n"+"WARNING! Your opponent injured at #"+InjuredLoser+",... sorry for him (her)!!!"; 
					else
						sMss = sMss + "\n"+"WARNING! Your opponent SERIOUSLY INJURED at #"+InjuredLoser+", LET\'S SEE HIM (HER)!!!"; 

				TxtResultPoint.SendMessage("WriteText",sMss, SendMessageOptions.DontRequireReceiver );
			}

			// In a tournament a win or loss spawns "ufcsay" and fireworks. The fireworks run 1.2
			// when a replay is coming and 12.2 otherwise, and a draw only calls SayX(99).
			if ( tournamentID > 0 )
				if( WinInt == 1 || WinInt ==2 )
					{
		 				Instantiate(Resources.Load("ufcsay"), transform.position, transform.rotation);
						SayX( 998 );
					 		if( ActiveCam && KO )
						 		GameObject.Find("btn_H").SendMessage("fireworkNow",1.2f);
					 		else
						 		GameObject.Find("btn_H").SendMessage("fireworkNow",12.2f);
					}
					else
					{
						SayX( 99 );
					}
			else
			{
						SayX( 99 );
			}
			//end show result text
		 	yield return new WaitForSeconds(1*Time.timeScale);
		 	yield return new WaitForSeconds(1*Time.timeScale);
		 	GameObject cameraXu;
		 	// Random.Range with ints leaves out the maximum, so it returns 1 to 5 and the camera
		 	// moves online 3 times in 5.
		 	if( !PhotonNetworkofflineMode )
		 	if ( UnityEngine.Random.Range(1,6) <= 3 )
			{
			CamMoveEndNow = true;
		 	cameraXu = GameObject.Find("Main Camera");
		 	cameraXu.SendMessage("ActivateCamUpXX", true, SendMessageOptions.DontRequireReceiver );
		 	}
		 	// The like button is hidden after 1.5 real seconds and is followed by another 1.5
		 	// seconds. The shorter 4-second wait before the replay keeps the total at 7 either
		 	// way.
		 	if( b_Like ) {
		 	yield return new WaitForSeconds(1.5f*Time.timeScale);
		 	b_Like.active = false;
		 	yield return new WaitForSeconds(1.5f*Time.timeScale);
		 	}

		 	CancelInvoke("StageCenterBlink");
		 	StageCenterX.active=true;
			// The replay runs only when a KO was recorded. The result text and the winner and
			// loser pictures are cleared first.
			if( ActiveCam && KO )
				{
					XX = 120;
					BckUPDOWN(1);
					if( b_Like )
						yield return new WaitForSeconds(4*Time.timeScale);
					else
						yield return new WaitForSeconds(7*Time.timeScale);

					if ( guiInfo )
						guiInfo.SendMessage("DeActivateBlinkX", "");
					if ( guiInfo )
						guiInfo.SendMessage("ActivateBlink","REPLAY LOADING...");
				 	yield return new WaitForSeconds(0.2f*Time.timeScale);
					CamRecReplay();
					if ( guiInfo )
						guiInfo.SendMessage("ActivateBlink","REPLAY");
				 	gameObject.active = true;

				 	blbfuncactivWinnweis=false;
					TxtResultPoint.SendMessage("WriteText","", SendMessageOptions.DontRequireReceiver );
					
				 	if( guiPICAX ) { Destroy( guiPICAX ); Destroy( guiPICBX ); }
				 	if( guiPICAXLoss ) { Destroy( guiPICAXLoss ); Destroy( guiPICBXLoss ); }
					string sMssAero = OrgFighterNameA+" ("+LevelSt(LevelA)+" - "+OrgFighterPlaceA+")";
					string sMssAeroO = OrgFighterNameB+" ("+LevelSt(LevelB)+" - "+OrgFighterPlaceB+")";
					string sMssFull = String.Empty;
					
					// The shorter of the two name strings is padded by the length difference. For
					// example, 20 against 14 characters pads by 6, with TXTaddspace after the line
					// or TXTaddspaceL before it.
					if( sMssAero.Length > sMssAeroO.Length )
						sMssFull = sMssFull+sMssAero+"  .VS.  "+sMssAeroO+TXTaddspace( ( sMssAero.Length - sMssAeroO.Length ) );
					else
						sMssFull = sMssFull+TXTaddspaceL( ( sMssAeroO.Length - sMssAero.Length ) )+sMssAero+"  .VS.  "+sMssAeroO;

	 				sMssFull = sMssFull+"\n"+System.DateTime.Now.ToString("yyyy-MM-dd");

			 		// Offline, the VS line is replaced by the text saved from GUIFIGHTERSX before
			 		// it was cleared.
			 		if( PhotonNetworkofflineMode )
						sMssFull = vGUIFIGHTERSX;
				 	
						TxtResultPoint.SendMessage("WriteText",sMssFull, SendMessageOptions.DontRequireReceiver );
				}
			}
		}
	}
}
