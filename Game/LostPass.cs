/*
 * Lets a player ask the server to send a forgotten password to their email. Start sets a scale
 * ratio and matching skin and prefills the email from saved preferences. OnGUI draws the email
 * field and a request button; a click that passes validation starts the WWWLogin coroutine. That
 * coroutine posts the email and sets RS1 and ERRORWWW, which OnGUI reads on later frames to pick a
 * result message. While a request is pending, blbruning replaces the button with "Sending...", so
 * only one request runs at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LostPass : MonoBehaviour {

private GameObject Cam;
private online OnlineVar;

public GUISkin GUISkinWin;

private string Email=string.Empty;
private string Password=string.Empty;
private string RePassword=string.Empty;
private string Nickname=string.Empty;
private string Country=string.Empty;
private string Fullname=string.Empty;
private string RS=string.Empty;
public string RS1=string.Empty;
private string ID=string.Empty;
private bool blbruning=false;
private bool blbNextAction=false;
private bool GuiBlb=true;
private string sst=string.Empty;
private string[] places;


private bool ShowWinPlace=false;
private Vector2 scrollPos = Vector2.zero;

public Rect windowRect = new Rect(10,-2020,200,50);

public int ScaleRatio=1;

private string ERRORWWW=string.Empty;

	void Awake () {
		
	}
							
	/// <summary>
	/// Only moves the list while the place picker is shown; the offset is y times 2.8, so y=10
	/// scrolls by 28.
	/// </summary>
	void ScrollUpDown(float y){
		
		if (ShowWinPlace){
		scrollPos.y+=y/1f*2.8f;
		}
	}

	IEnumerator WWWLogin () {
		blbruning=true;
		ERRORWWW=string.Empty;

	WWWForm form = new WWWForm();
	form.AddField("email", Email);
	form.AddField("kt", DeEnCryp.phpEn(Email));
	
	WWW w = new WWW("http://game-server.example/api/lostp.php",form);
	yield return w;
	// On a network error, ERRORWWW makes OnGUI show the connection message, and RS1 keeps the
	// empty value set by the button click.
	if (!string.IsNullOrEmpty(w.error)) {print("err:"+w.error);RS="err:"+w.error;ERRORWWW="ERROR";}
	else {
	ERRORWWW=string.Empty;
	print("w.text:" +w.text);RS=w.text; 
	// Leading whitespace is removed so that a reply such as " OK" still counts as starting with
	// OK.
	RS=w.text.TrimStart(); 
	// A reply of two or more characters that starts with "OK" becomes exactly "OK" (so "OK sent"
	// gives "OK"). Any other reply, including a shorter one, is stored whole, so "NO" produces the
	// not-registered message.
	if (RS.Length>=2){
	if (RS.Substring(0,2) == "OK") {
	RS1=RS.Substring(0,2);
	print("RS1:" +RS1);
	}
	else{
	RS1=RS;
	}
	}
	else{
		RS1=RS;
	}
	
	
	if (RS1=="OK")
	{
	print("OK PASSED");
	}
	else {
	print("Invalid user! " + RS1);
	}
	}
	blbruning=false;
	}

  /// <summary>
  /// Does nothing while the picker is hidden; otherwise it draws one button per entry in places,
  /// and a click stores it in Country and closes the picker.
  /// </summary>
  void DoMyWindow(int windowID) {
        if (!ShowWinPlace){return;}
        scrollPos = GUILayout.BeginScrollView (scrollPos);
        foreach (string woo in places)
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button( woo,  GUILayout.Width(150*ScaleRatio), GUILayout.Height(40*ScaleRatio)))
            { 
            Country=woo;
            ShowWinPlace=false;
            }
            GUILayout.EndHorizontal();
        }
        GUILayout.EndScrollView ();
    }

	void OnGUI() {
		GUI.skin=GUISkinWin;

   windowRect = GUILayout.Window (0,windowRect, DoMyWindow,"Place: (to scroll->swipe up/down)");
   
   // While hidden, the window is moved far below the screen (y=10030) and resized for its next
   // showing.
   if (!ShowWinPlace){
    windowRect.x=Screen.width/2;
    windowRect.y=10030;
    windowRect.width=280*ScaleRatio;
    windowRect.height=Screen.height-40;
    }

	GUILayout.BeginArea(new Rect(50,50, Screen.width, Screen.height));

	GUILayout.Label("PLEASE ENTER YOUR REGISTERED EMAIL TO RETRIEVE PASSWORD:");
	GUILayout.BeginHorizontal();
	
	GUILayout.EndHorizontal();
	
	GUILayout.Space(15*ScaleRatio);

	GUILayout.BeginHorizontal();
	// Whitespace, "~" and "|" are stripped from Email every frame before it is drawn, so they
	// never remain in it; input is capped at 50 characters.
	Email=GUILayout.TextField(Email.Trim().Replace("~",string.Empty).Replace("|",string.Empty), 50 , GUILayout.Width(200*ScaleRatio), GUILayout.Height(30*ScaleRatio));
	GUILayout.EndHorizontal();
	

	
	GUILayout.BeginHorizontal();
	GUILayout.Label(string.Empty, GUILayout.Width(396));
	GUILayout.EndHorizontal();
	
	GUILayout.BeginHorizontal();
	if (blbruning) {GUILayout.Label("Sending...", GUILayout.Width(100*ScaleRatio));}
	if (!blbruning && (GUILayout.Button(string.Empty+"REQUEST TO SEND PASSWORD TO ABOVE-EMAIL", GUILayout.Width(400*ScaleRatio), GUILayout.Height(40*ScaleRatio))))
	{
	
	
    GuiBlb=true;
	sst=string.Empty;
	RS1=string.Empty;
	if (Email==string.Empty) {sst="\n.:Please input email !:.";GuiBlb=false;}
	else
	if (Email.IndexOf("@") <= 0
                   || Email.IndexOf(".") <= 0) {sst="\n.:Please correct Email !:.";GuiBlb=false;}
	
	if (GuiBlb){

	StartCoroutine(WWWLogin());
	}
	
	
	}
GUILayout.EndHorizontal();
	
GUILayout.BeginHorizontal();	
if (ERRORWWW=="ERROR") {GUILayout.Label("\n.: CAN NOT LOAD OR ACCESS DATA! (NO CONNECTION?) :.", GUILayout.Width(ScaleRatio*600));}
if (RS1.Trim()=="OK") {GUILayout.Label("\n.:YOUR REQUEST SENT SUCCESSFULLY, PLEASE CHECK EMAIL !:.", GUILayout.Width(600*ScaleRatio));}
else
if (RS1.Trim()=="NO") {GUILayout.Label("\n.: THIS EMAIL NOT REGISTED YET, PLEASE CHECK !:.", GUILayout.Width(600*ScaleRatio));}
GUILayout.EndHorizontal();
	
	

GUILayout.BeginHorizontal();	
// The validation message shows only when the last click failed validation.
if (!GuiBlb && sst.Length>0) {GUILayout.Label(string.Empty + sst, GUILayout.Width(600*ScaleRatio));}
		


GUILayout.EndHorizontal();
	
GUILayout.BeginHorizontal();	
GUILayout.EndHorizontal();


	GUILayout.EndArea();
	
	
	}
  IEnumerator NextAction () {
  		// blbNextAction makes the scene change run once; it waits 1.5 seconds, then loads the
  		// saved NextAction scene, or bbmenuMainC if none is saved.
  		if (!blbNextAction) {
  			blbNextAction=true;
  		string Nextaction=PlayerPrefs.GetString("NextAction",string.Empty);
 		yield return new WaitForSeconds(1.5f);

  		if (Nextaction!=string.Empty) {Application.LoadLevel(Nextaction);}
  		else {Application.LoadLevel("bbmenuMainC");}
  		}  		
  yield return null;
  }

	
	void Start () {
	
	
	// Integer division happens before rounding: 720 gives 2, 1080 gives 3, 250 gives 0, which
	// becomes 1, and 1200 or more is capped at 3.
	ScaleRatio = Mathf.RoundToInt(Screen.height/300);
	if (ScaleRatio==0) {ScaleRatio=1;}
	else if (ScaleRatio>=4) {ScaleRatio=3;}
	
	if (ScaleRatio==1) {GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");}
	if (ScaleRatio==2) {GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");}
	if (ScaleRatio==3) {GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");}
	
	Email=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Email"));	
	
	  		// Requires a GameObject named "Main CameraXX" that has an online component.
	  		Cam=GameObject.Find("Main CameraXX");
 		OnlineVar=Cam.GetComponent < online >();  
	}	
	


}
