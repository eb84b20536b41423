/*
 * Draws a login window with Unity's immediate-mode GUI, posts the entered email and password to a
 * login endpoint, and on success stores the returned account fields in PlayerPrefs before loading
 * the next scene. Start picks a skin by screen height and restores the saved credentials. OnGUI
 * runs every frame and reacts to flags that the coroutines set. WWWLogin fills RS and RS1; OnGUI
 * then splits RS on '~' once, saves the fields and starts WWWPic, which caches a user picture on
 * disk. When blb_run22Y or RSX is set, OnGUI starts NextAction, which loads the scene only once.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;

public class Login : MonoBehaviour
{
	private string UserName=string.Empty;
	private string Email=string.Empty;
	private string Password=string.Empty;
    /// <summary>
    /// Multiplies every GUI size; Start clamps it to the range 1 to 3.
    /// </summary>
    public int ScaleRatio=1;
	/// <summary>
	/// Holds the reply body with its four-character status stripped on success, or "err:" plus the
	/// message on a network error.
	/// </summary>
	private string RS=string.Empty;
	/// <summary>
	/// Holds the reply's first four characters, "-1" for shorter replies, or empty; OnGUI treats
	/// "OKAY" as success and any other non-empty value as a rejected login.
	/// </summary>
	private string RS1=string.Empty;
	private string ERRORWWW=string.Empty;
	public GUISkin GUISkinWin;
	private GameObject Cam;
	private online OnlineVar;
	/// <summary>
	/// The '~'-separated fields of a successful reply; set only once RS1 is "OKAY".
	/// </summary>
	private string[] x;
	/// <summary>
	/// True while a login request or picture download runs, which shows the CHECKING label.
	/// </summary>
	private bool loginblb=false;
	private string s=string.Empty;
	/// <summary>
	/// Makes the reply parse and save run once per successful reply; pressing LOGIN or receiving
	/// the locked flag clears it.
	/// </summary>
	private bool blbflagOK=false;
	/// <summary>
	/// Set to "OKAY" by a guest login, which disables the LOGIN button and triggers NextAction.
	/// </summary>
	private string RSX=string.Empty;
	/// <summary>
	/// Eighth reply field; "1" shows the locked message and blocks saving and moving on.
	/// </summary>
	private string v8=string.Empty;
	public GameObject ObjonlineOpen01;
    //------------------------------------ 
    void Awake() {
	}    
	// Use this for initialization
	void Start () 
	{
		PlayerPrefs.SetString("803",DeEnCryp.Md5XSum("803",string.Empty));
       // Integer division happens before rounding: height 720 gives 2, 1080 gives 3, 1440 gives 4,
       // which is clamped to 3, and heights under 300 give 0, which becomes 1.
       ScaleRatio=Mathf.RoundToInt(Screen.height/300);
        if(ScaleRatio==0)
            ScaleRatio=1;
        if(ScaleRatio>=4)
            ScaleRatio=3;
        if(ScaleRatio==1)
			GUISkinWin=(GUISkin) Resources.Load("GUISkinWin");
		if(ScaleRatio==2)
			GUISkinWin=(GUISkin) Resources.Load("GUISkinWin2");
		if(ScaleRatio==3)
			GUISkinWin=(GUISkin) Resources.Load("GUISkinWin3");
//------------------
		Email=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Email"));
		// The password is restored only when key "15" holds a saved value.
		if(PlayerPrefs.GetString("15")!=string.Empty)
			Password=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("15"));
		ObjonlineOpen01.guiTexture.active=false;
		EditUser();
		// Needs a scene object named "Main CameraXX"; if Find returns null, the GetComponent call
		// throws.
		Cam=GameObject.Find ("Main CameraXX");
   	 	OnlineVar= Cam.GetComponent<online>();
	}
//------------------
	void EditUser() 
	{
		if(ObjonlineOpen01){
			// The indicator is shown only when Online decodes to "1" and Guest to "0", meaning a
			// registered account is logged in.
			if(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Online"))=="1"){
				if(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Guest").ToString())=="0")
		           ObjonlineOpen01.guiTexture.active =true;
		        else   
		           ObjonlineOpen01.guiTexture.active =false;
			}else{
				ObjonlineOpen01.guiTexture.active =false;
			}
		}
    }
//------------------
  	private IEnumerator WWWLogin()
	{
    	loginblb=true;
    	ERRORWWW=string.Empty;
        WWWForm form=new WWWForm();
        form.AddField("username",UserName);
		form.AddField ("email", Email);
        form.AddField("password",Password);
		form.AddField("DI",DeEnCryp.DeviceID());
		form.AddField ("kt", DeEnCryp.phpEn(Email));
		WWW w=new WWW("https://game-server.example/bb/login.php", form);
        // Suspends until the request completes; the success or error branch runs on a later frame.
        yield return w;
        if (!string.IsNullOrEmpty(w.error))
        {
            print("err:"+w.error);
            RS="err:"+w.error;
            ERRORWWW="ERROR";
        }else{
            ERRORWWW=string.Empty;
            RS=w.text.TrimStart();
			 // The first four characters are a status. For example, "OKAY5~name~..." gives RS1
			 // "OKAY" and RS "5~name~...". A reply with a different prefix keeps that prefix in
			 // RS1, and a reply under four characters gives RS1 "-1". A network error leaves RS1
			 // unchanged.
			 if(RS.Length>=4){
				string cx=RS.Substring(0,4);
               	if(cx=="OKAY"){
		            print("OK PASSED");
					RS=RS.Substring(4,RS.Length-4);
				}
           		RS1=cx;
			}else{
			 RS1="-1";
			}
            if(RS1=="OKAY")
                print("OK PASSED");
            else
                print("Invalid user!"+RS1+".");
        }
    	loginblb=false;
	}
//------------------
	private bool blb_run22x=false;
	/// <summary>
	/// Set when WWWPic finishes; together with RS1 "OKAY" it lets OnGUI start NextAction.
	/// </summary>
	private bool blb_run22Y=false;
	/// <summary>
	/// Keeps the scene load to a single run, since OnGUI starts NextAction on every frame.
	/// </summary>
	private bool blbNextAction=false;
    void OnGUI()
    {
        GUI.skin=GUISkinWin;
        // The position is divided by ScaleRatio while the size is multiplied by it. At 1280x720
        // with ratio 2, the area starts at (170,105) and is 1200x600.
        GUILayout.BeginArea(new Rect((Screen.width-600)/2/ScaleRatio,(Screen.height-300)/2/ScaleRatio,600*ScaleRatio,300*ScaleRatio));
        GUILayout.Label("LOGIN");
        // top margin
        GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();
		GUILayout.Space(15*ScaleRatio);
		GUILayout.BeginHorizontal();
        GUILayout.Label("Email:",GUILayout.Width(70*ScaleRatio));
        // Input is trimmed every frame and capped at 50 characters; the password field is capped
        // at 20 characters and masked with 'x'.
        Email=GUILayout.TextField(Email.Trim(),50,GUILayout.Width(200*ScaleRatio),GUILayout.Height(30*ScaleRatio));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(" ",GUILayout.Width(15*ScaleRatio));
		GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Password:",GUILayout.Width(70*ScaleRatio));
	    Password=GUILayout.PasswordField(Password.Trim(),"x"[0],20,GUILayout.Width(200*ScaleRatio),GUILayout.Height(30*ScaleRatio));
		GUILayout.EndHorizontal();
        // central margin
        GUILayout.Space(30);
        //row bottom
        GUILayout.BeginHorizontal();
		// In the tournament flow the guest button is replaced by a hint, so only a registered
		// login can proceed.
		if(PlayerPrefs.GetString("NextAction")!="bbTour"){
        	if(GUILayout.Button("LOGIN (GUEST)",GUILayout.Width(120*ScaleRatio),GUILayout.Height(40*ScaleRatio))){
        		// A guest login writes local defaults under a random name from Guest1 to
        		// Guest9998, since Random.Range with int arguments excludes its maximum. It clears
        		// RS1 so no server reply is parsed afterwards.
        		if(RS1!="OKAY"){
			        ObjonlineOpen01.guiTexture.active=false;
        		    s="Guest"+UnityEngine.Random.Range(1,9999);
					PlayerPrefs.SetString("User",DeEnCryp.Md5XSum("User",s));
					PlayerPrefs.SetString("Player","Unknown");
					PlayerPrefs.SetString("Place","Unknown");
					PlayerPrefs.SetString("21",DeEnCryp.Md5XSum("21","0"));
					PlayerPrefs.SetString("Online",DeEnCryp.Md5XSum("Online","1"));
					PlayerPrefs.SetString("Guest",DeEnCryp.Md5XSum("Guest","1"));
					PlayerPrefs.SetString("101","1");
					PlayerPrefs.SetString("171",DeEnCryp.Md5XSum("171","0"));
					PlayerPrefs.SetString("172",DeEnCryp.Md5XSum("172","n/a"));
					PlayerPrefs.SetString("160",DeEnCryp.Md5XSum("160","none"));
					PlayerPrefs.SetString("30",DeEnCryp.Md5XSum("30","0"));
					PlayerPrefs.SetString("170",DeEnCryp.Md5XSum("170","0"));
					PlayerPrefs.SetString("169",DeEnCryp.Md5XSum("169","0"));
					PlayerPrefs.SetString("164",DeEnCryp.Md5XSum("164","0"));
					PlayerPrefs.SetString("162",DeEnCryp.Md5XSum("162","0"));
					PlayerPrefs.SetString("168",DeEnCryp.Md5XSum("168","0"));
					PlayerPrefs.SetString("166",DeEnCryp.Md5XSum("166","0"));
					PlayerPrefs.SetString("165",DeEnCryp.Md5XSum("165","0"));
					PlayerPrefs.SetString("173",DeEnCryp.Md5XSum("173",string.Empty));
					RSX="OKAY";RS1=string.Empty;
					}
        	}
			GUILayout.Label(string.Empty,GUILayout.Width(100*ScaleRatio));
		}else{
			GUILayout.Label("Please login with registed name to join the tournament !",GUILayout.Width(210*ScaleRatio));
		}
	        if(GUILayout.Button("LOGIN",GUILayout.Width(150*ScaleRatio),GUILayout.Height(40*ScaleRatio))){
				// Resetting blbflagOK before the request lets the new reply be parsed.
				if(RSX!="OKAY"){
					blbflagOK=false;
		            StartCoroutine(WWWLogin());
		        }
    	    }
        GUILayout.EndHorizontal();
		// The bonus hint appears only when key "346" decodes to 0 and no email has been saved.
		if(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("346")))==0 && DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Email")).Trim()==string.Empty){
	        GUILayout.BeginHorizontal();
			GUILayout.Label("(Register ''new player'', you've got a bonus +10 c.)".ToUpper(),GUILayout.Width(400*ScaleRatio));
			GUILayout.EndHorizontal();
		}
		if(loginblb){
	        GUILayout.BeginHorizontal();
			GUILayout.Label("\nCHECKING...",GUILayout.Width(80*ScaleRatio));
			GUILayout.EndHorizontal();
		}
        if(ERRORWWW=="ERROR")
		GUILayout.Label("\n.: CAN NOT LOAD OR ACCESS DATA! (NO CONNECTION?) :.",GUILayout.Width(ScaleRatio*600));
		GUILayout.BeginHorizontal();
		// This runs every frame; the guard in NextAction keeps it from reloading.
		if(RSX=="OKAY"){
			GUILayout.Label("\n.:LOGIN SUCCESSFULLY !:. ("+s+")",GUILayout.Width(400*ScaleRatio));
		    StartCoroutine(NextAction());
		}
		if((blb_run22Y) && (RS1=="OKAY")){
			GUILayout.Label("\n.:LOGIN SUCCESSFULLY !:. ("+x[1]+")",GUILayout.Width(400*ScaleRatio));
		    StartCoroutine(NextAction());
		}
		if(v8.Trim()=="1")
			GUILayout.Label("\n.:USER LOCKED BY CALRILIO !:. ("+x[1]+")",GUILayout.Width(300));
		if((blb_run22Y) && (RS1=="OKAY")) {
			if(v8.Trim()!="1")
		    	StartCoroutine(NextAction());
		}
		// The reply must hold at least 17 fields (indexes 0 to 16). Field 5 names a picture:
		// "abc_7.png" becomes "abc_7", then WallPic "7", which is stored under "101", or "1" if it
		// is not an integer.
		if(RS1=="OKAY"){
			if(blbflagOK==false){
				blbflagOK=true;
			    x=RS.Split('~');
			    string a=x[0];string b=x[1];string c=x[2];string d=x[3];string e=x[4];string f=x[5];string f1=f;
			    f1=f1.Replace(".png","");
			    string g=x[6];
			    string[] y=f1.Split('_');
			    string WallPic=string.Empty;
			    if(y.Length>1)
			    	WallPic=y[1];
			    v8=x[7];
			    string w8=x[8];
			    string wa=x[9];
			    string wb=x[10];
				string wc=x[11];
				string wd=x[12];
				string we=x[13];
				string wf=x[14];
			    string wq=x[15];
			    string ws=x[16];
			    // Clearing RS1 stops the save; the locked label stays because v8 keeps its value.
			    if(v8.Trim()=="1"){
			    	RS1=string.Empty;
			    	blbflagOK=false;
			    }else{
				    PlayerPrefs.SetString("Email",DeEnCryp.Md5XSum("Email",Email));
				    PlayerPrefs.SetString("User",DeEnCryp.Md5XSum("User",b));
				    PlayerPrefs.SetString("Player",c);
				    PlayerPrefs.SetString("15",DeEnCryp.Md5XSum("15",Password));
				    PlayerPrefs.SetString("Place",d);
					PlayerPrefs.SetString("21",DeEnCryp.Md5XSum("21",a));
					PlayerPrefs.SetString("Online",DeEnCryp.Md5XSum("Online","1"));
					PlayerPrefs.SetString("Guest",DeEnCryp.Md5XSum("Guest","0"));
					int nx; if(Int32.TryParse(WallPic.ToString(),out nx)){
					    PlayerPrefs.SetString("101",WallPic);
				    }else{
					    PlayerPrefs.SetString("101","1");
				    }
					PlayerPrefs.SetString("171",DeEnCryp.Md5XSum("171",e));
				    PlayerPrefs.SetString("172",DeEnCryp.Md5XSum("172",w8));
				    PlayerPrefs.SetString("160",DeEnCryp.Md5XSum("160",wa));
					PlayerPrefs.SetString("30",DeEnCryp.Md5XSum("30",v8));
				    PlayerPrefs.SetString("170",DeEnCryp.Md5XSum("170",wb));
				    PlayerPrefs.SetString("169",DeEnCryp.Md5XSum("169",wc));
				    PlayerPrefs.SetString("164",DeEnCryp.Md5XSum("164",wd));
				    PlayerPrefs.SetString("162",DeEnCryp.Md5XSum("162",we));
				    PlayerPrefs.SetString("168",DeEnCryp.Md5XSum("168",wf));
				    PlayerPrefs.SetString("166",DeEnCryp.Md5XSum("166",wq));
					PlayerPrefs.SetString("165",DeEnCryp.Md5XSum("165","0"));
					PlayerPrefs.SetString("173",DeEnCryp.Md5XSum("173",ws));
					// A download starts only if none is already running.
					if(!blb_run22x)
					    StartCoroutine(WWWPic());    
				}
			}		
        }else if(RS1!=string.Empty){
			GUILayout.Label("\n.: INVALID USER / WRONG PASSWORD !:.",GUILayout.Width(400*ScaleRatio));
		}
		GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }
//------------------
  	private IEnumerator WWWPic()
	{
		if(blb_run22x==false){
			print("CUI");
		    blb_run22x=true;
		    loginblb=true;
		    // The file name joins the decoded first reply field and the picture number, for
		    // example "42_7.png".
		    string v6x=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21"))
				+"_"+PlayerPrefs.GetString("101")+".png";
	        string appdataPath=Application.persistentDataPath+"/BBVS_userpic/"+v6x;
			// A cached file skips the download.
			if(System.IO.File.Exists(appdataPath)){
				print("co");
				blb_run22x=false;
		        blb_run22Y=true;
			    loginblb=false;
			    yield return null;
		    }else{
		      WWW tWWW=new WWW("http://pictures.example/bbupic/"+v6x);
              yield return tWWW;
              if (!string.IsNullOrEmpty(tWWW.error))
              	{
	              Debug.Log("WWW Error: "+tWWW.error);
	   		      blb_run22x=false;
				  blb_run22Y=true;
	              loginblb=false;
				  yield return null; 
              }
              else
              {
                // The texture is re-encoded as PNG. A saved file under 3000 bytes is deleted, so
                // the next login downloads it again.
                Texture2D WallPicCham=tWWW.texture;
				byte[] bytes=WallPicCham.EncodeToPNG();
				System.IO.File.WriteAllBytes(appdataPath,bytes);
				if(System.IO.File.Exists(appdataPath)){
					FileInfo fileInfo=new FileInfo(appdataPath);
					if(fileInfo.Length<3000){
						System.IO.File.Delete(appdataPath);
					}else{
						print("OK save "+appdataPath);
					}   
				}
	            blb_run22Y=true;
              }
		    }
		    // Both branches end here, and blb_run22Y is set even after a failed download, so login
		    // still proceeds.
		    blb_run22x=false;
		    loginblb=false;
		    blb_run22Y=true;
			yield return null; 
		}else{
			yield return null;
		}
    }
//------------------
	IEnumerator NextAction(){
		if(!blbNextAction){
			// The flag is set before waiting, so later starts from OnGUI do nothing.
			blbNextAction=true;
			string Nextaction=PlayerPrefs.GetString("NextAction",string.Empty);
        	// Keeps the success label on screen for one second before the scene changes.
        	yield return new WaitForSeconds(1);
	        // Loads the scene named in the NextAction pref, or "bbmenuMainC" when that pref is
	        // empty.
	        if(Nextaction!=string.Empty)
     	       Application.LoadLevel(Nextaction);
		    else
     	       Application.LoadLevel("bbmenuMainC");
     	}
     	yield return null;
    }
//------------------
}
