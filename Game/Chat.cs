/*
 * An immediate-mode GUI that shows chat and fight controls once the AB component on DummyCam sets
 * Go3SecX. Online, it sends typed or canned chat lines by RPC to all players and lists up to 12
 * received lines. It also offers a toggle that hands the local fighter to automatic play, which
 * costs one coin unless AutoFight is set. Offline, it offers a blinking next-fight button, the
 * same toggle for FighterA, a toggle for opponent FighterB and a two-coin style change. Coins,
 * mode flags and match state all live on AB. Awake must run before the static AddMessage, which
 * writes through SP.
 */
using UnityEngine;
using System.Collections.Generic;

public class Chat : Photon.MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awoken instance. AddMessage and the OFF buttons reach the
    /// message list through it.
    /// </summary>
    public static Chat SP;
    int chatHeight = 140;
    Vector2 scrollPos = Vector2.zero;
    /// <summary>
    /// AddMessage caps this list at 12 entries by dropping the oldest, and OnGUI draws it newest
    /// first.
    /// </summary>
    public List<string> messages = new List<string>();
    string chatInput = string.Empty;
    /// <summary>
    /// A multiplier that Start turns into a layout scale. Every GUI width and height is multiplied
    /// by it.
    /// </summary>
    public float SR = 1.0f;
    public int cntplayers;
    public GUIText guiPlayers;
    public bool HideChan;
    public bool HideChan3;
    /// <summary>
    /// A re-entry guard for the paid toggles. It is set when a click is handled and cleared on each
    /// exit of that handler, and while it is true a click returns at once.
    /// </summary>
    public bool blb;
    /// <summary>
    /// When true, the local-fighter toggle shows the FIGHT FOR ME label. Flipping it to false sends
    /// ActionHitNow true, and flipping it back sends false.
    /// </summary>
    public bool HideChan1 = true;
    /// <summary>
    /// Cleared by NextFight, so a second click on the next-fight button does nothing while the
    /// scene is loading.
    /// </summary>
    public bool blbXX = true;
    string HideBtnSt = string.Empty;
    string HideBtnSt1 = string.Empty;
    string HideBtnSt3 = string.Empty;
    private bool SecCu;
    private bool userHasHitReturn;

    public GUISkin GUISkinWin;

    public GameObject ObjDummy;

    public AB ABm;
    public GameObject ReadyFighterB;
    public GameObject ReadyFighterA;
    public GameObject ReadyFighter;

    void Awake()
    {
        SP = this;
    }
    public bool blbON = true;

    public string NextLSt;
    /// <summary>
    /// Called every 1.5 s by InvokeRepeating once the next-fight button first appears. It swaps the
    /// label between lower and upper case, which makes the button blink.
    /// </summary>
    void SecCnt ()
    {    
			if(NextLSt == "next fight")
			{
				NextLSt = "NEXT FIGHT";
			}
			else
			{
				NextLSt = "next fight";
			}
    }
    void Start()
    {
        NextLSt = "next fight";
        ObjDummy = GameObject.Find("DummyCam") as GameObject;
        ABm = ObjDummy.GetComponent<AB>();


        // Screen.height / 300 is integer division before rounding. 720 gives 2, 200 gives 0 and is
        // raised to 1, and 1200 gives 4 and is capped to 3.
        SR = Mathf.RoundToInt(Screen.height / 300);
        if (SR == 0)
        {
            SR = 1;
        }
        else if (SR >= 4)
        {
            SR = 3;
        }
        if (SR == 1) GUISkinWin = Resources.Load("GUISkinWin") as GUISkin;
        if (SR == 2) GUISkinWin = Resources.Load("GUISkinWin2") as GUISkin;
        if (SR == 3) GUISkinWin = Resources.Load("GUISkinWin3") as GUISkin;
        // After the skin is chosen, SR becomes a layout scale: 1 stays 1, 2 becomes 1.5 and 3
        // becomes 2.1. At SR 3, for example, a 27 px button is drawn 56.7 px high.
        if (SR == 1) SR = SR;
        else if (SR == 2) SR = SR - 0.5f;
        else SR = SR - 0.9f;
    }


    void OnGUI()
    {
		// Nothing is drawn before Go3SecX. In a tournament (tournamentID above 0) the chat starts
		// collapsed behind the ON button.
		if(!ABm.Go3SecX)
		{
			if(ABm && ABm.tournamentID > 0)
			{
				blbON = false;
			}
	        return;
		}
        if (!PhotonNetwork.offlineMode)
        {
            GUI.skin = GUISkinWin;

            // While collapsed, only the ON button is drawn, and the input and message list are
            // skipped.
            if (!blbON)
            {
                if (GUILayout.Button(">> ON", GUILayout.Height(27 * SR), GUILayout.Width(350 * SR)))
                {
                    blbON = true;
                }
                return;
            }
            GUILayout.BeginHorizontal();
            chatInput = GUILayout.TextField(chatInput, GUILayout.Width(160 * SR), GUILayout.Height(27 * SR));

            if (GUILayout.Button("SEND", GUILayout.Height(30 * SR), GUILayout.Width(70 * SR)))
            {
                // Each canned button overwrites whatever the player had typed, and SendChat then
                // sends and clears it.
                this.SendChat(PhotonTargets.All);
            }
            if (GUILayout.Button(" WAIT! ", GUILayout.Height(30 * SR), GUILayout.Width(60 * SR)))
            {
                chatInput = "Pls, WAIT !";
                this.SendChat(PhotonTargets.All);
            }
            if (GUILayout.Button(" OK! ", GUILayout.Height(30 * SR), GUILayout.Width(60 * SR)))
            {
                chatInput = "OK !";
                this.SendChat(PhotonTargets.All);
            }
            if (GUILayout.Button(" NO! ", GUILayout.Height(30 * SR), GUILayout.Width(60 * SR)))
            {
                chatInput = "NEVER !";
                this.SendChat(PhotonTargets.All);
            }

            // The fight toggle appears only while the match is running and has not ended.
            if (ABm.go && !ABm.blbEnd)
            {

				// In a tournament or LevelUp mode the toggle is not offered. Only the tournament
				// OFF button can be drawn, and the message list is skipped.
				if(ABm.tournamentID > 0 || ABm.LevelUp)
				{
	               	if(ABm.tournamentID > 0 && GUILayout.Button("<OFF", GUILayout.Height(30 * SR), GUILayout.Width(45 * SR)))
    	   			{
    	   				blbON = false;
        				SP.messages.RemoveRange(0, SP.messages.Count);
    	   			}
    	   			return ;
				}	

				// When no fighter is cached, this frame only looks one up by RightControl, so the
				// toggle first appears on the next frame.
				if(ReadyFighter)
				{
		            if(HideChan1)
		            {
						if(ABm.AutoFight)
						{
							HideBtnSt = "FIGHT FOR ME";
						}
						else
						{
							HideBtnSt = "FIGHT FOR ME -1c.";
						}
		            }
					else
					{
						HideBtnSt = "LET ME FIGHT!";
					}			

	                if (GUILayout.Button(HideBtnSt, GUILayout.Height(30 * SR), GUILayout.Width(150 * SR)))
	                {
			            Handheld.Vibrate();
			            if(blb)
			            {
			                return ;
			            }
			            blb = true;
						HideChan1 = !HideChan1;
	                    // Switching back to manual play is free and sends ActionHitNow false.
	                    if(HideChan1)
	                    {
	                        ReadyFighter.SendMessage("ActionHitNow", false, SendMessageOptions.DontRequireReceiver);
	        				Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
			                blb = false;
	        				return ;	                        
	                    }
						else 
						{
							if(ABm.AutoFight)
							{
	                        	ReadyFighter.SendMessage("ActionHitNow", true, SendMessageOptions.DontRequireReceiver);
	        					Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
			                    blb = false;
	        					return ;	                            
							}	
    						// While a coin process is running, the toggle is flipped back and
    						// nothing is charged.
    						if(ABm.Blb_CoinMainProcess)
    						{
								HideChan1 = !HideChan1;
	        					blb = false; 
	        					return;
    						}
	                        // A purchase must leave CoinB at or above DeductionBonus. For example,
	                        // CoinB 5 with DeductionBonus 4 gives 0 and is paid, while CoinB 4
	                        // gives -1 and is refused, the toggle reverted and MoneyNotEnough
	                        // sent.
	                        if((ABm.CoinB - ABm.DeductionBonus - 1) >= 0)
	                        {        
	                             ABm.CoinB--; 
	                             ObjDummy.SendMessage("MoneyRefresh", ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
	        					Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
	                             ReadyFighter.SendMessage("ActionHitNow", true, SendMessageOptions.DontRequireReceiver);
			                    blb = false;
	        					return ;
	                        }
	                        else   
	                        {
	                         ObjDummy.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
							HideChan1 = !HideChan1;
	        				blb = false;
	        				return ;
	                      
	                        }
						}
	                }
				}
				else
				{
					if(!ABm.RightControl)
					{ 
				 		ReadyFighter = GameObject.Find("FighterA") as GameObject;
					}
					else
					{ 
			 			ReadyFighter = GameObject.Find("FighterB") as GameObject;
					}
				}
			}

            // Collapsing the chat also empties the message history.
            if(GUILayout.Button("<OFF", GUILayout.Height(30 * SR), GUILayout.Width(45 * SR)))
            {
            	blbON = false;
        		SP.messages.RemoveRange(0, SP.messages.Count);
            }
            GUILayout.EndHorizontal();
            GUILayout.Space(45 * SR);

            scrollPos = GUILayout.BeginScrollView(scrollPos, GUILayout.Width(300 * SR), GUILayout.Height(Screen.height - 50));
            GUI.color = Color.green;
            // Walks the list backwards, so the newest line is on top and is marked with " (***)".
            for (int i = messages.Count - 1; i >= 0; i--)
            {
				if(i == (messages.Count -1))
				{
                	GUILayout.Label(messages[i] + " (***)");           
				}
				else
				{
                	GUILayout.Label(messages[i]);           
				}
            }		
            GUILayout.EndScrollView();
            GUI.color = Color.white;

        }
        else
        {
          // This offline branch draws nothing until the match reports go.
          if (ABm.go)
          {
            GUI.skin = GUISkinWin;

			// The first frame only finds both fighters (see the else branch). Every control in
			// this block depends on ReadyFighterB being found.
			if(ReadyFighterB)
			{
            GUILayout.BeginHorizontal();

			// The next-fight button needs a stored count above 1, a finished end sequence, no
			// running coin process and WinInt 1. SecCu ensures the blinking timer is started only
			// once.
			if(ABm.var_159_int > 1 && ABm.blbEndEndX && !ABm.Blb_CoinMainProcess && ABm.WinInt == 1)
			{
	            if(!SecCu)
	            {       			
	            	SecCu = true;
		             InvokeRepeating("SecCnt", 0.0f, 1.5f);
	            }

                // GUILayout.Button is evaluated first, so the button is still drawn while blbXX is
                // false, but clicks are ignored.
                if (GUILayout.Button(NextLSt, GUILayout.Height(30 * SR), GUILayout.Width(130 * SR)) && blbXX)
                {
                    NextFight();
                }
			}
            // After the match ends, only the next-fight button remains.
            if (ABm.blbEnd)
            {
                return;
            }

			// The FighterA toggle follows the same rules and one-coin price as the online toggle.
			if(ABm.tournamentID <= 0 && !ABm.LevelUpOff && !ABm.LevelUp)
			{				   
                if(HideChan1)
                {
					HideBtnSt1 = "FIGHT FOR ME";
					if(ABm.AutoFight)
					{
						HideBtnSt1 = "FIGHT FOR ME";
					}
					else
					{
						HideBtnSt1 = "FIGHT FOR ME -1c.";
					}
                }
				else
				{
					HideBtnSt1 = "LET ME FIGHT!";
				}			
                if (GUILayout.Button(HideBtnSt1, GUILayout.Height(27 * SR), GUILayout.Width(140 * SR)))
                {
		            Handheld.Vibrate();
		            if(blb)
		            {
		                return ;
		            }
		            blb = true;
					HideChan1 = !HideChan1;
                    if(HideChan1)
                    {
                        ReadyFighterA.SendMessage("ActionHitNow", false, SendMessageOptions.DontRequireReceiver);
        				Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
		                blb = false;
        				return ;	                        
                    }
					else 
					{
						if(ABm.AutoFight)
						{
	                        ReadyFighterA.SendMessage("ActionHitNow", true, SendMessageOptions.DontRequireReceiver);
        					Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
		                    blb = false;
        					return ;	                            
						}	
    					if(ABm.Blb_CoinMainProcess)
    					{
							HideChan1 = !HideChan1;
        					blb = false; 
        					return;
    					}
                        if((ABm.CoinB - ABm.DeductionBonus - 1) >= 0)
                        {        
                             ABm.CoinB--; 
                             ObjDummy.SendMessage("MoneyRefresh", ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
        					Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
                             ReadyFighterA.SendMessage("ActionHitNow", true, SendMessageOptions.DontRequireReceiver);
		                    blb = false;
        					return ;
                        }
                        else   
                        {
                         ObjDummy.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
						HideChan1 = !HideChan1;
        				blb = false;
        				return ;
                      
                        }
					}
                }
			}
            
			// The opponent toggle has the reverse sense. Flipping HideChan to true sends
			// ActionHitNow false to FighterB, and that costs a coin unless AutoFight is set.
			// Flipping it back to false is free and sends true.
			if(ABm.tournamentID <= 0 && !ABm.LevelUpOff && !ABm.LevelUp && !ABm.SeqFightOff)
			{
           		GUILayout.Label(" >Opponent:", GUILayout.Width(80 * SR));
                if(HideChan)
                {
					HideBtnSt = "HIT ME!";
                }
				else
				{
					HideBtnSt = "PLS DONT FIGHT!";
					if(ABm.AutoFight)
					{
						HideBtnSt = "PLS DONT FIGHT!";
					}
					else
					{
						HideBtnSt = "PLS DONT FIGHT -1c.";
					}
				}
                if (GUILayout.Button(HideBtnSt, GUILayout.Height(27 * SR), GUILayout.Width(140 * SR)))
                {
		            if(blb)
		            {
		                return ;
		            }
		            blb = true;
					HideChan = !HideChan;
                    if(!HideChan)
                    {
                        ReadyFighterB.SendMessage("ActionHitNow", true, SendMessageOptions.DontRequireReceiver);
        				Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
		                blb = false;
        				return ;	                        
                    }
					else 
					{
						if(ABm.AutoFight)
						{
	                        ReadyFighterB.SendMessage("ActionHitNow", false, SendMessageOptions.DontRequireReceiver);
        					Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
		                    blb = false;
        					return ;	                            
						}	
    					if(ABm.Blb_CoinMainProcess)
    					{
							HideChan = !HideChan;
        					blb = false; return;
    					}
                        if((ABm.CoinB - ABm.DeductionBonus - 1) >= 0)
                        {        
                             ABm.CoinB--; 
                             ObjDummy.SendMessage("MoneyRefresh", ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
        					Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
                             ReadyFighterB.SendMessage("ActionHitNow", false, SendMessageOptions.DontRequireReceiver);
		                    blb = false;
        					return ;
                        }
                        else   
                        {
                         ObjDummy.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
						HideChan = !HideChan;
        				blb = false;
        				return ;
                      
                        }
					}
                }       
			}
			else
			{
				 // Without the opponent toggle, the Opponent label is drawn only when the style
				 // button that follows it will be drawn.
				 if(ReadyFighterB.tag != "Player_Kururu" && ABm.LevelB >= 2)
				 {
           			GUILayout.Label(" >Opponent:", GUILayout.Width(80 * SR));
				 }
			}
			// The style change is offered only for FighterB fighters not tagged Player_Kururu
			// whose LevelB is at least 2.
			if(ReadyFighterB.tag != "Player_Kururu" && ABm.LevelB >= 2)
			{
	            if(HideChan3)
	            {
					HideBtnSt3 = "ORIGINAL STYLE!";
	            }
				else
				{
					HideBtnSt3 = "CHANGE STYLE -2c.";
				}

                if (GUILayout.Button(HideBtnSt3, GUILayout.Height(27 * SR), GUILayout.Width(140 * SR)))
                {
		            if(blb)
		            {
		                return ;
		            }
		            blb = true;
					HideChan3 = !HideChan3;
                    // Reverting to the original style is free. It clears AutoStyle before FighterB
                    // is told to re-read it.
                    if(!HideChan3)
                    {
						ABm.AutoStyle = false;
                        ReadyFighterB.SendMessage("AutoStyleControl", SendMessageOptions.DontRequireReceiver);
        				Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
		                blb = false;
        				return ;	                        
                    }
					else 
					{		
    					if(ABm.Blb_CoinMainProcess)
    					{
							HideChan3 = !HideChan3;
        					blb = false; 
        					return;
    					}
                        // The same coin rule as the toggles applies, with a price of 2. CoinB 6
                        // with DeductionBonus 4 can pay, and CoinB 5 cannot.
                        if((ABm.CoinB - ABm.DeductionBonus - 2) >= 0)
                        {        
                             ABm.CoinB-= 2; 
                             ObjDummy.SendMessage("MoneyRefresh", ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
        					Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
						     ABm.AutoStyle = true;
                             ReadyFighterB.SendMessage("AutoStyleControl", SendMessageOptions.DontRequireReceiver);
		                    blb = false;
        					return ;
                        }
                        else   
                        {
                         ObjDummy.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
						HideChan3 = !HideChan3;
        				blb = false;
        				return ;
                      
                        }
					}
                }
            }
            GUILayout.EndHorizontal();
			}
			else
			{
				ReadyFighterB = GameObject.Find("FighterB") as GameObject;
				ReadyFighterA = GameObject.Find("FighterA") as GameObject;
			}
          }
        }
    }
	
    /// <summary>
    /// Leaves the fight: it returns early unless LevelUpOff or SeqFightOff is set. It then triples
    /// the time scale, asks Code_game or Code_menu to disconnect, fades the camera, stops
    /// recording, decrements the stored count and loads the next scene.
    /// </summary>
    public void NextFight()
    {
		if(!ABm.LevelUpOff && !ABm.SeqFightOff)
		{
			return;
		}

		Time.timeScale = 3.0f;
		blbXX = false;
        // Falls back to the Code_menu object when no Code_game object exists in the scene.
        GameObject Code_game = GameObject.Find("Code_game") as GameObject;

        if (!Code_game)
        {
            Code_game = GameObject.Find("Code_menu") as GameObject;

        }
        Code_game.SendMessage("DisconnectFromPhotonNow", SendMessageOptions.DontRequireReceiver);
    
        GameObject Main_Camera = GameObject.Find("Main Camera") as GameObject;
        if (Main_Camera)
        {
            Main_Camera.SendMessage("fadeOut", SendMessageOptions.DontRequireReceiver);
        }

        if(ABm.ActiveCam)
        {
            ObjDummy.SendMessage("CamRecStop", SendMessageOptions.DontRequireReceiver);
            ObjDummy.SendMessage("CamRecClose", SendMessageOptions.DontRequireReceiver);
        }


			// The count is stored encoded under key "159". It is decoded, decreased by one,
			// mirrored into AB and re-encoded with the same helper pair.
			int N1x = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("159")));
			N1x = N1x - 1;
			ABm.var_159_int = N1x;
			PlayerPrefs.SetString("159", DeEnCryp.Md5XSum("159", N1x.ToString()));
			// A remaining count above 0 loads bbPUNoff, and 0 or less loads bbmenuMainC.
			if(N1x > 0)
			{
        		Application.LoadLevel("bbPUNoff"); 
			}
			else
			{
        		Application.LoadLevel("bbmenuMainC");				
			}

    }

    /// <summary>
    /// Ignores text that is empty once newlines and outer whitespace are removed. A 13th line
    /// pushes out the oldest.
    /// </summary>
    public static void AddMessage(string text)
    {
        if (text.Replace("\n", string.Empty).Trim() != string.Empty)
        {
            SP.messages.Add(text);
            if (SP.messages.Count > 12)
            {
                SP.messages.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Runs on every receiving client, prefixing the line with the sending player before storing
    /// it.
    /// </summary>
    [RPC]
    private void SendChatMessage(string text, PhotonMessageInfo info)
    {
        if (text.Replace("\n", string.Empty).Trim() != string.Empty)
        {
            AddMessage("[" + info.sender + "] " + text);
        }
    }
    /// <summary>
    /// The input is cleared only when something was actually sent, so blank input stays in the
    /// field.
    /// </summary>
    private void SendChat(PhotonTargets target)
    {
        if (chatInput.Replace("\n", string.Empty).Trim() != string.Empty)
        {
            photonView.RPC("SendChatMessage", target, this.chatInput);
            chatInput = string.Empty;
        }
    }

    private void SendChat(PhotonPlayer target)
    {
        if (chatInput.Replace("\n", string.Empty).Trim() != string.Empty)
        {
            // Marks the line as private before sending it to the single target player.
            chatInput = "[PM] " + chatInput;
            photonView.RPC("SendChatMessage", target, this.chatInput);
            chatInput = string.Empty;
        }
    }
}
