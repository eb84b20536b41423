/*
 * Polls a server for connectivity, fetches a tilde-separated settings record and a per-user
 * record, stores their fields in PlayerPrefs through DeEnCryp, and draws status, messages and
 * pending coin transfers in the menu scenes. Start scales the GUI from screen height, then,
 * depending on the loaded scene, schedules CheckOnline, ShowOnline, SaveSettX, SaveUserSettX,
 * BlinkOnline and ShowBBMsg with InvokeRepeating; each X wrapper just starts its coroutine. The
 * flags runOnlineblb, RunSett and RunUserSett stop a second request from starting while one is
 * pending, and RS1 or RS1User equal to "OKAY" ends further fetching. Coins waiting for transfer
 * sit in key "38" and xxamt, and OnGUI's button moves them into key "16".
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class online : MonoBehaviour
{
    public GameObject b_bbvs;
    /// <summary>
    /// Set by Online and SaveSett; read by ShowOnline, BlinkOnline, ShowBBMsg and BonusFanPage to
    /// choose what to show and whether the bonus can be claimed.
    /// </summary>
    public bool blb_online;
    /// <summary>
    /// While true, ShowOnline and BlinkOnline leave the online and offline textures as they are.
    /// </summary>
    public bool blb_loginscn;
    public GameObject textonline;
    public GameObject textoffline;
    public GameObject texoffline;	
    /// <summary>
    /// Phase of BlinkOnline: each call flips it, so shown items alternate every 0.6 seconds.
    /// </summary>
    public bool blb = true;	
    public GameObject txtDevide ;
    /// <summary>
    /// Read from key "Online" in Start; only the value 1 selects textonline over textoffline.
    /// </summary>
    public int x;
    /// <summary>
    /// Raw settings response; RS1 holds its first four characters, and "OKAY" there marks success
    /// and makes later SaveSett calls return early.
    /// </summary>
    public string RS = string.Empty;
    public string RS1 = string.Empty;
    /// <summary>
    /// Becomes true the first time key "60" decodes to "1", so the scene switch in SaveSett runs
    /// once per reset.
    /// </summary>
    public bool Sett;
    public bool RunSett;
    public string RSUser = string.Empty;
    public string RS1User = string.Empty;
    public bool RunUserSett;
    public string ID;
    public GameObject guiMsg;
    public GameObject guiFeit;	
    public string Msgtxt;
    public GameObject prop;

    // BBVS money
	public bool blbBBVSsendyou;
	public int xxamt;
    /// <summary>
    /// GUI scale set in Start: 1, 1.5 or 2.1, multiplied into every rect and button size.
    /// </summary>
    public float SR = 1.0f;
    public GUISkin GUISkinWin;
    public string verSt;
	
	// daily
	public int DuraaccumX;
	
	//========
	public float fNewVersion;
	public float fOldVersion;
	/// <summary>
	/// Settings field 15, kept as text; OnGUI parses it and offers an update when it is greater
	/// than fOldVersion.
	/// </summary>
	public string fOldVersionServerStr = string.Empty;
	/// <summary>
	/// In-flight flag for Online, so a 15-second poll never starts a request while another is
	/// pending.
	/// </summary>
	public bool runOnlineblb;
	
	public void OnGUI()
	{
		// All drawing is limited to the main menu scene.
		if (Application.loadedLevelName == "bbmenuMainC")
		{
		    GUI.skin = GUISkinWin;		
			//******************
			// PRESENT SENT BBVS COIN TO YOU * TAP TO TRANSFER TO YOUR BONUS
			//******************
			if (blbBBVSsendyou == true)
			{			
				// The area starts 150*SR above the bottom edge, so the button sits near the
				// bottom-left corner.
				GUILayout.BeginArea (new Rect(5 * SR,Screen.height - 150 * SR,Screen.width,Screen.height));
						GUILayout.BeginHorizontal ();
								if (GUILayout.Button ("BBVS sent " + xxamt + " coin(s), TAP ME to tranfer to your ''Bonus''" , GUILayout.Height (50 * SR) , GUILayout.Width (420 * SR)))
								{
									Instantiate (Resources.Load ("SndTick"),transform.position,transform.rotation);
									// Adds the pending amount in "38" to the amount in "16" and
									// stores the sum back; int.Parse throws if either decoded
									// value is not an integer. The sum must be read before "38" is
									// reset below.
									PlayerPrefs.SetString ("16",DeEnCryp.Md5XSum ("16",(int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("16").ToString ()))+int.Parse(DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("38")))).ToString ()));
									GameObject.Find ("btn_menuBonusShop").SendMessage("ShowinfoB");
									xxamt = 0;
									PlayerPrefs.SetString ("38",DeEnCryp.Md5XSum ("38","0"));
									blbBBVSsendyou = false;
								}
						
						GUILayout.EndHorizontal ();
				GUILayout.EndArea ();
			} // END PRESENT SENT BBVS COIN TO YOU * TAP TO TRANSFER TO YOUR BONUS
			
			//*********************************
			// BUTTON 'UPDATE NEW VERSION for ONLINE'
			//*********************************	
			GUILayout.BeginArea (new Rect(80*SR,0,Screen.width,Screen.height));
					GUILayout.BeginHorizontal ();
										
							// When the stored version is not behind fNewVersion, a button appears
							// only if the server's field 15 is greater; otherwise a plain version
							// label. A non-numeric field 15 makes float.Parse throw.
							if (fOldVersion >= fNewVersion) 
							{
								if (fOldVersionServerStr != string.Empty) 
								{
									if (float.Parse(fOldVersionServerStr) > fOldVersion)
									{
										// Switches between upper-case and mixed-case text each
										// rounded second to make the button blink; e.g. 4.4
										// seconds rounds to 4, even, so upper case.
										if (Mathf.RoundToInt(Time.realtimeSinceStartup) % 2 == 0)
											verSt = "UPDATE NEW VERSION: V" + fOldVersionServerStr.ToString () + "\n (VERSION: V" + fOldVersion.ToString() + ")";
										else 
											verSt = "Update new version: V" + fOldVersionServerStr.ToString () + "\n (VERSION: V" + fOldVersion.ToString() + ")";
										
										if (GUILayout.Button (verSt , GUILayout.Height (50*SR) , GUILayout.Width (250*SR)))
										{							
											Instantiate (Resources.Load ("SndTick"),transform.position,transform.rotation);
											// Opens the game's store listing in the platform
											// browser or store.
											Application.OpenURL ("http://play.google.com/store/apps/details?id=com.dalraren.blackbeltvs");
										}
									}
									else GUILayout.Label ("VERSION: V" + fOldVersion.ToString() , GUILayout.Height (50*SR) , GUILayout.Width (200*SR));
								} else GUILayout.Label ("VERSION: V" + fOldVersion.ToString() , GUILayout.Height (50*SR) , GUILayout.Width (200*SR));
							} else {
									
							 		// Reached when fOldVersion is below fNewVersion: the same
							 		// blinking button, worded as needed to stay online.
							 		if (Mathf.RoundToInt(Time.realtimeSinceStartup) % 2 == 0)
											verSt = "UPDATE NEW VERSION: V" + fNewVersion.ToString () + "\n" + "to continue ''ONLINE'' (VERSION: V" + fOldVersion.ToString() + ")";
									else 
											verSt = "Update new version: V" + fNewVersion.ToString () + "\n" + "to continue ''ONLINE'' (VERSION: V" + fOldVersion.ToString() + ")";
							 			
									if (GUILayout.Button (verSt , GUILayout.Height (50*SR) , GUILayout.Width (250*SR)))
									{							
										Instantiate (Resources.Load ("SndTick"),transform.position,transform.rotation);
										Application.OpenURL ("http://play.google.com/store/apps/details?id=com.dalraren.blackbeltvs");
									}
							}
					
					
					GUILayout.EndHorizontal ();
			GUILayout.EndArea ();
			//********END BUTTON 'UPDATE NEW VERSION for ONLINE'
		}
	}
	
	public IEnumerator Duraaccumf()
	{	
		// Seconds since startup, rounded, compared below with timestamps stored in keys "202" and
		// "203".
		int x0 = Mathf.RoundToInt(Time.realtimeSinceStartup); 
		
		int xy;
		int x;
		x = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("202")).ToString ()); 
		xy = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("203")).ToString ());
		
		// E.g. stored 30 and now 100 give 70, over 60, so DuraaccumX becomes 70 and "202" becomes
		// 100; at 60 or less both stay unchanged.
		int xDelta = x0 - x;
		if (xDelta > 60) {	
			DuraaccumX = xDelta;
			PlayerPrefs.SetString ("202", DeEnCryp.Md5XSum ("202", x0.ToString ()));
		}
		
		// Computed before the wait, so the 300-second test uses the time from the start of the
		// call.
		int xDeltay = x0 - xy;
		
		// WaitForSeconds counts scaled time, and Start sets Time.timeScale to 3, so this is about
		// one real second.
		yield return new WaitForSeconds (3);
		if (xDeltay > 300) 
		{
			int amtDaily = 0;
			int amtDaily5Min = 0;
			
			int levelupfee;
			// Key "48" holds settings field 9 and key "41" settings field 3; both act as coin
			// thresholds below.
			levelupfee = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("48").ToString ())); 
			int firstbonus;
			firstbonus = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("41").ToString ())); 			
			
			
			amtDaily = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("43").ToString ())); // total coin daily bonus
			// One twelfth of the value in "43", rounded; e.g. 120 gives 10, while 5 gives 0 and
			// grants nothing.
			amtDaily5Min = Mathf.RoundToInt (amtDaily / 12.0f); // total coin daily for 5 min interval	
			if (amtDaily5Min > 0) {
				// Total coins: pending "38" plus "23" plus "16".
				int moneyall = (int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("38"))) + int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("23"))) + int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("16"))));
				
				// Coins are granted only while the total is below the "41" threshold.
				if (moneyall < firstbonus) { // before get first bonus 
					xxamt = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("38"))) + amtDaily5Min;
					// One extra coin while the total is also below the "48" threshold; e.g.
					// pending 0, share 10, below both gives 11.
					if (moneyall < levelupfee) xxamt += 1;
					
					if (xxamt > 0) {
						PlayerPrefs.SetString ("38", DeEnCryp.Md5XSum ("38", xxamt.ToString ()));
						blbBBVSsendyou = true;
					}
				}
			} 
			// The timestamp is renewed whenever 300 seconds have passed, even if nothing was
			// granted.
			PlayerPrefs.SetString ("203", DeEnCryp.Md5XSum ("203", x0.ToString ()));
		}
	}
	
    public void Start()
    {
        // Integer division runs before rounding: 720 gives 2, 1080 gives 3, 1440 gives 4 and is
        // capped to 3, below 300 gives 0 and becomes 1.
        SR = Mathf.RoundToInt(Screen.height / 300);
        if (SR == 0) SR = 1; else if (SR >= 4) SR = 3;

        if (SR == 1) GUISkinWin = (GUISkin)Resources.Load ("GUISkinWin");
        if (SR == 2) GUISkinWin = (GUISkin)Resources.Load ("GUISkinWin2"); 
        if (SR == 3) GUISkinWin = (GUISkin)Resources.Load ("GUISkinWin3");

        // Turns the skin level into the draw scale: 1 stays 1, 2 becomes 1.5, 3 becomes 2.1.
        if (SR == 1) SR += 0.0f; else if (SR == 2) SR -= 0.5f; else SR -= 0.9f;
		
		prop = GameObject.Find ("guiProperties");
		
		
		msgE3 = "\n" + "** ''Share Photo'' of fight: +5 coins/photo";
		msgE4 = "\n" + "** Login with registered name (not guest): +10 coins";
		msgE5 = "\n" + "** Like on Fanpage of BBVS: +10 coins";
		
        guiMsg = GameObject.Find("guiMsg");
		// This speeds up all scaled time, including every WaitForSeconds in this class.
		Time.timeScale = 3; // FASTER GUI TEXT	
		
		if (Application.loadedLevelName == "bbmenuMainC") 
		{
			// float.Parse throws if either key does not decode to a number.
			fNewVersion = float.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("61")));
			fOldVersion = float.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("63")));
			
			xxamt = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("38")));
			// Coins left pending from an earlier run bring the transfer button back at once.
			if (xxamt > 0) blbBBVSsendyou = true;
			StartCoroutine (Duraaccumf());
		
			x = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("Online"))); // 0 or 1 (online or not)
			ID = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("21")); // userid
			Msgtxt = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("800"));
		
			// Rebuilds the message text every 45 seconds, starting after one second.
			InvokeRepeating("ShowBBMsg",1,45);
		}
        if (Application.loadedLevelName == "bbmenuMainC" || Application.loadedLevelName == "bb00") 
		{
            if (Application.loadedLevelName == "bb00")
            {
				// ID "0" makes SaveUserSett return at once, so no user record is fetched in this
				// scene.
				ID = "0";
                texoffline.guiText.text = texoffline.guiText.text + " Please connect to internet to initialize game...";
            }	

			// Poll connectivity every 15 seconds, refresh the indicator every 3 seconds after a
			// 2-second delay, and request settings every 6 seconds.
			InvokeRepeating("CheckOnline",0,15);			
            InvokeRepeating("ShowOnline", 2, 3.0f);
            InvokeRepeating("SaveSettX",0,6);
        }

        if (Application.loadedLevelName == "bbmenuMainC") InvokeRepeating("SaveUserSettX", 0, 1.5f);
        if (Application.loadedLevelName == "bbmenuMainC" || Application.loadedLevelName == "bb00") InvokeRepeating("BlinkOnline", 2, 0.6f);
    }

    public void CheckOnline()
    {
        StartCoroutine(Online());
    }

    public IEnumerator Online()
    {		
		// Any poll that fires while a request is pending does nothing.
		if (!runOnlineblb) {
			
			runOnlineblb = true;			
	        WWWForm form = null;
	        form = new WWWForm();
	        form.AddField("kt", DeEnCryp.phpEn("$"));
			string ip;
	        // Upload to a cgi script
	        WWW w = new WWW(@"http://gameserver.example/bb/checkip.php", form);
	        yield return w;
	
	        if (!string.IsNullOrEmpty(w.error))
	        {		
	            blb_online = false;
	        }
	        else
	        {  
				// Newlines are removed and TrimStart with an empty array trims leading whitespace
				// before the length test.
				ip = w.text.Replace("\n",string.Empty);
				ip = ip.TrimStart(new Char[] { });
	            if (ip.Length <= 15)
	            {
	                blb_online = true;
	                runOnlineblb = false;
	                // After the first success, polling stops; errors and longer replies keep it
	                // running.
	                CancelInvoke("CheckOnline");
	            }
	            else blb_online = false; // only 1 ip
	        }
			runOnlineblb = false;
		}
    }

	public IEnumerator BonusFanPage()
	{	
		// Claimable once: only while counter "347" is zero and the game is online.
		if (int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("347"))) == 0 && blb_online == true) {
			  msgE5 = string.Empty;
			
			  // Raises "347" so the check above fails next time, then adds 10 coins to "16".
			  PlayerPrefs.SetString ("347",DeEnCryp.Md5XSum ("347",(int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("347")))+1).ToString ()));
		   PlayerPrefs.SetString ("16",DeEnCryp.Md5XSum ("16",(10+int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("16").ToString ()))).ToString ()));		  		
			   GameObject.Find ("btn_menuBonusShop").SendMessage("ShowinfoB",SendMessageOptions.DontRequireReceiver);
			   status_x = string.Empty;
		// Waits three scaled seconds before rebuilding the message without the bonus line.
		yield return new WaitForSeconds (3);
		
		 ShowBBMsg ();
		}
		
	}
	
	public void ShowBBMsg ()	{
		// Hides the bonus line once claimed or while offline.
		if (int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("347"))) > 0 || blb_online == false)  msgE5 = string.Empty;
		else msgE5 = "\n" + "** Like on Fanpage of BBVS: +10 coins";
		
		// Counts up key "346", up to 9, on each call once it is positive or an email is stored,
		// and hides the login bonus line.
		if (int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("346"))) > 0 || DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("Email")) != string.Empty)  
		{	
			if (int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("346"))) < 9)	 
			PlayerPrefs.SetString ("346",DeEnCryp.Md5XSum ("346",(int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("346")))+1).ToString ())); 	
		 	msgE4 = string.Empty;
		}
		else msgE4 = "\n" + "** Login with registered name (not guest): +10 coins";
		
		// Hides the share-photo line once key "245" reaches 5.
		if (int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("245"))) >= 5)  msgE3 = string.Empty;
		else  msgE3 = "\n" + "** ''Share Photo'' of fight: +5 coins/photo";
			
		Msgtxt0 = DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("803").ToString ());
			
		// Order: status, text from key "803", check markers msgE1 and msgE2, server text Msgtxt,
		// then the bonus lines.
		if (guiMsg) guiMsg.SendMessage ("WriteText",status_x + "\n" + Msgtxt0 + "\n" + msgE1 + msgE2 + Msgtxt + msgE4 + msgE3 + msgE5  ,SendMessageOptions.DontRequireReceiver);
	}
	
	
	public string Msgtxt0 = string.Empty;
	/// <summary>
	/// Set to a marker by SaveSett when the settings check fails.
	/// </summary>
	public string msgE1 = string.Empty;
	/// <summary>
	/// Set to a marker by SaveUserSett when a coin transfer fails its check.
	/// </summary>
	public string msgE2 = string.Empty;
	public string msgE3;
	public string msgE4;
	public string msgE5;
	/// <summary>
	/// Printed first in the message; cleared by BonusFanPage.
	/// </summary>
	public string status_x = string.Empty;

	
    public void ShowOnline()
    { 
        // Offline hides both textures and shows the offline text; online hides the text and picks
        // a texture by x, unless on the login screen.
        if (blb_online == true) {
            texoffline.guiText.enabled = false; 
            if (blb_loginscn == false)
            {
                if (x == 1)
                {
                    textonline.guiTexture.enabled = true; textoffline.guiTexture.enabled = false;
                }
                else { textonline.guiTexture.enabled = false; textoffline.guiTexture.enabled = true; }
            }
        }  else { textonline.guiTexture.enabled = false; textoffline.guiTexture.enabled = false; texoffline.guiText.enabled = true; }
    }

    public void BlinkOnline()
    { 
        // Alternate calls hide and show: the offline text when offline, the offline texture when
        // online, not on the login screen and x is not 1.
        if (blb == false){
            texoffline.guiText.enabled = false; blb = true;
            if (blb_online == true && blb_loginscn == false  && x != 1)  textoffline.guiTexture.enabled = false;
        } else {
            if (blb_online == false) texoffline.guiText.enabled = true;
            else if (blb_loginscn == false &&  x != 1) textoffline.guiTexture.enabled = true;
            blb = false;
        }
    }

    public void SaveSettX()
    {
        StartCoroutine(SaveSett());
    }

    public IEnumerator SaveSettXNewVersion()
    {
        // Resets the online state so polling and blinking start again before settings are fetched
        // anew.
        yield return new WaitForSeconds(3);
        Sett = false;
          blb_online = false;
              // Undoes the 2000-unit downward move that SaveSett makes in bb00.
              if (texoffline.transform.position.y < 0) texoffline.transform.position = new Vector3(texoffline.transform.position.x, texoffline.transform.position.y + 2000, texoffline.transform.position.z);
              InvokeRepeating("CheckOnline", 0, 15);
              InvokeRepeating("BlinkOnline", 0, 0.6f);
        StartCoroutine(SaveSett());
    }


    public IEnumerator SaveSett()
    {  
		// Nothing runs until key "60" holds some value.
		if (PlayerPrefs.GetString ("60").Trim() == string.Empty) yield break;		
		
        // The first time "60" decodes to "1", bb00 is treated as online: polling and blinking stop
        // and the offline text moves 2000 units down.
        if (Sett == false && DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("60").ToString()) == "1") {
            Sett = true;
            if (Application.loadedLevelName == "bb00")
            {
                blb_online = true;
                CancelInvoke("CheckOnline");
                CancelInvoke("BlinkOnline");
                texoffline.transform.position = new Vector3(texoffline.transform.position.x, texoffline.transform.position.y - 2000, texoffline.transform.position.z);
            }
        }

        // Skips while a request is pending; once RS1 is "OKAY" the call also returns before any
        // request.
        if (RunSett == true) yield break;
        RunSett = true;
        if (RS1 == "OKAY") yield break;

        WWWForm form = null;
        form = new WWWForm();
        form.AddField("kt", DeEnCryp.phpEn("$"));

		    
        // Upload to a cgi script
        WWW w = new WWW(@"http://gameserver.example/bb/sett.php", form);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            print("err:" + w.error);
            RS = "err:" + w.error;
            // Only before Sett is set, a failed request falls back to a record in the same tilde
            // format, so the fields below still fill.
            if (Sett == false)
            {
                RS1 = "OKAY";
				RS = "0~1~24~24~1~3~5~7~10~1~2~3~1.3~2000-01-01 00:00:00~1.3~2001-01-01 00:00:00~90~0~60~120~180~2~2~cham0.png~cham1.png~10~4~3~1~Welcome to BlackBelt VS$Have a nice day!$Let's enjoy & good luck!~gohome.mp3~100~1~2~2~0~436ec0a4cea0c884bbb89da015449e9d";
				
            }
        }
        else
        {
            RS = w.text;
            RS = RS.TrimStart(new Char[] { });
			// A reply shorter than four characters gets "-1" and is rejected.
			if (RS.Length >= 4) RS1 = RS.Substring(0, 4); else RS1 = "-1";
			// On success the "OKAY" prefix is removed, leaving only the fields.
			if (RS1 == "OKAY") RS = RS.Substring(4, RS.Length - 4); else  print("Invalid ! ");
        }

        if (RS1 == "OKAY")
        {
            // Fields are read up to index 36, so the record needs at least 37 of them; a shorter
            // one throws at the first missing index.
            string[] values = RS.Split('~');
	
            // bbvs download file free/not : BBVS   
		
           string v1= values[0]; // var- b_bbvsdown  
 
                // timer for waiting GUI ''LOAD'' non-BBVS  and BBVS
           string v2= values[1]; // var- cT_wait  
 
                // Speed: 1xx: slowly of People Attack and MB Robots  
           string v3= values[2]; // var- fhitspeed1  
 
                // amount of coins daily login game bonus (1-first day etc Lvv 1-20 : 120,240,360,480,600,.....,1200,1320,...2400)
           string v4= values[3]; // var- amountcoindaily
 
             
           string v5= values[4]; // var- amountcoindailyb
 
                // Speed: 1xx: exchange rewards's shop for speed upgrade
           string v6= values[5]; // var- fhitspeed1b  
 
               
           string v7= values[6]; // var- fhitspeed1r  
 
              
           string v8= values[7]; // var- fhitspeedtime1  
          
           string v9= values[8]; // var- LevelUpfee  
 
               
           string v10= values[9]; // var- Spd
 
           string v11= values[10]; // var- cTServerClock   
 
               
           string v12= values[11]; // var- cTNewVersion  
 
               
           string v13= values[12]; // var- cTnVers
 
               
           string v14= values[13]; // var- cTnUpdt

           string v15= values[14];
           // Kept for OnGUI's version comparison; this field is not saved to PlayerPrefs.
           fOldVersionServerStr = v15;
 
               
           string v16= values[15];
 
               
           string v17= values[16];
 
              
           string v18= values[17];
 
               
           string v19= values[18];
 
              
           string v20= values[19];
 
              
           string v21= values[20];
 
                       
           string v22= values[21];
 
               
           string v23= values[22];
 
                
           string v24= values[23];
 
               
           string v25= values[24];
 
                
           string v26= values[25];
 
               
           string v27= values[26];
 
                
           string v28= values[27];
 
           string v29= values[28];
              
           string v30= values[29];
   
           string v31= values[30];
   
           string v32= values[31];
   
              
           string v33= values[32];
  
               
           string v34= values[33];
               
           string v35= values[34];

           string v36= values[35];

           string v37= values[36];
		   
		   // A non-empty field 30 becomes the menu message, with "$" turned into line breaks.
		   if (v30.Length > 0) {
			   v30 = v30.Replace("$","\n");
				Msgtxt = v30;
				ShowBBMsg();
		   }

		   string vvv = string.Empty;
		   // Joins 25 chosen fields in a fixed order; fields 13 to 16, 24, 25 and 30 to 34 are
		   // left out of the check.
		   vvv = v1 + "~" + v2 + "~" + v3 + "~" + v4 + "~" + v5 + "~" + v6 + "~" + v7 + "~" + v8 + "~" + v9 + "~" + v10 + "~" + v11 + "~" + v12 + "~" + v17 + "~" + v18 + "~" + v19 + "~" + v20 + "~" + v21 + "~" + v22 + "~" + v23 + "~" + v26 + "~" + v27 + "~" + v28 + "~" + v29 + "~" + v35 + "~" + v36;
		   
		     // If field 37 differs from phpEn of the joined fields, a marker is shown and nothing
		     // is stored.
		     if (v37.Trim () != DeEnCryp.phpEn(vvv)) {
				print ("set not matched!");
				msgE1 = "(!) ";
				ShowBBMsg ();
				RunSett = false;
				yield break;
			 }
			 
            // Each field goes to its own key; fields 15, 16 and 37 are not stored.
            PlayerPrefs.SetString ("44",DeEnCryp.Md5XSum ("44",v1));
            PlayerPrefs.SetString ("49",DeEnCryp.Md5XSum ("49",v2));
            PlayerPrefs.SetString ("41",DeEnCryp.Md5XSum ("41",v3));
            PlayerPrefs.SetString ("43",DeEnCryp.Md5XSum ("43",v4));
            PlayerPrefs.SetString ("42",DeEnCryp.Md5XSum ("42",v5));
            PlayerPrefs.SetString ("45",DeEnCryp.Md5XSum ("45",v6));
            PlayerPrefs.SetString ("46",DeEnCryp.Md5XSum ("46",v7));
            PlayerPrefs.SetString ("47",DeEnCryp.Md5XSum ("47",v8));
            PlayerPrefs.SetString ("48",DeEnCryp.Md5XSum ("48",v9));
            PlayerPrefs.SetString ("55",DeEnCryp.Md5XSum ("55",v10));
            PlayerPrefs.SetString ("52",DeEnCryp.Md5XSum ("52",v11));
            PlayerPrefs.SetString ("51",DeEnCryp.Md5XSum ("51",v12));
            PlayerPrefs.SetString ("61",DeEnCryp.Md5XSum ("61",v13));
            PlayerPrefs.SetString ("62",DeEnCryp.Md5XSum ("62",v14));
            PlayerPrefs.SetString ("111",DeEnCryp.Md5XSum ("111",v17));
            PlayerPrefs.SetString ("115",DeEnCryp.Md5XSum ("115",v18));
            PlayerPrefs.SetString ("117",DeEnCryp.Md5XSum ("117",v19));
            PlayerPrefs.SetString ("118",DeEnCryp.Md5XSum ("118",v20));
            PlayerPrefs.SetString ("119",DeEnCryp.Md5XSum ("119",v21));
            PlayerPrefs.SetString ("124",DeEnCryp.Md5XSum ("124",v22));
            PlayerPrefs.SetString ("125",DeEnCryp.Md5XSum ("125",v23));
            PlayerPrefs.SetString ("601",DeEnCryp.Md5XSum ("601",v24));
            PlayerPrefs.SetString ("602",DeEnCryp.Md5XSum ("602",v25));
            PlayerPrefs.SetString ("605",DeEnCryp.Md5XSum ("605",v26));
            PlayerPrefs.SetString ("607",DeEnCryp.Md5XSum ("607",v27));
            PlayerPrefs.SetString ("609",DeEnCryp.Md5XSum ("609",v28));
            PlayerPrefs.SetString ("50",DeEnCryp.Md5XSum ("50",v29));
            PlayerPrefs.SetString ("800",DeEnCryp.Md5XSum ("800",v30));
            PlayerPrefs.SetString ("801",DeEnCryp.Md5XSum ("801",v31));
            PlayerPrefs.SetString ("806",DeEnCryp.Md5XSum ("806",v32));
            PlayerPrefs.SetString ("809",DeEnCryp.Md5XSum ("809",v33));
            PlayerPrefs.SetString ("201",DeEnCryp.Md5XSum ("201",v34));
            PlayerPrefs.SetString ("205",DeEnCryp.Md5XSum ("205",v35));
			PlayerPrefs.SetString ("206",DeEnCryp.Md5XSum ("206",v36));
			
			// Marks settings as stored; the next SaveSett call reads this at its start.
			PlayerPrefs.SetString ("60",DeEnCryp.Md5XSum ("60","1"));		

        }

        RunSett = false;

    }

    public void SaveUserSettX()
    {
        StartCoroutine(SaveUserSett());
    }


    public IEnumerator SaveUserSett()
    {
        // Skips while a request is pending or when ID is "0".
        if (RunUserSett == true || ID == "0") yield break;
        RunUserSett = true;
        if (RS1User == "OKAY") yield break;

        WWWForm form = null;
        form = new WWWForm();
        form.AddField("userid", ID);
		form.AddField("duraaccum", DuraaccumX.ToString());
        form.AddField("cc", DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23"))); // coin have
        // The kt field is phpEn of the user ID.
        form.AddField("kt", DeEnCryp.phpEn(ID));
       
        // Upload to a cgi script
        WWW w = new WWW(@"http://gameserver.example/bb/userinfo.php", form);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
            RSUser = "err:" + w.error;
        else
        {
            RSUser = w.text;	 RSUser = RSUser.TrimStart(new Char[] { });
			// Needs at least five characters; on success the four-character prefix and the last
			// character are removed, e.g. "OKAYabc!" gives "abc".
			if (RSUser.Length >= 5) RS1User = RSUser.Substring(0, 4); else RS1User = "-1";
			if (RS1User == "OKAY") RSUser = RSUser.Substring(4, RSUser.Length - 5); else  print("Invalid user! ");
        }

        if (RS1User == "OKAY")
        {
            // Fields are read up to index 15, so the record needs at least 16 of them.
            string[] values = RSUser.Split('~');
            // Login with UserName/Pass and register with this username
            // GUEST =1 REGISTERED =0
            string v1 = values[0]; // GUEST
            // email registerd
            string v2 = values[1]; // Email
            // name of status: just rank //academy>rookie>veteran>Contender>Champion
            string v3 = values[2]; // Status
            // rank: topest to 1 number
            string v4 = values[3]; // Rank
            // The rank field is split on "/"; a first part of 100 or less sends RunRunRun to
            // b_bbvs, and parse errors are ignored.
            if (v4.Trim() != string.Empty && b_bbvs)
            {
                try
                {
                    string[] valuesLon = v4.Split('/');
                    string v1Lon = valuesLon[0];
                    if (int.Parse(v1Lon) <= 100) b_bbvs.SendMessage("RunRunRun", true);
                }
                catch (Exception)
                {
                }
            }
            // nWLossn: no.of Loss/round * 5 (5 means 1 round)
            string v5 = values[4]; // nWLoss
            // nMoneyn: no.of money put up on 1 round
            string v6 = values[5]; // nMoney 1b= round 1-200,000,000

            string v7 = values[6]; // Rounds
            string v8 = values[7]; // WinTime
            string v9 = values[8]; // LoseTime
            string v10 = values[9]; // Anat
            string v11 = values[10]; // Spe
            string v12 = values[11]; // Bl

            string v13 = values[12]; // Level
            string v14 = values[13]; // onlinevisit
            // Field 14 equal to "2" shows guiFeit; anything else hides it.
            if (guiFeit) { if (v14 == "2") guiFeit.active = true; else guiFeit.active = false; }

            string v15 = values[14]; // sendyou
            string v16 = values[15]; // sencs

            PlayerPrefs.SetString ("174",DeEnCryp.Md5XSum ("174",v1));
            PlayerPrefs.SetString ("173",DeEnCryp.Md5XSum ("173",v2));
            PlayerPrefs.SetString ("171",DeEnCryp.Md5XSum ("171",v3));
            PlayerPrefs.SetString ("172",DeEnCryp.Md5XSum ("172",v4));
            PlayerPrefs.SetString ("170",DeEnCryp.Md5XSum ("170",v5));
            PlayerPrefs.SetString ("169",DeEnCryp.Md5XSum ("169",v6));
            PlayerPrefs.SetString ("164",DeEnCryp.Md5XSum ("164",v7));
            PlayerPrefs.SetString ("162",DeEnCryp.Md5XSum ("162",v8));
            PlayerPrefs.SetString ("168",DeEnCryp.Md5XSum ("168",v9));
            PlayerPrefs.SetString ("166",DeEnCryp.Md5XSum ("166",v10));
            PlayerPrefs.SetString ("165",DeEnCryp.Md5XSum ("165",v11));
            PlayerPrefs.SetString ("163",DeEnCryp.Md5XSum ("163",v12));
            PlayerPrefs.SetString ("160",DeEnCryp.Md5XSum ("160",v13));
            PlayerPrefs.SetString ("30",DeEnCryp.Md5XSum ("30",v14));
			
			 // sending coin to each other
			if (int.Parse (v15) > 0 && DeEnCryp.phpEn(ID + "~" + v15) != v16.Trim ()) {
                 print ("sen not match");
				 msgE2 = "! ";
                 v15 = "0";
            }
			
			// Adds the received amount to the pending coins; e.g. 5 pending and 3 received give 8
			// and show the transfer button.
			xxamt = int.Parse (DeEnCryp.DeMd5XXSum (PlayerPrefs.GetString ("38"))) + int.Parse (v15);
			if (xxamt > 0) {
				PlayerPrefs.SetString ("38", DeEnCryp.Md5XSum ("38", xxamt.ToString ()));
				blbBBVSsendyou = true;
			}
			
			
            // change prop
            string xx = null;
            // Stored properties text, if any, gets the status and rank from this reply appended.
            xx = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("1001"));
            if (xx != string.Empty && prop)
            {
                prop.guiText.text = xx;
                prop.guiText.text += "\n" + "Okay(" + v3 + ") Rank(#" + v4 + ")";
            }
        }
        RunUserSett = false;
    }

}
