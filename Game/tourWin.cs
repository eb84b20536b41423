/*
 * Shows an online leaderboard screen with immediate-mode GUI. Start scales the layout to the
 * screen height, loads a matching skin, and reads the player's stored values into a status label.
 * OnGUI draws the category and size buttons; each button sets _kind or _cnt and starts the
 * WWWLogin coroutine. WWWLogin posts those values and leaves its result in RS and RS1. blb_run is
 * raised before the request and cleared by the coroutine, and OnGUI draws the table only while it
 * is false. The coroutine also resets UserInList and ListSt so the next table draw recomputes the
 * player's position message.
 */
using UnityEngine;
using System.Collections;

public class tourWin : MonoBehaviour {
    public GUISkin GUISkinWin;
    private int Fee;
    private GameObject Cam;
    private online OnlineVar;
    private int IntLevel;
    private string y;
    private bool blbshowjoin;
    private int CoinB;
    private bool UserInList;
    private GameObject prop;
    private string[] x;

    private bool blbfirst;
    public float SR=1f;
    private bool blb_run;
    private string userid=string.Empty;
    private string tourid=string.Empty;
    private string RoundJoin="0";
    private string RS = string.Empty;
    private string RS1 = string.Empty;
    private string RS1A = string.Empty;
    private string RSA = string.Empty;
    private string RS1AA = string.Empty;
    private string RS1AAA = string.Empty;
    private string RSAA = string.Empty;
    private string User = string.Empty;
    private string Opp=string.Empty;
    private bool blb_run1;
    private bool blb_run2;
    private bool blb_run3;
    private bool blb_run4;
    private bool ShowWinPlaceX;
    private bool blbOK;
    private bool blbOK1;
    private Vector2 scrollPos=Vector2.zero;
    private Vector2 scrollPosE=Vector2.zero;
    private string Stlevel=string.Empty;
    private int IntLevelO=1;
    private int IntLevelDelta=1;
    private int IntLevelJoinedMin=1;
    private int IntLevelStart=1;
    private string TourUpdate = "1";
    private string TourIn = "1";
    private string ListSt=string.Empty;
    private string ERRORWWW=string.Empty;

    public int _kind=1;
    public int _cnt=20;

    private string btnSt;
    private string KindSt;
    private string CntSt;
    private string s=string.Empty;
    private string RSX=string.Empty;

    /// <summary>
    /// Starts 5000 pixels below the screen so the window stays out of view until OnGUI positions
    /// it.
    /// </summary>
    private Rect windowRect = new Rect(10, -5000, 200, 50);
    private string MsgSt=string.Empty;
    private bool ShowWinPlace;
    private bool ShowWinPlaceCancel;
    private bool ShowWinPlaceOK;
    private bool ShowWinPlaceConfirm;

    void Awake()
    {
    }

    /// <summary>
    /// Adds one and a half times the given delta to the vertical position of the inner result list;
    /// for example, 10 moves it by 15.
    /// </summary>
    void ScrollUpDown(float y)
    {
        scrollPos.y += y / 1.0f *1.5f;
    }

    /// <summary>
    /// Picks a stored preference key by the opponent label and returns its decoded string. A label
    /// matching none of the eight cases returns an empty string.
    /// </summary>
    private string LevelOrg(string opp)
    {
        string w=string.Empty;
        switch(opp)
        {
            case "Ms. J.":
                w=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("29").ToString());
                break;
            case "Mr. M.":
                w=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("28").ToString());
                break;
            case "Mr. T.":
                w=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("26").ToString());
                break;
            case "Mr. B.":
                w=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("14").ToString());
                break;
            case "Mr. R.":
                w=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("75").ToString());
                break;
            case "Ms. A.":
                w=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("12").ToString());
                break;
            case "Mr. D.":
                w=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("76").ToString());
                break;
            case "Ms. I.":
                w=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("97").ToString());
                break;
        }
        return w;
    }

    /// <summary>
    /// Maps the first four names to 1 to 4. Any other string is parsed from its third character
    /// onward, so "B+7" gives 7.
    /// </summary>
    private int LevelInt(string ss)
    {
        int lev=1;
        string x=ss;
        switch(x)
        {
            case "White":
                    lev=1;
                break;
            case "Green":
                    lev=2;
                break;
            case "Black":
                    lev=3;
                break;
            case "B+1":
                    lev=4;
                break;
            default:
                lev=int.Parse(x.Substring(2,x.Length-2));
                break;
        }
        return lev;
    }

    /// <summary>
    /// Gives names for 1 to 4; larger values become "B+" followed by the value minus 3, so 6 gives
    /// "B+3".
    /// </summary>
    private string LevelSt(int s)
    {
        string lev="White";
        switch(s)
        {
            case 1:
                lev="White";
                break;
            case 2:
                lev="Green";
                break;
            case 3:
                lev="Black";
                break;
            case 4:
                lev="B+1";
                break;
            default:
                lev="B+"+(s-3).ToString();
                break;
        }
        return lev;
    }

    void Start () {
        KindSt="TOP OF HIGHSCORE & RANKING";
        CntSt="Top 20";

        // Integer division picks a scale step from the screen height: 720 gives 2, and anything
        // under 300 gives 0, which becomes 1. A step of 4 or more is clamped to 3.
        SR=Mathf.RoundToInt(Screen.height/300); if(SR==0) { SR=1.0f; } else if(SR>=4) { SR=3.0f; }
        // Only steps 1 to 3 load a skin, which is why SR is clamped to that range first.
        if(SR==1) { GUISkinWin = Resources.Load("GUISkinWin") as GUISkin; }
        if(SR==2) { GUISkinWin = Resources.Load("GUISkinWin2") as GUISkin; }
        if(SR==3) { GUISkinWin = Resources.Load("GUISkinWin3") as GUISkin; }
        // After the skin is chosen, SR becomes the size factor: step 2 becomes 1.5 and step 3
        // becomes 1.9.
        if(SR==1) { SR=SR; } else if(SR==2) { SR-=0.5f; } else { SR-=1.1f;}

        // prop must be found here because the status text below is written into its guiText.
        prop =GameObject.Find("guiProperties");


        CoinB=int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23")));
        User=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"));
        Opp=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));
        userid=DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21"));

        // Start parses the decoded string for the stored opponent label as the level number.
        y=LevelOrg(Opp);
        IntLevel = int.Parse(y);
        IntLevelO=IntLevel;
        prop.guiText.text=Opp+" "+User+" ("+LevelSt(IntLevelO)+")\nCoins (c.): "+CoinB.ToString()+string.Empty;

        Stlevel=LevelSt(IntLevel);
        // OnlineVar is read later by NextAction, so this lookup must succeed before that coroutine
        // runs.
        this.Cam=GameObject.Find("Main CameraXX");
        OnlineVar = this.Cam.GetComponent<online>();
        TourUpdate = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("39").ToString());
        TourIn = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("87").ToString());
    }

    IEnumerator WWWLogin()
    {
        ERRORWWW=string.Empty;
        WWWForm form = new WWWForm();
        form.AddField( "kind", _kind);
        form.AddField( "cnt", _cnt);
        form.AddField("kt",DeEnCryp.phpEn(_kind.ToString()));

        // The request is sent with the current _kind and _cnt, so the buttons must set those
        // values before starting this coroutine.
        WWW w=new WWW("http://scores.example/api/top.php",form);

        yield return w;
        // On a transport error, RS1 becomes "-1" and ERRORWWW is set, so OnGUI shows the
        // connection message.
        if (!string.IsNullOrEmpty(w.error)) {
            print("err:"+w.error);
            RS = "err:"+w.error;
            RS1="-1";
            ERRORWWW="ERROR";
        }
        else {
            ERRORWWW=string.Empty;
            // Show Result
            print ("w.text:"+w.text);
            // Newlines and leading whitespace are removed before the prefix check, so a reply
            // beginning with blank lines still matches.
            RS = w.text.Replace("\n",string.Empty);
            RS = RS.TrimStart();
            print ("RSo"+RS);
            // Replies shorter than four characters set RS1 to "-1" while keeping RS. For example,
            // a bare "NO" leaves RS as "NO", and OnGUI then shows the no-data message.
            if(RS.Length>=4)
            {
                string xd=RS.Substring(0,4);
                if(xd=="OKAY")
                {
                    print ("OK PASSED");
                    // This strips the four-character prefix and one trailing character; for
                    // example, "OKAYa~b|" becomes "a~b".
                    RS=RS.Substring(4,RS.Length-5);
                    print ("data: "+RS);
                }
                // RS1 keeps whatever four characters began the reply, and only "OKAY" lets OnGUI
                // draw the table.
                RS1=xd;
            }
            else
            {
                RS1="-1";
            }
            print ("RS1:"+RS1);
            if(RS1=="OKAY"){print("OK PASSED"); }
            else { print("Invalid data! "); }
        }
        // Clearing these flags ends the loading state. It also makes the next table draw search
        // for the player again and rebuild ListSt.
        blb_run=false;
        UserInList=false;
        ListSt=string.Empty;
    }

    void DoMyWindow(int windowID)
    {
    }


    void OnGUI()
    {
        GUI.skin=GUISkinWin;
        GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
        GUILayout.BeginHorizontal();
        GUILayout.Label("TOP OF BLACK BELT WORLD",GUILayout.Width(SR*220));
        GUILayout.Label("("+KindSt+" : "+CntSt+")");
        GUILayout.EndHorizontal();
        GUILayout.Space(SR*5);

        GUILayout.BeginHorizontal();
        // The button label switches to "Loading..." while blb_run is true.
        if(blb_run) { btnSt="Loading...";} else { btnSt="Refresh";}
        if(GUILayout.Button(btnSt,GUILayout.Width(SR*100),GUILayout.Height(SR*40)))
        { //Refresh below result
            blb_run=true;
            ShowWinPlace=false;
            StartCoroutine(WWWLogin());
        }
        // A stored id of "0" is treated as a guest, who gets a fixed message instead of the list
        // status.
        if(userid!="0"){GUILayout.Label(" "+ListSt); } else { GUILayout.Label(" Guest never listed!"); }

        // Starts one automatic load when no result is present. It is skipped once RS is "NO", and
        // blbfirst keeps it from repeating on later frames.
        if(!blb_run && RS1!="OKAY" && RS!="NO" && !ShowWinPlace)
        {
            if(!blbfirst)
            {
                blbfirst=true;
                blb_run=true;
                StartCoroutine(WWWLogin());
            }
        }

        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        if(GUILayout.Button("TOP OF HIGHSCORE & RANKING",GUILayout.Height(SR*40)))
        {
            KindSt="TOP OF HIGHSCORE & RANKING";
            _kind=1;
            blb_run=true;
            ShowWinPlace=false;
            StartCoroutine(WWWLogin());
        }
        if(GUILayout.Button("TOP OF WINs",GUILayout.Height(SR*40)))
        {
            KindSt="TOP OF WINs";
            _kind=2;
            blb_run=true;
            ShowWinPlace=false;
            StartCoroutine(WWWLogin());
        }
        if(GUILayout.Button("TOP OF KNOCKOUT (KO)",GUILayout.Height(SR*40)))
        {
            KindSt="TOP OF KNOCKOUT (KO)";
            _kind=3;
            blb_run=true;
            ShowWinPlace=false;
            StartCoroutine(WWWLogin());
        }
        if(GUILayout.Button("TOP OF OKAYs (OK)",GUILayout.Height(SR*40)))
        {
            KindSt="TOP OF OKAYs (OK)";
            _kind=4;
            blb_run=true;
            ShowWinPlace=false;
            StartCoroutine(WWWLogin());
        }
        if(GUILayout.Button("KO TIME RECORD \n & PERSONAL TOUR. LOG.",GUILayout.Height(SR*40)))
        {
            // The method returns right after the scene load so the rest of the layout is not drawn
            // in this frame.
            Application.LoadLevel("bbWinPersonal");
            return;
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        if(GUILayout.Button("Top 20",GUILayout.Height(SR*40)))
        {
            CntSt="Top 20";
            _cnt=20;
            blb_run=true;
            ShowWinPlace=false;
            StartCoroutine(WWWLogin());
        }
        if(GUILayout.Button("Top 50",GUILayout.Height(SR*40)))
        {
            CntSt="Top 50";
            _cnt=50;
            blb_run=true;
            ShowWinPlace=false;
            StartCoroutine(WWWLogin());
        }
        if(GUILayout.Button("Top 100",GUILayout.Height(SR*40)))
        {
            CntSt="Top 100";
            _cnt=100;
            blb_run=true;
            ShowWinPlace=false;
            StartCoroutine(WWWLogin());
        }
        GUILayout.EndHorizontal();

        // While ShowWinPlace is false, the window is pushed 5000 pixels below the screen. When it
        // is true, it is moved on screen after the window call instead.
        if(!ShowWinPlace)
        {
            windowRect.x = Screen.width/4.0f;
            windowRect.y = Screen.height/4.0f+5000;
            windowRect.width = Screen.width;
            windowRect.height = Screen.height/4.0f;
        }

        windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Info.");

        if(ShowWinPlace)
        {
            windowRect.x = Screen.width/4.0f;
            windowRect.y = Screen.height/4.0f;
            windowRect.width = Screen.width/2.0f;
            windowRect.height = Screen.height/4.0f;
        }

        scrollPosE=GUILayout.BeginScrollView(scrollPosE);
        GUILayout.BeginHorizontal();
        if(_kind==1) { GUILayout.Label("RANK#",GUILayout.Width(SR*60)); } else { GUILayout.Label("NO.",GUILayout.Width(SR*60)); }

        GUILayout.Label("PLAYER",GUILayout.Width(SR*170));
        GUILayout.Label("FROM",GUILayout.Width(SR*140));
        GUILayout.Label("FIGHTs",GUILayout.Width(SR*60));
        GUILayout.Label("WIN/KO-DRAW-LOSS/KO",GUILayout.Width(SR*230));
        GUILayout.Label("POINT",GUILayout.Width(SR*80));
        GUILayout.Label("OKAYs",GUILayout.Width(SR*70));
        GUILayout.Label("CHAMPION OF",GUILayout.Width(SR*120));
        GUILayout.EndHorizontal();
        if(ERRORWWW=="ERROR" ) { GUILayout.Label("\n\n.: CAN NOT LOAD OR ACCESS DATA! (NO CONNECTION?) :.",GUILayout.Width(SR*600));}
        if(RS1=="OKAY" && !blb_run)
        {
            // Each row of the reply is separated by '|' and each field by '~'. A row needs at
            // least fifteen fields because indexes up to 14 are read.
            string[] str=RS.Split("|"[0]);
            int j=0;
            scrollPos=GUILayout.BeginScrollView(scrollPos);
            foreach(string item in str)
            {
                // j counts rows from 1, so it is the position reported to the player.
                j++;
                GUILayout.BeginHorizontal();
                string[] item1=item.Split("~"[0]);
                GUILayout.Label(item1[0].ToString(),GUILayout.Width(SR*60));
                GUILayout.Label(item1[1],GUILayout.Width(SR*170));
                GUILayout.Label(item1[2],GUILayout.Width(SR*140));
                GUILayout.Label(item1[3],GUILayout.Width(SR*60));
                // Fields 4 to 8 are joined into the win/draw/loss column, with slashes and dashes
                // matching the header.
                GUILayout.Label(item1[4]+" / "+item1[5]+"  -  "+item1[6]+"  -  "+item1[7]+" / "+item1[8]+string.Empty,GUILayout.Width(SR*230));
                GUILayout.Label(item1[9],GUILayout.Width(SR*80));
                GUILayout.Label(item1[10],GUILayout.Width(SR*70));
                GUILayout.Label(item1[13],GUILayout.Width(SR*120));
                // The first row whose field 14 equals the player's id sets the congratulation
                // text. Later matches are ignored because UserInList is already true.
                if(userid!="0" && !UserInList && userid==item1[14]) 
                {
                    UserInList=true;
                    ListSt="Congratulation! you are in the top list, No.# "+j.ToString();
                }
                GUILayout.EndHorizontal();
            }
            // With no match, ListSt is overwritten on every frame the table is drawn.
            if(!UserInList) { ListSt="You're not in the list, no problem! try twice!"; }
            GUILayout.EndScrollView();
        }
        else if(RS1!=string.Empty && RS1!="OKAY")
        {
            // RS1 is empty only before any reply arrives, so nothing is shown then. Any failed
            // reply other than "NO" shows the load error.
            if(RS=="NO") { GUILayout.Label("\n NO DATA...",GUILayout.Width(SR*600)); } else { GUILayout.Label("\n\n.: CAN NOT LOAD DATA! :.",GUILayout.Width(SR*600)); }
        }
        GUILayout.EndScrollView();
        GUILayout.EndArea();
    }

    IEnumerator NextAction()
    {
        // The stored scene name is read before the three-second wait.
        string Nextaction=PlayerPrefs.GetString("NextAction",string.Empty);
        yield return new WaitForSeconds(3);
        // A stored scene is loaded only when OnlineVar.Sett is true. With no stored name, the main
        // menu scene is loaded.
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
