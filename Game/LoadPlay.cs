/*
 * Works as a clickable menu button: a click or single tap starts the LoadScn coroutine, which
 * flashes the button black, spawns the osound prefab, and then acts on the ScnNo code. Most codes
 * load a named scene, sometimes after writing PlayerPrefs. Start sizes the GUI skin from the
 * screen height and reads two version values, and these can block the play codes by raising
 * msgbox. A separate group of codes runs only after fCodeBVS has set CodeBVS to the matching
 * string. These codes use LevelOrg, SaveLevel and LevelSt to edit a per-opponent level and a coin
 * total, then show both on the guiProperties text.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class LoadPlay : MonoBehaviour
{
	public GameObject osound;
	/// <summary>
	/// Action code set for each button in the Inspector; LoadScn branches on it.
	/// </summary>
	public int ScnNo;
	/// <summary>
	/// Busy flag that stays set while LoadScn runs, so repeated clicks during the wait start no
	/// second action.
	/// </summary>
	bool blb;
	private GameObject prop;
	private string Opp;
	private int IntLevel;
	private int amt;
	public float fNewVersion;
	public float fOldVersion;
	public float SR = 1f;
	public GUISkin GUISkinWin;
	/// <summary>
	/// Set true when a play code is blocked by the version check; each click clears it first.
	/// </summary>
	public bool msgbox = false;
	public string CodeBVS = string.Empty;
	
	void Start () {
		// Screen.height/300 is integer division, so Round has nothing to round: 720 gives 2, 1080
		// gives 3, 1440 gives 4 (capped to 3 next), and below 300 gives 0 (raised to 1).
		SR = ((int)Mathf.Round(Screen.height/300));
		if(SR==0) SR=1; else if (SR>=4)SR=3;
		if(SR==1) GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");
		if(SR==2) GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");
		if(SR==3) GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");
		// After the skin is chosen, SR becomes the final factor: 1 stays 1, 2 becomes 1.5, and 3
		// becomes 2.1.
		if(SR==1) SR+=0; else if (SR==2) SR-=0.5f; else SR-=0.9f;
		prop = GameObject.Find("guiProperties");
		// Single.Parse throws if the decoded text is not a number, which ends Start here.
		fNewVersion = System.Single.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("61")));
		fOldVersion = System.Single.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("63")));
	}
	
	void Update(){
		// Only a single-finger touch, in its first frame and over this object's GUIText, counts as
		// a click.
		if (Input.touchCount == 1) {
			Touch t;
			t = Input.touches[0];
                if (t.phase == TouchPhase.Began && guiText.HitTest(t.position))
				OnMouseDown();
		}
	}
	
    public void OnMouseDown()
	{
		msgbox = false;
		StartCoroutine(LoadScn());
	}

	public IEnumerator LoadScn(){
		// WaitForSeconds uses scaled time, so at timeScale 3 the 0.3 s wait below lasts about 0.1
		// s of real time.
		Time.timeScale = 3;
		if(PlayerPrefs.GetString("27").Trim() == string.Empty) Application.Quit();
		Color VarColor;
		GameObject gObj = null;
		GameObject HObj = null;
		// Reentry guard: a click while an earlier run is still waiting returns at once.
		if(blb) yield break;
		blb=true;
		// The texture color is saved, shown black for the wait, then restored as click feedback.
		VarColor = guiTexture.color;
		guiTexture.color = Color.black;
		yield return new WaitForSeconds(0.3f);
		Instantiate(osound, transform.position, transform.rotation);
		guiTexture.color=VarColor;
		// Codes 3, 323 and 33 stop when the stored old version is below the new one. For example,
		// 1.0 against 1.1 raises msgbox and clears the busy flag so the button can be clicked
		// again.
		if(ScnNo==3 || ScnNo==323 || ScnNo==33)
			if (fOldVersion<fNewVersion) {
				msgbox=true;
				blb = false;
				yield break;
			}
			
		// Each code is tested with a separate if, and every value appears in only one test, so
		// only one block acts.
		if(ScnNo == 515) Application.LoadLevel("bbconfig");
		if(ScnNo == 2014) Application.LoadLevel("bbLostPass");
		if(ScnNo == 1) Application.LoadLevel("bbsite");
		// Sends BonusFanPage to the Main CameraXX object (no receiver required), then opens an
		// external page in the browser.
		if(ScnNo == 1019) {
			GameObject.Find("Main CameraXX").SendMessage("BonusFanPage",SendMessageOptions.DontRequireReceiver);
			Application.OpenURL("http://www.fanpage.example");}
		if(ScnNo == 2) Application.LoadLevel("bbmenuMainC");
		// NA and NextAction are stored before routing. A player whose Online flag does not decode
		// to 1 goes to bbLogin; the target loads directly only when key 60 also decodes to 1.
		if(ScnNo == 3) {
			PlayerPrefs.SetString("NA","FI");
			PlayerPrefs.SetString("NextAction","bbsite");
			if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Online"))!="1") Application.LoadLevel("bbLogin");
				else if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("60").ToString())=="1") Application.LoadLevel("bbsite");

		}
		if(ScnNo == 33) {
			PlayerPrefs.SetString("NA","TO");
			PlayerPrefs.SetString("NextAction","bbTour");
			// Unlike code 3, a stored guest is sent to bbLogin even when online.
			if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Online"))!="1" || DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Guest"))=="1") Application.LoadLevel("bbLogin");
				else if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("60").ToString())=="1") Application.LoadLevel("bbTour");
		}
		if(ScnNo == 1010) {
			GameObject Ob;
			Ob = GameObject.Find("MyCameraPicture");
			Ob.SendMessage("HideCamera",SendMessageOptions.DontRequireReceiver);
			// A BackAction of bbEdituser returns there; any other value goes to the main menu.
			if(PlayerPrefs.GetString("BackAction") == "bbEdituser") Application.LoadLevel("bbEdituser"); else Application.LoadLevel("bbmenuMainC");
		}
		if(ScnNo == 1020) Application.LoadLevel("bbEPic");
		if(ScnNo == 3234) {
			PlayerPrefs.SetString("NextAction","bbPUNoff");
			PlayerPrefs.SetString("NA","OF");
			if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Online"))!="1") Application.LoadLevel("bbLogin");
				else if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("60").ToString())=="1") Application.LoadLevel("bbPUNoff");
		}
		if(ScnNo == 323) {
			PlayerPrefs.SetString("NA","LU");
			PlayerPrefs.SetString("NextAction","bbsite");
			if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Online"))!="1") Application.LoadLevel("bbLogin");
				else if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("60").ToString())=="1") Application.LoadLevel("bbsite");
		}
		// In a game scene (Code_game found), the Main Camera is told to fade out, and the
		// coroutine waits 6 scaled seconds (2 real seconds at timeScale 3) before disconnecting.
		// Otherwise, Code_menu receives the disconnect.
		if(ScnNo == 4) //Multiplayer
		{
			gObj = GameObject.Find("Code_game");
			if (!gObj)
				gObj = GameObject.Find("Code_menu");
			else
			{
				HObj = null;
				HObj = GameObject.Find("Main Camera");
				if(HObj){
					HObj.SendMessage("fadeOut");
						yield return new WaitForSeconds(6);
				}
			}
			gObj.SendMessage("DisconnectFromPhotonNow");
			Application.LoadLevel("bbmenuMainC");
		}
		if(ScnNo == 44) Application.LoadLevel("bbmenuMainC"); //quit game from buttum main online
		if(ScnNo == 5) Application.LoadLevel("bbmenuMainC");
		// Leaves before the busy-flag reset, because this button is destroyed while the menu loads
		// asynchronously.
		if(ScnNo == 5999) {Application.LoadLevelAsync("bbmenuMainC");Destroy(gameObject);yield break;}
		if(ScnNo == 6) Application.LoadLevel("bbLogin");
		if(ScnNo == 7) Application.LoadLevel("bbNewuser");
		if(ScnNo == 8) Application.LoadLevel("bbfighter");
		if(ScnNo == 77) Application.LoadLevel("bbShop");
		if(ScnNo == 9) Application.Quit();
		if(ScnNo == 19) Application.LoadLevel("bbEdituser");
		if(ScnNo == 330) Application.LoadLevel("bbWinPersonal");
		// Records a return scene, but only for the main menu or the tour; code 333 reads it back.
		if(ScnNo == 332) {
			if (Application.loadedLevelName=="bbmenuMainC") PlayerPrefs.SetString("NextAction","bbmenuMainC");
			if (Application.loadedLevelName=="bbTour") PlayerPrefs.SetString("NextAction","bbTour");
			Application.LoadLevel("bbWin");
		}
		if(ScnNo == 333) {
			// NextAction is cleared in both branches. Any value other than bbmenuMainC, including
			// empty, leads to the tour.
			if (PlayerPrefs.GetString("NextAction")=="bbmenuMainC") {
				PlayerPrefs.SetString("NextAction",string.Empty);
				Application.LoadLevel("bbmenuMainC");
			}else{
				PlayerPrefs.SetString("NextAction",string.Empty);
				Application.LoadLevel("bbTour");
			}
		}
		if(ScnNo == 66) {
				PlayerPrefs.SetString("NextAction",string.Empty);
				Application.LoadLevel("bbLogin");
		}
		if(ScnNo == 101 && CodeBVS=="454758") { 
		//101 + Level in tour
			Opp = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));
			// LevelOrg returns an empty string for an unlisted opponent name, and int.Parse then
			// throws. The level has no upper cap: stored 3 becomes 4, shown as B+1.
			IntLevel = 1 + int.Parse(LevelOrg(Opp));
			SaveLevel();
			amt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString()));
			// Draws the label only when guiProperties exists. For example, level 2 with 40 coins
			// shows the opponent, (Green), and Coins (c.): 40.
			if (prop) prop.guiText.text = Opp + " (" + LevelSt(IntLevel) + ")" + "\n" + "Coins (c.): " + amt.ToString() + ".";
		}
		if(ScnNo == 102 && CodeBVS=="454758") { 
		//102 - Level in Tour
			Opp = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));
			IntLevel = int.Parse(LevelOrg(Opp));
			// The level never drops below 1; at 1 nothing is saved or redrawn.
			if (IntLevel>1){
				IntLevel-=1;
				SaveLevel();
				amt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString()));
				if (prop) prop.guiText.text = Opp + " (" + LevelSt(IntLevel) + ")" + "\n" + "Coins (c.): " + amt.ToString() + ".";
				
			}
		}
		if(ScnNo == 10200 && CodeBVS=="454758") { 
		//10200 - +5 Coin
			Opp = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));
			IntLevel = int.Parse(LevelOrg(Opp));
			amt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString()));
			amt +=5;
			// The coin total is written back under key 23 with Md5XSum, keyed by its own name as
			// SaveLevel does for levels.
			PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23",amt.ToString()));
			if (prop) prop.guiText.text = Opp + " (" + LevelSt(IntLevel) + ")" + "\n" + "Coins (c.): " + amt.ToString() + ".";
		}
		if(ScnNo == 10201 && CodeBVS=="454758") { 
		//10201 - -5 Coin
			Opp = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));
			IntLevel = int.Parse(LevelOrg(Opp));
			amt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString()));
			// Spending needs at least 5 coins: 12 becomes 7, while 4 stays 4 and the label is left
			// unchanged.
			if (amt>=5) {
				amt-=5;
				PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23",amt.ToString()));
				if (prop) prop.guiText.text = Opp + " (" + LevelSt(IntLevel) + ")" + "\n" + "Coins (c.): " + amt.ToString() + ".";
			}
		}
		if(ScnNo == 102001 && CodeBVS=="454758") { 
		//102001 - Buy one
			gObj = null;
			gObj = GameObject.Find("btn_buyone");
			// Buying is passed to btn_buyone when that object exists.
			if (gObj) gObj.SendMessage("Buyfullcustom",SendMessageOptions.DontRequireReceiver);
		}
	
		//For preface game
		if(ScnNo == 5501) { 
			// guiNext names the scene that code 75022 later continues to from the tip and credit
			// screens.
			PlayerPrefs.SetString("guiNext","bb_gui_preface");
			Application.LoadLevel("bb_gui_preface");
		}
		if(ScnNo == 5502) { 
			PlayerPrefs.SetString("guiNext","bb_gui_preface");
			Application.LoadLevel("bb_gui_tip");
		}
		if(ScnNo == 35022) { 
			PlayerPrefs.SetString("guiNext","bbPUNoff");
			Application.LoadLevel("bb_gui_tip");
		}
		if(ScnNo == 45022) { 
			PlayerPrefs.SetString("guiNext","bbPUN");
			Application.LoadLevel("bb_gui_tip");
		}
		if(ScnNo == 55022) { 
			PlayerPrefs.SetString("guiNext","bbTour");
			Application.LoadLevel("bb_gui_tip");
		}
		if(ScnNo == 65022) { 
			PlayerPrefs.SetString("guiNext","bbTourNow");
			Application.LoadLevel("bb_gui_tip");
		}
		if(ScnNo == 8502) Application.LoadLevel("bb_gui_tip");
		if(ScnNo == 75022) { //return to gui preface in preface gui
			string ttxt;
			ttxt = PlayerPrefs.GetString("guiNext");
			// A guiNext value outside these five scenes loads nothing.
			if(ttxt == "bb_gui_preface") Application.LoadLevel("bb_gui_preface");
			if(ttxt == "bbTourNow") Application.LoadLevel("bbTourNow");
			if(ttxt == "bbTour") Application.LoadLevel("bbTour");
			if(ttxt == "bbPUN") Application.LoadLevel("bbPUN");
			if(ttxt == "bbPUNoff") Application.LoadLevel("bbPUNoff");
		}
		if(ScnNo == 5503) { 
			Application.LoadLevel("bb_gui_onlinetour");
		}
		if(ScnNo == 5504) { 
			PlayerPrefs.SetString("guiNext","bb_gui_preface");
			Application.LoadLevel("bb_gui_credit");
		}
	
	
	
		// Re-enables the button for codes that stay in the current scene, such as the coin edits.
		blb=false;
	}
	
	//101 + Level in tour
	//102 - Level in Tour
	//10200 - +5 Coin
	//10201 - -5 Coin
	//102001 - Buy one
	public void fCodeBVS(string st){
		// Must run before a click for the 101 to 102001 codes to act.
		CodeBVS = st;	
	}

	/// <summary>
	/// 1 gives White, 2 Green, 3 Black, and higher values give B+ followed by s minus 3, so 6 gives
	/// B+3. Zero and negative values also take the default, so 0 gives B+-3.
	/// </summary>
	public string LevelSt(int s)
	{
		string tempLevelSt="White";
		switch (s)
		{
		case 1:
			tempLevelSt="White";
			break;
		case 2:
			tempLevelSt="Green";
			break;
		case 3:
			tempLevelSt="Black";
			break;
		case 4:
			tempLevelSt="B+1";
			break;
		default:
			tempLevelSt="B+"+(s-3).ToString();
			break;
		}	return tempLevelSt;
	}

	/// <summary>
	/// Returns the decoded level text stored under the PlayerPrefs key for a listed opponent name;
	/// any other name gives an empty string.
	/// </summary>
	public string LevelOrg(string opp)
	{
		string LF="";
		switch (opp)
		{
		case "Ms. J.":
			LF=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("29").ToString());
			break;
		case "Mr. M.":
			LF=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("28").ToString());
			break;
		case "Mr. T.":
			LF=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("26").ToString());
			break;
		case "Mr. B.":
			LF=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("14").ToString());
			break;
		case "Mr. R.":
			LF=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("75").ToString());
			break;
		case "Ms. A.":
			LF=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("12").ToString());
			break;
		case "Mr. D.":
			LF=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("76").ToString());
			break;
		case "Ms. I.":
			LF=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("97").ToString());
			break;
		default:
			break;

		}	return LF ;
		
	}

	/// <summary>
	/// Writes IntLevel under the same key that LevelOrg reads for the current Opp, so both switches
	/// must keep matching names and keys. An unlisted Opp saves nothing.
	/// </summary>
	public void SaveLevel()
	{
		switch (Opp)
		{
		case "Ms. J.":
			PlayerPrefs.SetString("29", DeEnCryp.Md5XSum("29",IntLevel.ToString()));
			break;
		case "Mr. M.":
			PlayerPrefs.SetString("28", DeEnCryp.Md5XSum("28",IntLevel.ToString()));
			break;
		case "Mr. T.":
			PlayerPrefs.SetString("26", DeEnCryp.Md5XSum("26",IntLevel.ToString()));
			break;
		case "Mr. B.":
			PlayerPrefs.SetString("14", DeEnCryp.Md5XSum("14",IntLevel.ToString()));
			break;
		case "Mr. R.":
			PlayerPrefs.SetString("75", DeEnCryp.Md5XSum("75",IntLevel.ToString()));
			break;
		case "Ms. A.":
			PlayerPrefs.SetString("12", DeEnCryp.Md5XSum("12",IntLevel.ToString()));
			break;
		case "Mr. D.":
			PlayerPrefs.SetString("76" , DeEnCryp.Md5XSum("76",IntLevel.ToString()) );
			break;
		case "Ms. I.":
			PlayerPrefs.SetString("97",DeEnCryp.Md5XSum("97",IntLevel.ToString()));
			break;
		default:
			break;
		}
	}
}
