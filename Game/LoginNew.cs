/*
 * Runs a new-player registration screen drawn with Unity's immediate-mode GUI. OnGUI redraws the
 * form on every GUI event and checks the fields when CREATE is pressed. When all checks pass, it
 * starts the WWWLogin coroutine, which posts the fields and turns the reply into RS and RS1. On
 * later passes OnGUI reads RS1, and on "OK" it writes the account values to PlayerPrefs and leaves
 * the scene. Start must run first: it picks ScaleRatio and the skin, and StartX fills the places
 * list that the place-picker window reads.
 */
using System;
using UnityEngine;
using System.Collections;

public class LoginNew : MonoBehaviour {
	private GameObject Cam;
	private online OnlineVar;
	public GUISkin GUISkinWin;
	/// <summary>
	/// True while the WWWLogin request is in flight; while it is set, the CREATE button is not
	/// drawn, so only one request runs at a time.
	/// </summary>
	private bool blbruning=false;
	private String Email=string.Empty,Password=string.Empty,RePassword=string.Empty;
	private String Nickname=string.Empty,Country=string.Empty,Fullname=string.Empty;
	/// <summary>
	/// RS holds the raw server reply. RS1 is "OK" when the reply starts with "OK", otherwise the
	/// whole reply; it is empty until a reply arrives, and OnGUI reacts to it only when it is
	/// non-empty.
	/// </summary>
	private String RS=string.Empty,RS1=string.Empty;
	private string ID=string.Empty;
	/// <summary>
	/// GuiBlb is true when the last CREATE press passed every check; sst holds the message for the
	/// first failed check.
	/// </summary>
	private bool GuiBlb=true;private String sst=string.Empty;
	String[] places;
	bool ShowWinPlace=false;
	Vector2 scrollPos=Vector2.zero;
	/// <summary>
	/// Multiplies every control width and height; Start sets it to 1, 2 or 3 from the screen
	/// height.
	/// </summary>
	public int ScaleRatio=1;
	String ERRORWWW=string.Empty;
	/// <summary>
	/// Starts far off-screen so the place window is not visible before OnGUI positions it.
	/// </summary>
	public Rect windowRect = new Rect(10,-2020,200, 50);
	/// <summary>
	/// Makes NextAction load a scene at most once, even though OnGUI can start it on many passes.
	/// </summary>
	bool blbNextAction=false;
	public bool blbTakePhoto=true;
	public string stn=string.Empty;
	private void Awake(){
	}

	/// <summary>
	/// Scrolls the place list by 2.8 times the given amount, and only while the list is open; for
	/// example, y = 10 moves it 28 units.
	/// </summary>
	void ScrollUpDown(float y) {
		if(ShowWinPlace){
			scrollPos.y+=y/1f*2.8f;
		}
	}
	
	/// <summary>
	/// Posts the form fields and waits for the reply. It sets ERRORWWW on a network error;
	/// otherwise it stores the reply in RS and its status in RS1. OnGUI picks up the result on the
	/// frames that follow.
	/// </summary>
	IEnumerator WWWLogin()
	{
		blbruning=true;
		ERRORWWW=string.Empty;
		WWWForm form = new WWWForm();
		form.AddField("username", Nickname);
		form.AddField("fullname", Fullname);
		form.AddField("email", Email);
		form.AddField("password", Password);
		form.AddField("country", Country);
		form.AddField("kt",DeEnCryp.phpEn(Email));
		
		WWW w = new WWW("https://game-server.example/bb/loginNew.php",form);
		yield return w; 
		
		// A transport error leaves RS1 unchanged, so after a fresh CREATE press only the
		// connection message is shown.
		if (!string.IsNullOrEmpty(w.error)) { 
			print("err:"+w.error);
			RS="err:"+w.error;
			ERRORWWW="ERROR";
		}else {
			ERRORWWW=string.Empty;
		
			print("w.text:"+w.text);
			RS=w.text;
			char[] MyChar=new char[0];
			// TrimStart with an empty array removes leading whitespace, so a reply such as " OK42"
			// still counts as "OK".
			RS=w.text.TrimStart(MyChar);
			// Only the first two characters decide success: "OK42" gives RS1 = "OK", while
			// "EXISTS" is kept whole for the checks in OnGUI.
			if(RS.Length>=2){
				if(RS.Substring(0,2)=="OK"){
					RS1=RS.Substring(0,2);
					print("RS1:"+RS1);
				}else{
					RS1=RS;
				}
			}else{
				RS1=RS;
			}
			if(RS1=="OK"){
				print("OK PASSED");
			}else{
				print("Invalid user! "+RS);
			}
		}
		// Cleared on both the error and the success path, which brings the CREATE button back.
		blbruning=false;
	}

	/// <summary>
	/// Draws the scrollable list of places, one button per entry. A click stores that entry as
	/// Country and closes the list. It draws nothing while the list is hidden, even though OnGUI
	/// calls it every pass.
	/// </summary>
	void DoMyWindow(int windowID) {
		if(!ShowWinPlace){
			return;
		}
		scrollPos=GUILayout.BeginScrollView(scrollPos);
		foreach(string s in places){
			GUILayout.BeginHorizontal();
			if(GUILayout.Button(s,GUILayout.Width(150*ScaleRatio),GUILayout.Height(40*ScaleRatio))){
				Country=s;
				ShowWinPlace=false;
			}
			GUILayout.EndHorizontal();
		}
		GUILayout.EndScrollView();
	}

	/// <summary>
	/// Lays out the whole form on each GUI event. Changes to field values and state take effect on
	/// the next pass.
	/// </summary>
	void OnGUI (){
		GUI.skin=GUISkinWin;
		windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Place: (to scroll->swipe up/down)");
		// While the picker is closed, the window is parked far below the screen (y = 10030) so it
		// stays out of view.
		if(!ShowWinPlace){
			windowRect.x=(Screen.width/2);
			windowRect.y=10030;
			windowRect.width=280*ScaleRatio;
			windowRect.height=(Screen.height-40);
		}
		
		GUILayout.BeginArea(new Rect(50, 50, Screen.width, Screen.height));
		GUILayout.BeginHorizontal();
		// Shows the bonus text only while the stored "346" value decodes to 0 and no email is
		// stored.
		if(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("346")))==0&&DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Email")).Trim()==string.Empty){
			GUILayout.Label("NEW PLAYER: \n(Register your player, \nyou've got a bonus +10 c.)",GUILayout.Width(170*ScaleRatio));
		}else{
			GUILayout.Label("NEW PLAYER: ",GUILayout.Width(150*ScaleRatio));
		}
		if(blbTakePhoto){
			stn=" TAKE A PHOTO*    [ON] ";
			
		}else{
			stn=" TAKE A PHOTO*    [OFF]";
		}
		if(GUILayout.Button(stn,GUILayout.Width(280*ScaleRatio),GUILayout.Height(35*ScaleRatio))){
			blbTakePhoto=!blbTakePhoto;
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUI.SetNextControlName("Email");
		GUILayout.Label("Email:",GUILayout.Width(90*ScaleRatio));
		// Each pass trims whitespace and strips "~" and "|" from the text before redrawing, so
		// those characters disappear as soon as they are typed. The field accepts at most 50
		// characters.
		Email=GUILayout.TextField(Email.Trim().Replace("~",string.Empty).Replace("|",string.Empty),50,GUILayout.Width(200*ScaleRatio),GUILayout.Height(30*ScaleRatio));
		GUILayout.Label(" (email not edit-able)",GUILayout.Width(250*ScaleRatio));
		GUILayout.EndHorizontal();			

		GUILayout.BeginHorizontal();
		GUILayout.Label("Nickname: *",GUILayout.Width(90*ScaleRatio));
		Nickname=GUILayout.TextField(Nickname.Trim().Replace("~",string.Empty).Replace("|",string.Empty),20,GUILayout.Width(200*ScaleRatio),GUILayout.Height(30*ScaleRatio));
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("Fullname:",GUILayout.Width(90*ScaleRatio));
		Fullname=GUILayout.TextField(Fullname.Trim().Replace("~",string.Empty).Replace("|",string.Empty),30,GUILayout.Width(200*ScaleRatio),GUILayout.Height(30*ScaleRatio));
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("Place: *",GUILayout.Width(90*ScaleRatio));
		if(Country==string.Empty){
			GUILayout.Label("None"+Country,GUILayout.Width(100*ScaleRatio));
		}else{
			GUILayout.Label(string.Empty+Country,GUILayout.Width(100*ScaleRatio));
		}
		if(!ShowWinPlace){
			if(GUILayout.Button("Select place",GUILayout.Width(100*ScaleRatio),GUILayout.Height(40*ScaleRatio))){
				ShowWinPlace=true;	
				// Brings the window back on screen at y = 30, centered horizontally, and nearly as
				// tall as the screen.
				windowRect.x=(Screen.width/2);
				windowRect.y=30;
				windowRect.width=280*ScaleRatio;
				windowRect.height=(Screen.height-40);
			}
		}else{
			if(GUILayout.Button("Close",GUILayout.Width(100*ScaleRatio),GUILayout.Height(40*ScaleRatio))){
				ShowWinPlace=false;	
			}
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("Password:",GUILayout.Width(90*ScaleRatio));
		Password=GUILayout.PasswordField(Password.Trim().Replace("~",string.Empty).Replace("|",string.Empty),'x',20,GUILayout.Width(200*ScaleRatio),GUILayout.Height(30*ScaleRatio));
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("Retype Password:",GUILayout.Width(90*ScaleRatio));
		RePassword=GUILayout.PasswordField(RePassword.Trim().Replace("~","").Replace("|",""),'x',20,GUILayout.Width(200*ScaleRatio),GUILayout.Height(30*ScaleRatio));
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		// Checks run in order and the first failure wins, leaving GuiBlb false and sst set. Any
		// earlier result is cleared by emptying RS1.
		if(!blbruning&&GUILayout.Button("CREATE",GUILayout.Width(100*ScaleRatio),GUILayout.Height(40*ScaleRatio)))
		{
			GuiBlb=true;
			sst=string.Empty;
			RS1=string.Empty;
			if (Email == string.Empty) {
				sst="\n.:Please input email !:.";
				GuiBlb=false;
			} else if (Email.IndexOf ("@") <= 0 || Email.IndexOf (".") <= 0) {
				sst="\n.:Please correct Email !:.";
				GuiBlb=false;
			}else if(Nickname == string.Empty || Nickname.Length < 3){
				sst="\n.:Please input Nickname, 3 characters at least!:.";
				GuiBlb=false;
			} else if (Fullname == string.Empty) {
				sst="\n.:Please input Fullname !:.";
				GuiBlb=false;
			} else if (Country == string.Empty) {
				sst="\n.:Please input Place !:.";
				GuiBlb=false;
			}else if (Password == string.Empty) {
				sst="\n.:Please input Password !:.";
				GuiBlb=false;
			}else if (Password.Length < 5) {
				sst="\n.:Password must have at least 5 characters !:.";
				GuiBlb=false;
			} else if (Password != RePassword) {
				sst="\n.:Password not matched !:.";
				GuiBlb=false;
			}
			// The request starts only when no check failed.
			if(GuiBlb){
			StartCoroutine (WWWLogin());
			}
		}

		if(ERRORWWW=="ERROR"){
			GUILayout.Label(("\n.: CAN NOT LOAD OR ACCESS DATA! (NO CONNECTION?) :."),GUILayout.Width(ScaleRatio*600));
		}

		// The account is confirmed by the reply, not by the button; this block runs on every GUI
		// pass once RS1 holds a reply.
		if(RS1!=string.Empty)
		{
			if (RS1 == "OK") {
				// Both keys tested here are rewritten further down in this block, so later passes
				// are meant to take the else branch.
				if(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("346")))==0&&DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Email")).Trim()==string.Empty){
					// Increments the "346" value and adds 10 to the "16" value. Each is decoded,
					// changed as an int, and encoded again under its own key.
					PlayerPrefs.SetString("346",DeEnCryp.Md5XSum("346",(int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("346")))+1).ToString()));
					PlayerPrefs.SetString("16",DeEnCryp.Md5XSum("16", (10+int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString()))).ToString()));
					GUILayout.Label(("\n.:YOUR ACCOUNT CREATED SUCCESSFULLY !:.(You have got a bonus +10 c.)"),GUILayout.Width(400*ScaleRatio));
				}else{
					GUILayout.Label(("\n.:YOUR ACCOUNT CREATED SUCCESSFULLY !:."),GUILayout.Width(400*ScaleRatio));
				}
				// ID is whatever follows "OK" in the reply: "OK42" gives "42", and a bare "OK"
				// gives an empty ID.
				ID=RS.Substring(2,RS.Length-2);
				PlayerPrefs.SetString("Email",DeEnCryp.Md5XSum("Email",Email));
				PlayerPrefs.SetString("User",DeEnCryp.Md5XSum("User",Nickname));
				PlayerPrefs.SetString("Player",Fullname);
				PlayerPrefs.SetString("Place",Country);
				PlayerPrefs.SetString("Guest",DeEnCryp.Md5XSum("Guest","0"));
				
				PlayerPrefs.SetString("21",DeEnCryp.Md5XSum("21",ID));
				PlayerPrefs.SetString("15",DeEnCryp.Md5XSum("15",Password));
				
				PlayerPrefs.SetString("Online",DeEnCryp.Md5XSum("Online","1"));
				
				PlayerPrefs.SetString("101","1");
				PlayerPrefs.SetString("171",DeEnCryp.Md5XSum("171","0"));
				PlayerPrefs.SetString("172",DeEnCryp.Md5XSum("172","n/a"));
				
				PlayerPrefs.SetString("30",DeEnCryp.Md5XSum("30","0"));
				
				PlayerPrefs.SetString("160",DeEnCryp.Md5XSum("160","none"));
				PlayerPrefs.SetString("170",DeEnCryp.Md5XSum("170","0"));
				PlayerPrefs.SetString("169",DeEnCryp.Md5XSum("169","0"));
				PlayerPrefs.SetString("164",DeEnCryp.Md5XSum("164","0"));
				
				PlayerPrefs.SetString("162",DeEnCryp.Md5XSum("162","0"));
				PlayerPrefs.SetString("168",DeEnCryp.Md5XSum("168","0"));
				
				PlayerPrefs.SetString("166",DeEnCryp.Md5XSum("166","0"));
				PlayerPrefs.SetString("165",DeEnCryp.Md5XSum("165","0"));
				
				PlayerPrefs.SetString("173",DeEnCryp.Md5XSum("173",string.Empty));
				
				// Chooses how to leave the screen: the camera scene, with "bbmenuMainC" stored as
				// BackAction, or the NextAction coroutine.
				if(blbTakePhoto){
					PlayerPrefs.SetString("BackAction","bbmenuMainC");
					Application.LoadLevel ("bbECam");
					// Returning stops the rest of this pass once the scene load has been
					// requested.
					return;
				}else{
					// This can be reached on several passes before the scene changes; the flag in
					// NextAction keeps the load to a single call.
					StartCoroutine (NextAction());	
				}
			}else if(RS1=="EXISTS"){
				GUILayout.Label("\n.: YOUR EMAIL ALREADY REGISTED, PLEASE CHECK !:.",GUILayout.Width(600*ScaleRatio));
			}else if(RS1=="EXISTS0"){
				GUILayout.Label("\n.: YOUR NICKNAME ALREADY REGISTED, PLEASE CHECK !:.",GUILayout.Width(600*ScaleRatio));
			}else{
				GUILayout.Label(("\n.: FAILED TO CREATE NEW ACCOUNT!:."),GUILayout.Width(500*ScaleRatio));
			}
		}
		// The check message appears only after a failed CREATE press that set a non-empty sst.
		if(!GuiBlb)
		{
			if(sst.Length>0){
				GUILayout.Label (sst+"",GUILayout.Width(600*ScaleRatio));
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(" (* Info. shown to all players)",GUILayout.Width(500*ScaleRatio));
		GUILayout.EndHorizontal();

		GUILayout.EndArea ();
		
	}
	/// <summary>
	/// Waits 1.5 seconds and then loads the scene named in the "NextAction" pref, or "bbmenuMainC"
	/// if that pref is empty.
	/// </summary>
	IEnumerator NextAction(){

		if(!blbNextAction){
			blbNextAction=true;
			// The target is read before the wait, so a change to the pref during the delay is not
			// seen.
			string Nextaction=PlayerPrefs.GetString("NextAction",string.Empty);
			yield return new WaitForSeconds(1.5f);
			if(Nextaction!=string.Empty){
				Application.LoadLevel (Nextaction);
			}else{
				Application.LoadLevel ("bbmenuMainC");
			}
		}
		yield return null;
	}
	private void Start(){
		// Screen.height / 300 is integer division, so the result is already whole: 720 gives 2,
		// 250 gives 0, and 1440 gives 4.
		ScaleRatio=Mathf.RoundToInt(Screen.height/300);

		// Clamps the ratio to 1..3: 0 becomes 1 and 4 or more becomes 3, so exactly one of the
		// skin loads below runs.
		if(ScaleRatio==0){
			ScaleRatio=1;
		}else if(ScaleRatio>=4){
			ScaleRatio=3;
		}

		if(ScaleRatio==1){
			GUISkinWin=(GUISkin)Resources.Load("GUISkinWin",typeof(GUISkin));
		}
		if(ScaleRatio==2){
			GUISkinWin=(GUISkin)Resources.Load("GUISkinWin2",typeof(GUISkin));
		}
		if(ScaleRatio==3){
			GUISkinWin=(GUISkin)Resources.Load("GUISkinWin3",typeof(GUISkin));
		}
		
		// Finds the camera object by name and takes its online component.
		Cam=GameObject.Find("Main CameraXX");
		OnlineVar=Cam.GetComponent<online>();
		// Fills places here; DoMyWindow iterates over it, so it must not be null when the picker
		// opens.
		StartX();		
	}

	void  StartX ()
	{
		// Holds 258 entries, indices 0 to 257; a new entry needs a larger size as well as a new
		// index. An entry's exact text, including any trailing space, becomes Country and is sent
		// as is.
		places=new string[258];

		places[0]="Afghanistan";
		places[1]="Akrotiri";
		places[2]="Albania";
		places[3]="Algeria";
		places[4]="American Samoa";
		places[5]="Andorra";
		places[6]="Angola";
		places[7]="Anguilla";
		places[8]="Antarctica";
		places[9]="Antigua and Barbuda";
		places[10]="Argentina";
		places[11]="Armenia";
		places[12]="Aruba";
		places[13]="Ashmore &Cartier Is.";
		places[14]="Australia";
		places[15]="Austria";
		places[16]="Azerbaijan";	
		places[17]="Bahamas";	
		places[18]="Bahrain";
		places[19]="Bangladesh";
		places[20]="Barbados";
		places[21]="Bassas da India";
		places[22]="Belarus";
		places[23]="Belgium";
		places[24]="Belize";
		places[25]="Benin";	
		places[26]="Bermuda";	
		places[27]="Bhutan";
		places[28]="Bolivia";
		places[29]="Bosnia & Herzegovina";
		places[30]="Botswana";	
		places[31]="Bouvet Island";	
		places[32]="Brazil";	
		places[33]="British Indian Ocean";
		places[34]="British Virgin Is.";
		places[35]="Brunei";
		places[36]="Bulgaria";	
		places[37]="Burkina Faso";	
		places[38]="Burma";
		places[39]="Burundi";	
		places[40]="Cambodia";	
		places[41]="Cameroon";
		places[42]="Canada";
		places[43]="Cape Verde";	
		places[44]="Cayman Islands";
		places[45]="Central African Rep.";	
		places[46]="Chad";	
		places[47]="Chile";	
		places[48]="China";
		places[49]="Christmas Island";
		places[50]="Clipperton Island";
		places[51]="Cocos (Keeling) Is.";
		places[52]="Colombia";
		places[53]="Comoros";
		places[54]="Congo, Democ. Rep.";	
		places[55]="Congo, Republic ";	
		places[56]="Cook Islands";	
		places[57]="Coral Sea Islands";	
		places[58]="Costa Rica";
		places[59]="Cote d'Ivoire";
		places[60]="Croatia";
		places[61]="Cuba";	
		places[62]="Cyprus";	
		places[63]="Czech Republic";	
		places[64]="Denmark";	
		places[65]="Dhekelia";
		places[66]="Djibouti";
		places[67]="Dominica";
		places[68]="Dominican Republic";
		places[69]="Ecuador";	
		places[70]="Egypt";	
		places[71]="El Salvador";
		places[72]="Equatorial Guinea";
		places[73]="Eritrea";
		places[74]="Estonia";
		places[75]="Ethiopia";
		places[76]="Europa Island";
		places[77]="Falkland (Malvinas)";
		places[78]="Faroe Islands";
		places[79]="Fiji";
		places[80]="Finland";
		places[81]="France";	
		places[82]="French Guiana";	
		places[83]="French Polynesia";
		places[84]="French S. & Antarct.";	
		places[85]="Gabon";	
		places[86]="Gambia";	
		places[87]="Gaza Strip";	
		places[88]="Georgia";	
		places[89]="Germany";
		places[90]="Ghana";
		places[91]="Gibraltar";
		places[92]="Glorioso Islands";
		places[93]="Greece";
		places[94]="Greenland";	
		places[95]="Grenada";
		places[96]="Guadeloupe";
		places[97]="Guam";
		places[98]="Guatemala";	
		places[99]="Guernsey";	
		places[100]="Guinea";
		places[101]="Guinea-Bissau";
		places[102]="Guyana";
		places[103]="Haiti";	
		places[104]="Heard & McDonald Is.";	
		places[105]="Honduras";	
		places[106]="Hong Kong";	
		places[107]="Hungary";	
		places[108]="Iceland";	
		places[109]="India";
		places[110]="Indonesia";
		places[111]="Iran";
		places[112]="Iraq";
		places[113]="Ireland";
		places[114]="Isle of Man";	
		places[115]="Israel";	
		places[116]="Italy";	
		places[117]="Jamaica";	
		places[118]="Jan Mayen";	
		places[119]="Japan";
		places[120]="Jersey";	
		places[121]="Jordan";	
		places[122]="Juan de Nova Island";
		places[123]="Kazakhstan";
		places[124]="Kenya";
		places[125]="Kiribati";
		places[126]="Korea, North";	
		places[127]="Korea, South";	
		places[128]="Kuwait";	
		places[129]="Kyrgyzstan";	
		places[130]="Laos";	
		places[131]="Latvia";	
		places[132]="Lebanon";
		places[133]="Lesotho";
		places[134]="Liberia";
		places[135]="Libya";
		places[136]="Liechtenstein";
		places[137]="Lithuania";
		places[138]="Luxembourg";	
		places[139]="Macau";	
		places[140]="Macedonia";	
		places[141]="Madagascar";	
		places[142]="Malawi";	
		places[143]="Malaysia";	
		places[144]="Maldives";
		places[145]="Mali";
		places[146]="Malta";
		places[147]="Marshall Islands";
		places[148]="Martinique";
		places[149]="Mauritania";
		places[150]="Mauritius";
		places[151]="Mayotte";	
		places[152]="Mexico";	
		places[153]="Micronesia";	
		places[154]="Moldova";	
		places[155]="Monaco";	
		places[156]="Mongolia";
		places[157]="Montserrat";
		places[158]="Morocco";
		places[159]="Mozambique";
		places[160]="Namibia";
		places[161]="Nauru";
		places[162]="Navassa Island";
		places[163]="Nepal";
		places[164]="Netherlands";	
		places[165]="Netherlands Antilles";	
		places[166]="New Caledonia";	
		places[167]="New Zealand";	
		places[168]="Nicaragua";	
		places[169]="Niger";	
		places[170]="Nigeria";
		places[171]="Niue";
		places[172]="Norfolk Island";
		places[173]="Northern Mariana Is.";
		places[174]="Norway";
		places[175]="Oman";
		places[176]="Pakistan";
		places[177]="Palau";
		places[178]="Palestine ";
		places[179]="Panama";	
		places[180]="Papua New Guinea";	
		places[181]="Paracel Islands";	
		places[182]="Paraguay";	
		places[183]="Peru";	
		places[184]="Philippines";	
		places[185]="Pitcairn Islands";
		places[186]="Poland";
		places[187]="Portugal";
		places[188]="Puerto Rico";
		places[189]="Qatar";
		places[190]="Reunion";
		places[191]="Romania";	
		places[192]="Russia";	
		places[193]="Rwanda";
		places[194]="S.Georgia &Sandw.Is.";
		places[195]="Saint Helena";
		places[196]="Saint Kitts & Nevis";				
		places[197]="Saint Lucia";	
		places[198]="Saint Pierre&Miquel.";	
		places[199]="Samoa";
		places[200]="San Marino";
		places[201]="Sao Tome & Principe";
		places[202]="Saudi Arabia";	
		places[203]="Senegal";	
		places[204]="Serbia & Montenegro";	
		places[205]="Seychelles";	
		places[206]="Sierra Leone";
		places[207]="Singapore";
		places[208]="Slovakia";
		places[209]="Slovenia";
		places[210]="Solomon Islands";
		places[211]="Somalia";
		places[212]="South Africa";
		places[213]="Spain";	
		places[214]="Spratly Islands";	
		places[215]="Sri Lanka";
		places[216]="St. Vincent &Grenad.";
		places[217]="Sudan";	
		places[218]="Suriname";	
		places[219]="Svalbard";	
		places[220]="Swaziland";
		places[221]="Sweden";	
		places[222]="Switzerland";
		places[223]="Syria";	
		places[224]="Taiwan";
		places[225]="Tajikistan";
		places[226]="Tanzania";
		places[227]="Thailand";
		places[228]="Timor-Leste";	
		places[229]="Togo";	
		places[230]="Tokelau";
		places[231]="Tonga";
		places[232]="Trinidad and Tobago";
		places[233]="Tromelin Island";
		places[234]="Tunisia";
		places[235]="Turkey";	
		places[236]="Turkmenistan";
		places[237]="Turks & Caicos Is.";
		places[238]="Tuvalu";
		places[239]="Uganda";
		places[240]="Ukraine";
		places[241]="United Arab Emirates";
		places[242]="United Kingdom";
		places[243]="United States";
		places[244]="Uruguay";	
		places[245]="Uzbekistan";
		places[246]="Vanuatu";
		places[247]="Vatican (Holy See)";
		places[248]="Venezuela";
		places[249]="Vietnam";	
		places[250]="Virgin Islands";
		places[251]="Wake Island";
		places[252]="Wallis and Futuna";
		places[253]="West Bank";
		places[254]="Western Sahara";
		places[255]="Yemen";
		places[256]="Zambia";
		places[257]="Zimbabwe";
	}
}
