/*
 * Runs the tournament lobby screen. Awake connects to Photon using server settings read from
 * PlayerPrefs. Start restores the player's coins, fighter, level, fight number, round, bonus and
 * screen scale from encoded PlayerPrefs keys. On each connected frame, OnGUI draws a header, a
 * create-challenge button and a filtered list of rooms of the same tournament. Creating or joining
 * a room writes the fee, bonus and level-up keys, then sets gogogo, and the Photon callbacks run
 * MoveToGameScene, which reloads this scene and adds the stage scene on top. The room list is
 * fetched on the first OnGUI call and afterwards only through the throttled DataPUN coroutine,
 * while three popup windows are parked off-screen until their Show flags bring them into view.
 */
using System.Collections;
using System;
using System.Text;
using Random = UnityEngine.Random;
using System.Xml.Serialization;
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Start fetches a scene object named "guiProperties" and writes to its guiText, so that object
/// must exist in the scene for Start to finish.
/// </summary>
public class MainMenuTour : MonoBehaviour
{
    /// <summary>
    /// Start replaces this value with the one decoded from key "809". DataPUN waits IntervalTime *
    /// 3 in scaled time, and because Start sets Time.timeScale to 3, that equals IntervalTime real
    /// seconds (for example 10 gives 30 scaled seconds, or 10 real seconds).
    /// </summary>
    public float IntervalTime = 3;

    /// <summary>
    /// Static, so the last fetched room list outlives the scene reload in MoveToGameScene. Start
    /// sets runonetime so that the first OnGUI call fetches a fresh list before the table reads it.
    /// </summary>
    public static RoomInfo[] aPUN;
    public float StartTime;
    public int countOfPlayersX;


    /// <summary>
    /// DataPUN toggles this between two spellings on each refresh. It is shown in the OS column for
    /// rooms whose "OS" property is not "And".
    /// </summary>
    public string OSv = "iOS";
    /// <summary>
    /// DataPUN flips this on each refresh. For rooms that cannot be joined, it chooses whether the
    /// row shows the room's details or its "status" text, so those rows alternate between the two.
    /// </summary>
    public bool boolShowStatus;

    /// <summary>
    /// Cleared the first time the server report is considered, so each instance makes that decision
    /// at most once, whether or not the report is sent.
    /// </summary>
    public bool runonetimeWWWUpdateSrv = true;

    private string roomName = string.Empty;

    private Vector2 scrollPos = Vector2.zero;
    private Vector2 scrollPos1 = Vector2.zero;
    private Vector2 scrollPosE = Vector2.zero;
    private Vector2 scrollPosO = Vector2.zero;

    private string toggleSTM = string.Empty;
    private string toggleST0 = "from any place";
    private string toggleST = " Level (tap on me to level-up):";
    private string toggleST1 = "Any level";
    private string toggleST2 = "Any round";
    private string toggleST3 = string.Empty;
    private string toggleST4 = "(*)Level up included";
    private string toggleST5 = "Any Bonus";
    private string toggleST6 = "All challenging/fighting";

    private string lovecntst = string.Empty;
    private bool connectFailed;
    private bool toggleBoolM;

    private bool toggleBool0;

    private bool toggleBool;

    private bool toggleBool1;
    private bool toggleBool2;
    private bool toggleBool3;
    private bool toggleBool4;
    private bool toggleBool5;
    private bool toggleBool6;
    /// <summary>
    /// Scale factor for button and column sizes, set by Start to 1, 1.5 or 1.9 according to screen
    /// height.
    /// </summary>
    public float SR = 1f;
    /// <summary>
    /// Set once CreateRoom or JoinRoom has been called; OnGUI then only shows "Starting...".
    /// OnPhotonJoinRoomFailed clears it so the lobby comes back.
    /// </summary>
    public bool gogogo;

    private string TourCode = string.Empty;
    private string Stlevel = string.Empty;

    private int IntLevel = 1;

    private int IntLevelO = 1;

    public Texture E01_Texture;
    public Texture E02_Texture;
    public Texture E03_Texture;
    public Texture E04_Texture;
    public Texture E05_Texture;
    public Texture E06_Texture;
    public Texture E07_Texture;
    public Texture E08_Texture;
    public Texture E09_Texture;
    public Texture E10_Texture;
    public Texture E11_Texture;
    private bool imgStageSelected01 = false;
    private bool imgStageSelected02 = false;
    private bool imgStageSelected03 = false;
    private bool imgStageSelected04 = false;
    private bool imgStageSelected05 = false;
    private int lovecnt;
    public bool runonetime = true;
    private bool ShowWinPlaceStage;
    private bool ShowWinPlaceStageOK;
    private bool ShowWinPlace;


    private bool ShowWinPlaceConfirm;

    private bool ShowWinPlaceOK;
    private bool ShowWinPlaceCancel;

    private bool ShowWinPlacePlace;

    /// <summary>
    /// Stage shown in the lobby and sent as the "stage" property of a created room. Start loads it
    /// from key "67".
    /// </summary>
    public string StageX = "E01";
    /// <summary>
    /// Stage whose scene MoveToGameScene loads as "bb" + StageY. It is copied from StageX on
    /// create, or from the room's "stage" property on join.
    /// </summary>
    private string StageY = "E01";
    private string MsgSt = string.Empty;

    public GUISkin GUISkinWin;


    private string StInjuredCurrent = string.Empty;
    private string StPlace = string.Empty;

    private int wonbonus;
    private int wonbonus2;
    private int wonbonus3;
    private int wonbonus4;
    /// <summary>
    /// Place names offered in the place window, filled by StartX with 258 entries.
    /// </summary>
    private string[] places;

    private int ststA = 1;



    private int StyleCntX;

    private int TourID;

    private string showfight = "0";


    public string NameidZ = string.Empty;
    public string NameidZPure = string.Empty;

    public string ServerAddressZ = string.Empty;
    public string ServerPortZ = string.Empty;
    public string AppIDZ = string.Empty;
    public string gameVersionZ = string.Empty;
    /// <summary>
    /// Maximum number of rows drawn in the room table. Start replaces it with the value from key
    /// "806".
    /// </summary>
    public int RecLimit = 50;

    /// <summary>
    /// The three popup rects start far above the screen; OnGUI moves each one on-screen only while
    /// its Show flag is set.
    /// </summary>
    private Rect windowRect = new Rect(10, -5000, 200, 50);
    private Rect windowRect1 = new Rect(10, -5000, 200, 50);
    private Rect windowRect2 = new Rect(10, -5000, 200, 50);

    private int CoinB;

    /// <summary>
    /// Stored as a negative amount (the negation of key "58"), so a create label shows 0 - FeeHost
    /// to get the positive figure.
    /// </summary>
    private int hostfee;
    private int levelupfee;
    private int fightfee;
    private int round2pfee;
    private int round3pfee;
    private int round4pfee;

    private string Opp;
    private string User;
    private int InjuredCurrentLevel;
    private int Injured1;

    private int Injured2;

    private int Injured3;

    private bool blbrunblink;

    private int IntBonus;

    private string y;
    private string ID;

    /// <summary>
    /// Guards DataPUN so that only one refresh and its wait run at a time, even though OnGUI starts
    /// a new coroutine on every call.
    /// </summary>
    public bool PUNrunning;

    private int IntRound;
    private string round;


    private int IntBonusX;
    private int IntLevelX;

    private int FeeLevelUpTemp;
    private int FeeHost;

    private int BonusWon;

    public bool Listrunning;

    private GameObject prop;

    private string Roundnum = string.Empty;
    private int tourBonus;
    private string FightNoSt;
    /// <summary>
    /// Counted up by SecCnt; OnGUI waits for it to reach 4 before deciding on the server report.
    /// </summary>
    private int SecCntX;



    /// <summary>
    /// Builds the style-count suffix for the header. For example, 3 gives "(3)", while 1, 0 or a
    /// negative value gives an empty string.
    /// </summary>
    private string ShowStyleCnt(int x)
    {
        if (x <= 1)
        {
            return string.Empty;
        }
        else
        {
            return "(" + x.ToString() + ")";
        }
    }

    /// <summary>
    /// Counts the '~' separators in the decoded style data for Opp. For example, "a~b~c" splits
    /// into 3 parts and returns 2, and an empty string returns 0.
    /// </summary>
    private int StyleCnt()
    {
        string ss = DeEnCryp.DeMd5XXSum(DeEnCryp.DataOfFighterStyle(Opp));
        string[] levelstyle = ss.Split("~"[0]);
        return levelstyle.Length - 1;
    }


    /// <summary>
    /// Builds the injury text that Start adds to the header; level 0 gives no text.
    /// </summary>
    private void ShowInjured()
    {
        if (InjuredCurrentLevel != 0)
        {
            StInjuredCurrent = " injured#" + InjuredCurrentLevel + "!";
        }
        else
        {
            StInjuredCurrent = string.Empty; ;
        }
    }

    /// <summary>
    /// Maps a count to an injury level using the thresholds loaded from keys "117" to "119",
    /// checked in order. For example, with thresholds 3, 6 and 9, a count of 5 gives 2, 9 gives 3,
    /// and 10 or 0 gives 0. If the thresholds are not ascending, the first one the count is at or
    /// under wins.
    /// </summary>
    private int LevelofKOinjured(int x)
    {
        if (x == 0)
        {
            return 0;
        }
        else
        {
            if (x <= Injured1)
            {
                return 1;
            }
            else
            {
                if (x <= Injured2)
                {
                    return 2;
                }
                else
                {
                    if (x <= Injured3)
                    {
                        return 3;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the decoded count stored under a separate key for each known fighter name. An
    /// unknown name keeps "0", which LevelofKOinjured turns into level 0.
    /// </summary>
    private string InjuredbyOpp(string fighterOpp)
    {
        string x = "0";
        switch (fighterOpp)
        {
            case "Ms. I.":
                x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("01").ToString());
                break;
            case "Mr. D.":
                x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("02").ToString());
                break;
            case "Ms. A.":
                x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("03").ToString());
                break;
            case "Mr. R.":
                x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("04").ToString());
                break;

            case "Mr. T.":
                x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("05").ToString());
                break;
            case "Mr. B.":
                x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("06").ToString());
                break;
            case "Ms. J.":
                x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("07").ToString());
                break;
            case "Mr. M.":
                x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("08").ToString());
                break;

            default:

                break;
        }
        return x;
    }

    private void ScrollUpDown(float y)
    {
        if (ShowWinPlaceStage == true)
        {
            scrollPos1.y += y / 1f * 2f;
        }
        else
        {
            scrollPos.y += y / 1f * 1.5f;
            scrollPosO.y += y / 1f * 1.5f;
        }
    }

    /// <summary>
    /// Posts the player count, the site id and a value derived from that id to the server, then
    /// waits for the request to finish. The response is not read.
    /// </summary>
    private IEnumerator WWWUpdateSrv(int cntX)
    {
        WWWForm form = new WWWForm();
        form.AddField("cnt", cntX);
        form.AddField("siteid", NameidZPure);
        form.AddField("kt", DeEnCryp.phpEn(NameidZPure));
        WWW w = new WWW("http://game-server.example/bb/srvtouru.php", form);
        yield return w;
    }

    /// <summary>
    /// Draws the place picker. Choosing a place stores it encoded under "CPlace" (which Start
    /// restores) and closes the window, so the "from place" filter uses it at once.
    /// </summary>
    private void DoMyWindowPlace(int windowID)
    {
        // The window is drawn on every frame even when hidden, so its content is skipped unless
        // the place picker is open.
        if (ShowWinPlacePlace == false)
        {
            return;
        }
        scrollPosO = GUILayout.BeginScrollView(scrollPosO);

        foreach (string res in places)
        {
            GUILayout.BeginHorizontal();


            if (GUILayout.Button(res, GUILayout.Width(200 * SR), GUILayout.Height(40 * SR)))
            {
                StPlace = res;

                PlayerPrefs.SetString("CPlace", DeEnCryp.Md5XSum("CPlace", res));

                ShowWinPlacePlace = false;
            }




            GUILayout.EndHorizontal();
        } //places end

        GUILayout.EndScrollView();
        if (GUILayout.Button("Close", GUILayout.Width(100 * SR), GUILayout.Height(30 * SR)))
        {
            ShowWinPlacePlace = false;
        }
    }

    /// <summary>
    /// Draws the stage picker, one row per stage. Each row has an image button and its label;
    /// choosing one sets StageX and hands control back with ShowWinPlaceStageOK.
    /// </summary>
    private void DoMyWindowStage(int windowID)
    {
        if (ShowWinPlaceStage == true)
        { //if start
            scrollPos1 = GUILayout.BeginScrollView(scrollPos1);
            GUILayout.BeginHorizontal();

            // The button width 0.5 * W * (5/6) / 2.5 reduces to W / 6, and the height to SR * H /
            // 6. For example, a 1280 x 720 screen with SR 1.5 gives a button about 213 x 180.
            if (GUILayout.Button(E01_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E01";

                ShowWinPlaceStage = false;


                ShowWinPlaceStageOK = true;
            }
            // The label width W * 0.75 / 1.7 is about 0.44 of the screen width, and its height is
            // SR * H * 3 / 16.
            GUILayout.Label("E01 : somewhere in Russia", GUILayout.Width(1 * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E02_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E02";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E02 : somewhere in NewYork", GUILayout.Width(1 * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E03_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E03";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E03 : elec. shock!, somewhere in Italy ", GUILayout.Width(1 * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E04_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E04";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E04 : elec. shock board!, somewhere in Berlin", GUILayout.Width(1 * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E05_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E05";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E05 : somewhere in Moscow", GUILayout.Width(1f * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E06_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E06";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E06 : somewhere in Paris", GUILayout.Width(1f * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E07_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E07";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E07 : somewhere in London ", GUILayout.Width(1f * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E08_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E08";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E08 : electric pole, somewhere in Sydney ", GUILayout.Width(1f * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E09_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E09";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E09 : somewhere in China ", GUILayout.Width(1f * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E10_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E10";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E10 : somewhere in Japan ", GUILayout.Width(1f * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();

            if (GUILayout.Button(E11_Texture, GUILayout.Width(0.5f * Screen.width * (5f / 6f) / 2.5f), GUILayout.Height((SR / 2f) * Screen.height * (5f / 6f) / 2.5f)))
            {
                StageX = "E11";

                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;
            }
            GUILayout.Label("E11 : somewhere in San Francisco", GUILayout.Width(1f * Screen.width * (3f / 4f) / 1.7f), GUILayout.Height((SR / 2f) * Screen.height * (3f / 4f) / 2f));
            GUILayout.EndHorizontal();

            GUILayout.EndScrollView();

            GUILayout.BeginHorizontal();

            // Closing without choosing still raises ShowWinPlaceStageOK, the same as choosing a
            // stage, and leaves StageX unchanged.
            if (GUILayout.Button("Close", GUILayout.Width(70), GUILayout.Height(40)))
            {
                ShowWinPlaceStage = false;
                ShowWinPlaceStageOK = true;

            }

            GUILayout.EndHorizontal();
        } //if end

    }

    /// <summary>
    /// Info popup showing MsgSt. OK always closes it; Cancel is only offered when
    /// ShowWinPlaceConfirm is set. Each button raises its own result flag.
    /// </summary>
    private void DoMyWindow(int windowID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.Label("  " + MsgSt);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();

        // Spacer that pushes the buttons right. For example, a width of 1280 gives 1280 / 4 - 120
        // = 200 pixels.
        GUILayout.Label("  ", GUILayout.Width(Screen.width / 2f / 2.0f - 120));//center the buttons
        if (GUILayout.Button("OK", GUILayout.Width(200), GUILayout.Height(40)))
        {
            ShowWinPlace = false;
            ShowWinPlaceOK = true;


        }
        if (ShowWinPlaceConfirm == true)
        {
            if (GUILayout.Button("Cancel", GUILayout.Width(200), GUILayout.Height(40)))
            {
                ShowWinPlace = false;
                ShowWinPlaceCancel = true;
            }
        }
        GUILayout.EndHorizontal();

    }

    /// <summary>
    /// Throttled refresh of the room list, started by OnGUI on every call after the first. It only
    /// works when no popup is open and no earlier refresh is still waiting. It then flips the two
    /// display toggles and holds PUNrunning for IntervalTime * 3 scaled seconds, so the list
    /// changes at most once per interval.
    /// </summary>
    private IEnumerator DataPUN()
    {
        if ((ShowWinPlace == false) && (ShowWinPlaceStage == false) && (ShowWinPlacePlace == false) && (PUNrunning == false))
        {
            PUNrunning = true;
            this.boolShowStatus = !this.boolShowStatus;
            aPUN = PhotonNetwork.GetRoomList();
            if (OSv == "iOS")
            {
                OSv = "ios";
            }
            else
            {
                OSv = "iOS";
            }

            yield return new WaitForSeconds(IntervalTime * 3);
            PUNrunning = false;
        }
    }

    private IEnumerator Listoffight()
    {
        yield return null;

    }

    private string LevelOrg(string opp)
    {
        string v = string.Empty;
        switch (opp)
        {
            case "Ms. J.":
                v = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("29").ToString());
                break;
            case "Mr. M.":
                v = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("28").ToString());
                break;
            case "Mr. T.":
                v = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("26").ToString());
                break;
            case "Mr. B.":
                v = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("14").ToString());
                break;
            case "Mr. R.":
                v = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("75").ToString());
                break;
            case "Ms. A.":
                v = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("12").ToString());
                break;
            case "Mr. D.":
                v = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("76").ToString());
                break;
            case "Ms. I.":
                v = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("97").ToString());
                break;

            default:
                break;
        }
        return v;
    }

    /// <summary>
    /// Called every 3 scaled seconds through InvokeRepeating from Start (1 real second at timeScale
    /// 3), starting at once. SecCntX therefore reaches 4 after about 9 scaled seconds.
    /// </summary>
    private void SecCnt()
    {
        this.SecCntX++;
    }

    /// <summary>
    /// Runs after Awake and before the first OnGUI. It loads every lobby value from encoded
    /// PlayerPrefs. A key that is missing or does not hold a number makes the int.Parse calls
    /// throw, and Start stops at that point.
    /// </summary>
    private void Start()
    {
        RecLimit = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("806").ToString()));
        showfight = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("115"));
        // Key "103" is parsed without decoding. The values 3, 2 and 1 set ever richer
        // anti-aliasing and shadow distance; any other value leaves the quality settings as they
        // are.
        int iDsaveCPUX = int.Parse(PlayerPrefs.GetString("103"));
        if (iDsaveCPUX == 3)
        {
            QualitySettings.antiAliasing = 0;
            QualitySettings.shadowDistance = 0f;
        }
        else if (iDsaveCPUX == 2)
        {
            QualitySettings.antiAliasing = 0;
            QualitySettings.shadowDistance = 200f;
        }
        else if (iDsaveCPUX == 1)
        {
            QualitySettings.antiAliasing = 2;
            QualitySettings.shadowDistance = 300f;
        }


        // Screen.height / 300 is integer division, so rounding cannot change it. For example, 1080
        // gives 3 and 720 gives 2, and 899 also gives 2. A result of 0 becomes 1, and a result of
        // 4 or more becomes 3.
        SR = Mathf.RoundToInt(Screen.height / (300));
        if (SR == 0)
        {
            SR = 1;
        }
        else if (SR >= 4)
        {
            SR = 3;
        }
        // Each scale picks a matching GUI skin; afterwards the factor is lowered to 1, 1.5 or 1.9
        // (for example, 3 - 1.1 = 1.9) for the sizes computed in OnGUI.
        if (SR == 1)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");
        }
        if (SR == 2)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");
        }
        if (SR == 3)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");
        }
        if (SR == 1)
        {
            SR = SR;
        }
        else if (SR == 2)
        {
            SR -= 0.5f;
        }
        else
        {
            SR -= 1.1f;
        }


        // Clears the level-up marker on every entry but the reload that loads a fight (the room is then
        // joined), whose fight reads it. It is set again only when a fight starts with the level-up
        // header active.
        if (PhotonNetwork.room == null)
            PlayerPrefs.SetString("89", DeEnCryp.Md5XSum("89", "0"));
        // Tripled time scale also speeds up InvokeRepeating and the WaitForSeconds in DataPUN,
        // which both run in scaled time.
        Time.timeScale = 3;
        InvokeRepeating("SecCnt", 0, 3);


        float nA = 0;

        

            nA = 0 + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("809")));
            print("E:" + nA);
       


        this.IntervalTime = nA;
        
        this.runonetime = true;
        // Fills places before the place window can be drawn; the window iterates the array without
        // a null check.
        StartX();


        // Restores the place last chosen in DoMyWindowPlace, so the place filter keeps its value
        // across scene loads.
        if (PlayerPrefs.GetString("CPlace") != string.Empty)
        {
            StPlace = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("CPlace"));
        }

        StartTime = Time.time;

        CoinB = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23")));


        ID = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21"));
        User = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"));
        Opp = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));



        StyleCntX = StyleCnt();
        Injured1 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("117")));
        Injured2 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("118")));
        Injured3 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("119")));
        // Chain: the per-fighter count from InjuredbyOpp is parsed and mapped to a level by the
        // thresholds just loaded, then turned into header text.
        InjuredCurrentLevel = this.LevelofKOinjured(int.Parse(this.InjuredbyOpp(Opp)));
        this.ShowInjured();

        prop = GameObject.Find("guiProperties");

        // Applies the pending amount under key "22" to the coin total once, then zeroes it. For
        // example, 500 coins with 40 pending saves 460, and the next entry subtracts 0.
        CoinB = CoinB - int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22").ToString()));
        PlayerPrefs.SetString("22", DeEnCryp.Md5XSum("22", "0"));
        PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23", CoinB.ToString()));

        // The fee and bonus keys are kept for the fight when a room is joined (the reload that loads it).
        if (PhotonNetwork.room == null)
        {
            PlayerPrefs.SetString("122", DeEnCryp.Md5XSum("122", "0"));
            PlayerPrefs.SetString("19", DeEnCryp.Md5XSum("19", "0"));
            PlayerPrefs.SetString("17", DeEnCryp.Md5XSum("17", "0"));
        }
        IntRound = 1;

        // LevelOrg returns an empty string for a fighter name it does not know, and the int.Parse
        // of y below would then throw.
        y = LevelOrg(Opp);


        TourCode = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("95"));

        FightNoSt = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31"));

        TourID = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("25")));
        IntLevel = int.Parse(y.ToString());
        IntLevelO = IntLevel;


        toggleST3 = "Fight#" + FightNoSt + " only";

        // Header text: fighter, player, injury note, level name from LevelSt, style count and coin
        // balance.
        prop.guiText.text = Opp + " " + User + StInjuredCurrent + " (" + LevelSt(IntLevelO) + ")" + ShowStyleCnt(StyleCntX) + "\nCoins (c.): " + CoinB.ToString() + string.Empty;


        // Level-up mode is on when the fighter's level is at or under the value in key "86" and
        // the fight number in key "31" equals the one in key "82". It changes the header and makes
        // create or join set key "89".
        if ((IntLevelO <= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("86")))) &&
            (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31"))) == int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("82")))))
        {
            toggleBool = true;
        }

        lovecnt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("171")));

        // Large counts are shortened with integer division. For example, 1500 shows "1K+" and 2999
        // shows "2K+", while exactly 1000 still shows "1000".
        if (lovecnt > 1000)
        {
            lovecntst = Mathf.FloorToInt(lovecnt / 1000).ToString() + "K+";
        }
        else
        {
            lovecntst = lovecnt.ToString();
        }

        // Replaces the level taken from LevelOrg with key "86". That value is what the level-up
        // check above compared against, and it is what a created room reports.
        IntLevelO = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("86")));
        StageX = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("67"));
        Roundnum = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("18"));

        // The tournament bonus applies only when the value in key "18" (also shown as the total in
        // the header) equals the current fight number; otherwise rooms report 0.
        if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("18"))) == int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31"))))
        {
            tourBonus = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("66")));
        }
        else
        {
            tourBonus = 0;
        }

        Stlevel = LevelSt(IntLevelO);

        hostfee = 0 - int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("58")));

        wonbonus = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("59")));

        // Round is raised by threshold fight numbers, and the later check wins. For example, with
        // key "56" at 4 and key "57" at 6, fight 5 gives round 2 and fight 6 gives round 3.
        if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("56"))) <= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31"))))
        {
            IntRound = 2;
        }
        if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("57"))) <= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31"))))
        {
            IntRound = 3;
        }
        levelupfee = 0;
        fightfee = 0;
        round2pfee = 0;
        round3pfee = 0;
        round4pfee = 0;
        wonbonus2 = 0;
        wonbonus3 = 0;
        wonbonus4 = 0;
    }

    /// <summary>
    /// Maps a stage code to the caption shown in the lobby; an unknown code gives an empty caption.
    /// </summary>
    private string StageXY(string st)
    {
        string res = string.Empty;
        switch (st)
        {
            case "E01":
                res = "E01 : somewhere in Russia";
                break;
            case "E02":
                res = "E02 : somewhere in NewYork";
                break;
            case "E03":
                res = "E03 : elec. shock!, somewhere in Italy ";
                break;
            case "E04":
                res = "E04 : elec. shock board!, somewhere in Berlin";
                break;
            case "E05":
                res = "E05 : somewhere in Moscow";
                break;
            case "E06":
                res = "E06 : somewhere in Paris";
                break;
            case "E07":
                res = "E07 : somewhere in London";
                break;
            case "E08":
                res = "E08 : electric pole, somewhere in Sydney ";
                break;
            case "E09":
                res = "E09 : somewhere in China ";
                break;
            case "E10":
                res = "E10 : somewhere in Japan";
                break;
            case "E11":
                res = "E11 : somewhere in San Francisco";
                break;
            default:

                break;
        }
        return res;
    }

    /// <summary>
    /// Runs before Start. It splits the decoded key "198" on '~' and expects at least six fields in
    /// a fixed order: name, site id, address, port, app id and version. Fewer fields throw when
    /// indexed. It connects only if Photon is not already connected, which is the case again after
    /// the scene reload.
    /// </summary>
    private void Awake()
    {
        string[] ServerAddressZX = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("198"))).Split("~"[0]);
        this.NameidZ = ServerAddressZX[0];
        this.NameidZPure = ServerAddressZX[1];
        this.ServerAddressZ = ServerAddressZX[2];
        this.ServerPortZ = ServerAddressZX[3];
        this.AppIDZ = ServerAddressZX[4];
        this.gameVersionZ = ServerAddressZX[5];

        PhotonNetwork.offlineMode = false; // true would "fake" an online connection
        if (PhotonNetwork.connected == false)
        {
            PhotonNetwork.offlineMode = false;
            PhotonNetwork.ConnectUsingSettings_tht(ServerAddressZ, int.Parse(ServerPortZ.ToString()), AppIDZ, gameVersionZ);
        }
        // User is only loaded in Start, so OnGUI assigns playerName again on every connected frame
        // to pick up the loaded name.
        PhotonNetwork.playerName = User;
        if (string.IsNullOrEmpty(PhotonNetwork.playerName))
        {
            PhotonNetwork.playerName = User;
        }
    }

    private int LevelInt(string ss)
    {
        int xbasic = 1;
        string levelName = ss;
        switch (levelName)
        {
            case "White":
                xbasic = 1;
                break;
            case "Green":
                xbasic = 2;
                break;
            case "Black":
                xbasic = 3;
                break;
            case "B+1":
                xbasic = 4;
                break;
            default:
                xbasic = int.Parse(ss.Substring(2, ss.Length - 2));
                break;
        }
        return xbasic;
    }

    /// <summary>
    /// Maps a level number to a belt name. For example, 1 gives "White", 4 gives "B+1", 5 gives
    /// "B+2" and 7 gives "B+4". Any value outside 1 to 4 uses s - 3, so 0 gives "B+-3".
    /// </summary>
    private string LevelSt(int s)
    {
        string xbasic = "White";
        switch (s)
        {
            case 1:
                xbasic = "White";
                break;
            case 2:
                xbasic = "Green";
                break;
            case 3:
                xbasic = "Black";
                break;
            case 4:
                xbasic = "B+1";
                break;
            default:
                xbasic = "B+" + (s - 3);
                break;
        }
        return xbasic;
    }


    /// <summary>
    /// Draws the whole lobby each GUI event. While disconnected it shows only connection status and
    /// retry buttons, and after create or join it shows only "Starting...". Otherwise it lays out
    /// the three popups, the header, the create row and the room table. Every Begin call below
    /// needs its End on every path, including the early break in the join handler.
    /// </summary>
    private void OnGUI()
    {
        GUI.skin = GUISkinWin;
        if (!PhotonNetwork.connected)
        {
            if (PhotonNetwork.connectionState == ConnectionState.Connecting)
            {
                GUILayout.Label("Connecting...");


            }
            else if (PhotonNetwork.connectionState == ConnectionState.InitializingApplication)
            {
                GUILayout.Label("Initializing...");

            }
            else
            {
                GUILayout.Label("Connection failed!");
                if (GUILayout.Button("Try Again", GUILayout.Width(150 * SR), GUILayout.Height(40 * SR)))
                {
                    this.connectFailed = false;
                    PhotonNetwork.offlineMode = false;
                    PhotonNetwork.ConnectUsingSettings_tht(ServerAddressZ, int.Parse(ServerPortZ.ToString()), AppIDZ, gameVersionZ);
                }

                return;
            }

            // OnFailedToConnectToPhoton sets this flag, so a failed attempt offers a retry even
            // while the state still reads as connecting.
            if (this.connectFailed)
            {
                GUILayout.Label("Connection failed!");
                if (GUILayout.Button("Try Again", GUILayout.Height(40 * SR), GUILayout.Width(150 * SR)))
                {
                    this.connectFailed = false;
                    PhotonNetwork.offlineMode = false;
                    PhotonNetwork.ConnectUsingSettings_tht(ServerAddressZ, int.Parse(ServerPortZ.ToString()), AppIDZ, gameVersionZ);
                }
            }
            return;
        }
        else
        {
            PhotonNetwork.playerName = User;
        }

        if (this.gogogo == true)
        {
            GUILayout.Label("Starting...");
            return;
        }

        //Win=========================================
        // The first parameter is always the window's ID. The second is the function that you created for the window. The middle parameter can add formatting options. 3rd param is window title
        if (ShowWinPlace == false)
        {
            windowRect.x = Screen.width / 4f;
            windowRect.y = Screen.height / 4f + 5000f;
            windowRect.width = Screen.width;
            windowRect.height = Screen.height / 4f;
        }

        windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Info.");

        if (ShowWinPlaceStage == false)
        {
            windowRect1.x = Screen.width / 8f;
            windowRect1.y = Screen.height / 8f + 5000f;
            windowRect1.width = 0.75f * Screen.width;
            windowRect1.height = 0.75f * Screen.height;
        }

        if (ShowWinPlacePlace == false)
        {
            windowRect2.x = Screen.width / 2;
            windowRect2.y = 10030;
            windowRect2.width = 280;
            windowRect2.height = Screen.height - 40;
        }

        // The place window is sized with SR only when shown, and its hidden position is a fixed y
        // of 10030.
        if (ShowWinPlacePlace == true)
        {
            windowRect2.x = Screen.width / 2;
            windowRect2.y = 30 * SR;
            windowRect2.width = 280 * SR;
            windowRect2.height = Screen.height - 40;
        }

        windowRect2 = GUILayout.Window(2, windowRect2, DoMyWindowPlace, "Place: (to scroll->swipe up/down)");

        if (ShowWinPlaceStage == true)
        {
            windowRect1.x = Screen.width / 14f;
            windowRect1.y = Screen.height / 14f;
            windowRect1.width = 0.85714285f * Screen.width;
            windowRect1.height = 0.85714285f * Screen.height;
        }
        windowRect1 = GUILayout.Window(1, windowRect1, DoMyWindowStage, "Stage: (to scroll->swipe up/down)");

        // The info window's on-screen rect is set after its GUILayout.Window call, so it appears
        // from the next frame on.
        if (ShowWinPlace == true)
        {
            windowRect.x = Screen.width / 4f;
            windowRect.y = Screen.height / 4f;
            windowRect.width = Screen.width / 2f;
            windowRect.height = Screen.height / 4f;
        }
        //<Win=======================================

        countOfPlayersX = PhotonNetwork.countOfPlayers;



        //MAIN DESK SHOW DATA=============================================
        string NumOf = string.Empty;

        // Key "115" chooses the header wording: "1" shows challenges only; any other value names
        // both challenges and fights.
        if (showfight == "1")
        {
            NumOf = "Challenging:";
        }
        else
        {
            NumOf = "Challenging/Fighting:";
        }

        // Everything below sits in a full-screen area closed at the end of OnGUI; the early
        // returns above all happen before it opens.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));


        if (toggleBool == true)
        {
            GUILayout.Label("TOURNAMENT ''" + TourCode + "''; Fight #" + FightNoSt + "/" + Roundnum + " (LEVEL-UP*) [''Health+'' not allowed from quater final]\n(Site:" + NameidZ + ")"
                + string.Format(" (Players online: {0} " + NumOf + " {1}", countOfPlayersX, PhotonNetwork.countOfRooms) +
                ")");
        }
        else
        {
            GUILayout.Label("TOURNAMENT ''" + TourCode + "''; Fight #" + FightNoSt + "/" + Roundnum + " [''Health+'' not allowed from quater final]\n(Site:" + NameidZ + ")"
                + string.Format(" (Players online: {0}; " + NumOf + " {1}", countOfPlayersX, PhotonNetwork.countOfRooms) +
                ")");
        }
        scrollPosE = GUILayout.BeginScrollView(scrollPosE);

        //Create!

        GUILayout.BeginHorizontal();
        GUILayout.Label("Fight at Level: " + Stlevel, GUILayout.Width(SR * 150));
        GUILayout.Label(" Round (Rnd):", GUILayout.Width(SR * 90));
        if (IntRound == 4)
        {
            GUILayout.Label(" ''4'' : 4 Min./Rnd.", GUILayout.Width(SR * 120));
        }
        else
        {
            GUILayout.Label(" ''" + IntRound + "'' : " + IntRound + " Min./Rnd.", GUILayout.Width(SR * 120));
        }
        GUILayout.EndHorizontal();


        GUILayout.BeginHorizontal();
        GUILayout.Label("Fight on Stage " + StageXY(StageX), GUILayout.Width(SR * 400));

        string sumY = string.Empty;
        FeeLevelUpTemp = 0; FeeHost = 0; BonusWon = 0;
        // Rounds 1 to 3 all charge the host fee and offer wonbonus. Any other round shows the
        // button without a fee and leaves both at 0.
        switch (IntRound)
        {
            case 1:
                FeeHost = hostfee;
                sumY = "CREATE A CHALLENGE " + "+" + (0 - FeeHost) + " c.";
                BonusWon = wonbonus;
                break;
            case 2:
                FeeHost = hostfee;

                sumY = "CREATE A CHALLENGE " + "+" + (0 - FeeHost) + " c.";
                BonusWon = wonbonus;
                break;
            case 3:
                FeeHost = hostfee;

                sumY = "CREATE A CHALLENGE " + "+" + (0 - FeeHost) + " c.";
                BonusWon = wonbonus;
                break;
            default:
                sumY = "CREATE A CHALLENGE ";
                break;
        }


        GUILayout.Label(" ");
        string res = sumY; //Creat Challenge


        if (GUILayout.Button(res, GUILayout.Height(40 * SR), GUILayout.Width(250 * SR))) //Create fight
        {
            bool checkg;
            if (IntBonus > 0)
            {
                checkg = IntLevel == 1;
            }
            else
            {
                checkg = false;
            }

            // Saves the host fee (negative) and the win bonus for the fight scene, and clears key
            // "122". Start keeps these keys on the reload that follows because the room is then
            // set.
            PlayerPrefs.SetString("19", DeEnCryp.Md5XSum("19", FeeHost.ToString()));
            PlayerPrefs.SetString("17", DeEnCryp.Md5XSum("17", BonusWon.ToString()));
            PlayerPrefs.SetString("122", DeEnCryp.Md5XSum("122", "0"));


            var customroomprop = new string[] { "code", "player", "fighter", "level", "from", "stage", "round", "bonus", "type", "OS", "lock", "status", "fight" };
            var customroomproperties = new Hashtable();
            // Room name is the player ID plus one random digit from 0 to 8, because Random.Range
            // with int arguments excludes the maximum. The join handler strips that last digit to
            // recognise the player's own room. A guest creates a room with an empty name.
            string idX;

            if (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Guest")) != "1")
            {
                idX = ID + string.Empty + Random.Range(0, 9).ToString();
            }
            else
            {
                idX = string.Empty;
            }

            customroomproperties.Add("code", idX);
            customroomproperties.Add("player", User);
            customroomproperties.Add("fighter", Opp);
            IntLevelO = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("86")));
            customroomproperties.Add("level", IntLevelO.ToString());

            customroomproperties.Add("from", PlayerPrefs.GetString("Place"));
            customroomproperties.Add("stage", StageX);
            StageY = StageX;
            customroomproperties.Add("round", IntRound.ToString());
            customroomproperties.Add("bonus", tourBonus.ToString());
            // "type" is TourID + 1, and the table shows only rooms whose type matches, which keeps
            // each tournament's rooms apart.
            customroomproperties.Add("type", (TourID + 1).ToString());
            customroomproperties.Add("OS", "And");
            customroomproperties.Add("lock", "0");
            customroomproperties.Add("status", " (" + lovecntst + " okays)");
            customroomproperties.Add("fight", DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31")));


            if (toggleBool == true)
            {
                PlayerPrefs.SetString("89", DeEnCryp.Md5XSum("89", "1"));
            }

            // Visible, open room for at most 2 players. The listed property names are the ones
            // exposed in the lobby room list, which the table below reads. OnCreatedRoom then
            // moves to the fight.
            PhotonNetwork.CreateRoom(idX, true, true, 2, customroomproperties, customroomprop);
            this.gogogo = true;

        }
        GUILayout.EndHorizontal();


        {   //UPDATE OS VERSION LIST>

            // Considered once per instance, after SecCntX reaches 4 and at least one player is
            // online. SecCnt is then stopped for good, and the flag below stays cleared whether or
            // not a report was sent.
            if ((countOfPlayersX > 0) && SecCntX >= 4 && this.runonetimeWWWUpdateSrv == true)
            {
                CancelInvoke("SecCnt");

                // Under 100 players, a roll from 0 to count - 1 is compared with 2 * round(1000 /
                // count). For example, 50 players gives a threshold of 40, so about 41 of 50 rolls
                // pass, and 20 or fewer players always pass. At 100 players or more, about 11
                // percent of rolls pass.
                if (countOfPlayersX < 100)
                {
                    if (Random.Range(0, countOfPlayersX) <= (2 * Mathf.RoundToInt(1000f / countOfPlayersX)))
                    {
                        StartCoroutine(WWWUpdateSrv(countOfPlayersX));
                    }
                }
                else if (Random.Range(0f, 100f) <= 11f)
                {
                    StartCoroutine(WWWUpdateSrv(countOfPlayersX));
                }


                this.runonetimeWWWUpdateSrv = false;
            }

        }



        // The first call fetches the room list directly so that aPUN is filled before the table
        // reads it; later calls go through DataPUN, which throttles the refresh.
        if (this.runonetime)
        {
            aPUN = PhotonNetwork.GetRoomList();
            this.runonetime = false;
        }
        else
        {
            StartCoroutine(DataPUN());
        }


        GUILayout.BeginHorizontal();

        GUILayout.Label("Challenges listed :", GUILayout.Width(SR * 120), GUILayout.Height(SR * 25));
        // The toggle is drawn with the flag inverted, so the box shows checked while the filter is
        // off. Unchecking it sets toggleBool6, which hides locked rooms.
        toggleBool6 = !GUILayout.Toggle(!toggleBool6, "  " + toggleST6, GUILayout.Height(SR * 25), GUILayout.Width(SR * 170));
        if (toggleBool6 == true)
        {
            toggleST6 = "Challenging only";
        }
        else
        {
            toggleST6 = "All challenging/fighting";
        }
        // Same inversion: unchecking turns on the place filter and shows a button that opens the
        // place window. An empty place becomes "None (select)", which then only matches rooms with
        // that exact "from" text.
        toggleBool0 = !GUILayout.Toggle(!toggleBool0, "  " + toggleST0, GUILayout.Height(SR * 25), GUILayout.Width(SR * 120));
        if (toggleBool0 == true)
        {
            toggleST0 = "From place: ";
            if (StPlace == string.Empty)
            {
                StPlace = "None (select)";
            }
            if (GUILayout.Button(StPlace, GUILayout.Height(SR * 30), GUILayout.Width(SR * 200)))
            {
                ShowWinPlacePlace = true;
            }
            

        }
        else
        {
            toggleST0 = "From any place";
        }
        // Unchecking this sets toggleBool3, which shows every fight number; while it is checked,
        // only rooms for the player's own fight are listed.
        toggleBool3 = !GUILayout.Toggle(!toggleBool3, "  " + toggleST3, GUILayout.Height(25 * SR), GUILayout.Width(150 * SR));
        if (toggleBool3 == true)
        {
            toggleST3 = "All fights#";
        }
        else
        {
            toggleST3 = "Fight#" + FightNoSt + " only";
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("ID", GUILayout.Width(SR * 70));
        GUILayout.Label("FIGHTER_PLAYER", GUILayout.Width(SR * 220));
        GUILayout.Label("FROM", GUILayout.Width(SR * 150));
        GUILayout.Label("FIGHT#", GUILayout.Width(SR * 60));
        GUILayout.Label("ROUND", GUILayout.Width(SR * 50));
        GUILayout.Label("BONUS", GUILayout.Width(SR * 50));
        GUILayout.Label("OS", GUILayout.Width(SR * 40));
        GUILayout.Label("STATUS", GUILayout.Width(SR * 100));
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();

        GUILayout.Label("*Bonus: WinBonus+ChampionshipBonus (ChampionshipBonus will be sent after BBVS defined the champion)");


        GUILayout.EndHorizontal();



        if (aPUN.LongLength == 0)
        {
        }
        else
        {

            // The table is hidden while any popup is open, so a click cannot reach a row
            // underneath the popup.
            if (ShowWinPlace == false && ShowWinPlaceStage == false && ShowWinPlacePlace == false && (Listrunning == false))
            {
                int lopgX = 0;

                scrollPos = GUILayout.BeginScrollView(scrollPos);



                // Each room must pass the type, place, lock and fight filters in turn; one failure
                // drops the room.
                foreach (RoomInfo game in aPUN)
                {
                    bool next = true;

                    if (next)
                    {
                        if (game.customProperties["type"].ToString() != (TourID + 1).ToString())
                            next = false;
                    }
                    // Compares the room's "from" property with the chosen place. A created room
                    // takes "from" from key "Place", not from "CPlace".
                    if (next && toggleBool0 == true && game.customProperties["from"].ToString() != StPlace)
                    {
                        next = false;
                    }
                    if (next && toggleBool6 == true && game.customProperties["lock"].ToString() == "1")   //challenging
                    {
                        next = false;
                    }
                    if (next && toggleBool3 == false && game.customProperties["fight"].ToString() != FightNoSt)
                    {
                        next = false;


                    }
                    if (next)
                    {
                        lopgX = lopgX + 1;
                        // Counts rows that are drawn and stops at the first one over the limit.
                        // For example, with RecLimit 50, the 51st matching room ends the loop, so
                        // at most 50 rows appear.
                        if (lopgX == RecLimit + 1) { break; }

                        GUILayout.BeginHorizontal();
                        round = game.customProperties["round"].ToString();


                        IntBonusX = int.Parse(game.customProperties["bonus"].ToString());


                        IntLevelX = int.Parse(game.customProperties["level"].ToString());


                        // Names longer than 20 characters get an empty ID cell.
                        if (game.name.Length > 20)
                        {
                            GUILayout.Label(string.Empty, GUILayout.Width(70 * SR));
                        }
                        else
                        {
                            GUILayout.Label(game.name, GUILayout.Width(70 * SR));
                        }

                        GUILayout.Label(game.customProperties["fighter"] + " " + game.customProperties["player"], GUILayout.Width(SR * 220));



                        // A row offers a join button only when the room has exactly one player and
                        // "lock" is "0", and the local ID is not "3". All other rooms fall through
                        // to the busy display in the else branch.
                        if (game.playerCount == 1 && game.customProperties["lock"].ToString() == "0" && ID != "3") //<-non-block by local guest mode
                        {
                            string str = string.Empty;
                            FeeLevelUpTemp = 0; FeeHost = 0; BonusWon = 0;
                            GUILayout.Label(game.customProperties["from"].ToString(), GUILayout.Width(SR * 150));
                            GUILayout.Label(game.customProperties["fight"].ToString(), GUILayout.Width(SR * 60));
                            GUILayout.Label(game.customProperties["round"].ToString(), GUILayout.Width(SR * 50));
                            if (blbrunblink == true)
                            {
                                blbrunblink = false;
                            }
                            else
                            {
                                blbrunblink = true;
                            }
                            switch (round)
                            {
                                case "1":
                                    FeeHost = hostfee;

                                    BonusWon = wonbonus;
                                    break;
                                case "2":
                                    FeeHost = fightfee + round2pfee + FeeLevelUpTemp;

                                    BonusWon = wonbonus;



                                    break;
                                case "3":
                                    FeeHost = hostfee;

                                    BonusWon = wonbonus;
                                    break;
                                case "4":
                                    FeeHost = hostfee;
                                    BonusWon = wonbonus;
                                    break;

                                default:
                                    break;

                            }

                            GUILayout.Label(BonusWon.ToString() + "+" + IntBonusX + ".c", GUILayout.Width(SR * 50));

                            if ("And" == game.customProperties["OS"].ToString())
                            {
                                GUILayout.Label(game.customProperties["OS"].ToString(), GUILayout.Width(SR * 40));
                            }
                            else
                            {
                                GUILayout.Label(OSv, GUILayout.Width(SR * 40));
                            }
                            if (game.customProperties["fight"].ToString() == FightNoSt)
                            {
                                str = "FIGHT";
                            }
                            else
                            {
                                str = "Different fight#";
                            }

                            // The button reads "FIGHT" for rooms on the player's fight number, and
                            // "Different fight#" otherwise. The fight check is repeated on click
                            // against a freshly read key "31".
                            string joinLabel = str.ToString();
                            if (GUILayout.Button(joinLabel, GUILayout.Height(SR * 37)))
                            {

                                FightNoSt = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31"));
                                // Rejects the player's own room: for a name under 20 characters,
                                // the name without its final random digit is compared with ID. For
                                // example, ID "1234" and room "12347" match and are refused.
                                if (game.name.Length < 20 && ID == game.name.Substring(0, game.name.Length - 1))
                                {
                                    MsgSt = "Can't join, because you can not fight with yourself in online-tour mode";
                                    ShowWinPlace = true; ShowWinPlaceConfirm = false;
                                    // This closes the row opened at the start of this room's
                                    // entry, because the break skips the row's normal
                                    // EndHorizontal; the list's EndScrollView after the loop still
                                    // runs.
                                    GUILayout.EndHorizontal();
                                    break;

                                }
                                if (game.customProperties["fight"].ToString() != FightNoSt) //<always check latest fight No...not closed game
                                {
                                    MsgSt = "You can not fight, your fight ''" + FightNoSt + "'' differs from the challenger's fight ''" + game.customProperties["fight"].ToString() + "'', please choose the same fight with yours.";
                                    ShowWinPlace = true; ShowWinPlaceConfirm = false;

                                }
                                else
                                {

                                    // A joiner pays no host fee (0 is stored), but the win bonus,
                                    // a cleared key "122" and the room's level under key "91" are
                                    // saved for the fight scene, which reads them after the
                                    // reload.
                                    PlayerPrefs.SetString("19", DeEnCryp.Md5XSum("19", "0"));
                                    PlayerPrefs.SetString("17", DeEnCryp.Md5XSum("17", BonusWon.ToString()));

                                    PlayerPrefs.SetString("122", DeEnCryp.Md5XSum("122", "0"));

                                    game.customProperties["lock"] = "1";

                                    PlayerPrefs.SetString("91", DeEnCryp.Md5XSum("91", IntLevelX.ToString()));

                                    if (toggleBool == true)
                                    {
                                        PlayerPrefs.SetString("89", DeEnCryp.Md5XSum("89", "1"));
                                    }
                                    // The room's stage, not the local StageX, chooses the scene
                                    // that MoveToGameScene adds.
                                    StageY = game.customProperties["stage"].ToString();

                                    PhotonNetwork.JoinRoom(game.name);
                                    this.gogogo = true;
                                }

                            }



                        }
                        else
                        {
                            //for badge
                            switch (game.customProperties["round"].ToString())
                            {
                                case "1":
                                    BonusWon = wonbonus;
                                    break;
                                case "2":
                                    BonusWon = wonbonus;
                                    break;
                                case "3":
                                    BonusWon = wonbonus;
                                    break;
                                case "4":
                                    BonusWon = wonbonus;
                                    break;
                                default:
                                    break;
                            }
                            // Busy rooms alternate, at each DataPUN refresh, between a detail row
                            // and the room's "status" text.
                            if (boolShowStatus == true)
                            {//status cont'd
                                // The level cell marks type "0" rooms with "(*)" and type "-1"
                                // rooms with "(!)". The type filter above only keeps rooms of type
                                // TourID + 1, so these marks show only when TourID is -1 or -2.
                                if (game.customProperties["type"].ToString() == "0")
                                {
                                    GUILayout.Label(LevelSt(IntLevelX).ToString() + "(*)", GUILayout.Width(SR * 55));
                                }
                                else
                                {
                                    if (game.customProperties["type"].ToString() == "-1")
                                    {
                                        GUILayout.Label(LevelSt(IntLevelX).ToString() + "(!)", GUILayout.Width(SR * 55));
                                    }
                                    else
                                    {
                                        GUILayout.Label(LevelSt(IntLevelX).ToString(), GUILayout.Width(SR * 55));
                                    }

                                }
                                GUILayout.Label(game.customProperties["from"].ToString(), GUILayout.Width(SR * 150));
                                GUILayout.Label(game.customProperties["stage"].ToString(), GUILayout.Width(SR * 50));
                                GUILayout.Label(game.customProperties["round"].ToString(), GUILayout.Width(SR * 50));
                                GUILayout.Label(BonusWon.ToString() + "+" + IntBonusX + ".c", GUILayout.Width(SR * 50));

                                GUILayout.Label(game.customProperties["OS"].ToString(), GUILayout.Width(SR * 40));
                                GUILayout.Label("Fighting...", GUILayout.Width(SR * 100), GUILayout.Height(35 * SR));

                            }
                            else
                            {
                                GUILayout.Label(game.customProperties["status"].ToString(), GUILayout.Height(35 * SR));
                            }
                        }

                        GUILayout.EndHorizontal();
                    }//if next end
                }//foreach 
                GUILayout.EndScrollView();

            }
        }
        GUILayout.EndScrollView();

        GUILayout.EndArea();
    }

    /// <summary>
    /// Both joining and creating lead to the same scene change once Photon reports the room.
    /// </summary>
    private void OnJoinedRoom()
    {
        StartCoroutine(MoveToGameScene());
    }

    private void OnCreatedRoom()
    {
        Debug.Log("OnCreatedRoom");
        StartCoroutine(MoveToGameScene());
    }

    private void OnDisconnectedFromPhoton()
    {
        Debug.Log("Disconnected from Photon.");
    }

    /// <summary>
    /// Clearing gogogo brings the lobby back so that the player can pick another room.
    /// </summary>
    private void OnPhotonJoinRoomFailed()
    {
        Debug.Log("OnPhotonJoinRoomFailed");
        this.gogogo = false;
    }

    private void OnFailedToConnectToPhoton(object parameters)
    {
        this.connectFailed = true;
        Debug.Log("OnFailedToConnectToPhoton. StatusCode: " + parameters);
    }


    /// <summary>
    /// Waits frame by frame until Photon reports a room. It then pauses Photon message dispatch so
    /// that nothing is handled while scenes load, reloads this scene so Start runs again with the
    /// room set, and adds the stage scene. For example, StageY "E05" loads "bbE05".
    /// </summary>
    private IEnumerator MoveToGameScene()
    {
        while (PhotonNetwork.room == null)
        {
            yield return 0;
        }

        // Move to "bbXx" scene
        PhotonNetwork.isMessageQueueRunning = false;

        Application.LoadLevel(Application.loadedLevelName);
        Application.LoadLevelAdditive("bb" + StageY);
    }

    /// <summary>
    /// Public entry for other code to close the Photon connection; OnDisconnectedFromPhoton logs
    /// the result.
    /// </summary>
    public void DisconnectFromPhotonNow()
    {
        Debug.Log("Disconnecting from Photon.");
        PhotonNetwork.Disconnect();
    }



    /// <summary>
    /// Fills the 258 place names, indexed 0 to 257 in alphabetical order, which DoMyWindowPlace
    /// lists as buttons and stores on selection.
    /// </summary>
    private void StartX()
    {
        places = new string[258];

        places[0] = "Afghanistan";
        places[1] = "Akrotiri";
        places[2] = "Albania";
        places[3] = "Algeria";
        places[4] = "American Samoa";
        places[5] = "Andorra";
        places[6] = "Angola";
        places[7] = "Anguilla";
        places[8] = "Antarctica";
        places[9] = "Antigua and Barbuda";
        places[10] = "Argentina";
        places[11] = "Armenia";
        places[12] = "Aruba";
        places[13] = "Ashmore &Cartier Is.";
        places[14] = "Australia";
        places[15] = "Austria";
        places[16] = "Azerbaijan";
        places[17] = "Bahamas";
        places[18] = "Bahrain";
        places[19] = "Bangladesh";
        places[20] = "Barbados";
        places[21] = "Bassas da India";
        places[22] = "Belarus";
        places[23] = "Belgium";
        places[24] = "Belize";
        places[25] = "Benin";
        places[26] = "Bermuda";
        places[27] = "Bhutan";
        places[28] = "Bolivia";
        places[29] = "Bosnia & Herzegovina";
        places[30] = "Botswana";
        places[31] = "Bouvet Island";
        places[32] = "Brazil";
        places[33] = "British Indian Ocean";
        places[34] = "British Virgin Is.";
        places[35] = "Brunei";
        places[36] = "Bulgaria";
        places[37] = "Burkina Faso";
        places[38] = "Burma";
        places[39] = "Burundi";
        places[40] = "Cambodia";
        places[41] = "Cameroon";
        places[42] = "Canada";
        places[43] = "Cape Verde";
        places[44] = "Cayman Islands";
        places[45] = "Central African Rep.";
        places[46] = "Chad";
        places[47] = "Chile";
        places[48] = "China";
        places[49] = "Christmas Island";
        places[50] = "Clipperton Island";
        places[51] = "Cocos (Keeling) Is.";
        places[52] = "Colombia";
        places[53] = "Comoros";
        places[54] = "Congo, Democ. Rep.";
        places[55] = "Congo, Republic ";
        places[56] = "Cook Islands";
        places[57] = "Coral Sea Islands";
        places[58] = "Costa Rica";
        places[59] = "Cote d'Ivoire";
        places[60] = "Croatia";
        places[61] = "Cuba";
        places[62] = "Cyprus";
        places[63] = "Czech Republic";
        places[64] = "Denmark";
        places[65] = "Dhekelia";
        places[66] = "Djibouti";
        places[67] = "Dominica";
        places[68] = "Dominican Republic";
        places[69] = "Ecuador";
        places[70] = "Egypt";
        places[71] = "El Salvador";
        places[72] = "Equatorial Guinea";
        places[73] = "Eritrea";
        places[74] = "Estonia";
        places[75] = "Ethiopia";
        places[76] = "Europa Island";
        places[77] = "Falkland (Malvinas)";
        places[78] = "Faroe Islands";
        places[79] = "Fiji";
        places[80] = "Finland";
        places[81] = "France";
        places[82] = "French Guiana";
        places[83] = "French Polynesia";
        places[84] = "French S. & Antarct.";
        places[85] = "Gabon";
        places[86] = "Gambia";
        places[87] = "Gaza Strip";
        places[88] = "Georgia";
        places[89] = "Germany";
        places[90] = "Ghana";
        places[91] = "Gibraltar";
        places[92] = "Glorioso Islands";
        places[93] = "Greece";
        places[94] = "Greenland";
        places[95] = "Grenada";
        places[96] = "Guadeloupe";
        places[97] = "Guam";
        places[98] = "Guatemala";
        places[99] = "Guernsey";
        places[100] = "Guinea";
        places[101] = "Guinea-Bissau";
        places[102] = "Guyana";
        places[103] = "Haiti";
        places[104] = "Heard & McDonald Is.";
        places[105] = "Honduras";
        places[106] = "Hong Kong";
        places[107] = "Hungary";
        places[108] = "Iceland";
        places[109] = "India";
        places[110] = "Indonesia";
        places[111] = "Iran";
        places[112] = "Iraq";
        places[113] = "Ireland";
        places[114] = "Isle of Man";
        places[115] = "Israel";
        places[116] = "Italy";
        places[117] = "Jamaica";
        places[118] = "Jan Mayen";
        places[119] = "Japan";
        places[120] = "Jersey";
        places[121] = "Jordan";
        places[122] = "Juan de Nova Island";
        places[123] = "Kazakhstan";
        places[124] = "Kenya";
        places[125] = "Kiribati";
        places[126] = "Korea, North";
        places[127] = "Korea, South";
        places[128] = "Kuwait";
        places[129] = "Kyrgyzstan";
        places[130] = "Laos";
        places[131] = "Latvia";
        places[132] = "Lebanon";
        places[133] = "Lesotho";
        places[134] = "Liberia";
        places[135] = "Libya";
        places[136] = "Liechtenstein";
        places[137] = "Lithuania";
        places[138] = "Luxembourg";
        places[139] = "Macau";
        places[140] = "Macedonia";
        places[141] = "Madagascar";
        places[142] = "Malawi";
        places[143] = "Malaysia";
        places[144] = "Maldives";
        places[145] = "Mali";
        places[146] = "Malta";
        places[147] = "Marshall Islands";
        places[148] = "Martinique";
        places[149] = "Mauritania";
        places[150] = "Mauritius";
        places[151] = "Mayotte";
        places[152] = "Mexico";
        places[153] = "Micronesia";
        places[154] = "Moldova";
        places[155] = "Monaco";
        places[156] = "Mongolia";
        places[157] = "Montserrat";
        places[158] = "Morocco";
        places[159] = "Mozambique";
        places[160] = "Namibia";
        places[161] = "Nauru";
        places[162] = "Navassa Island";
        places[163] = "Nepal";
        places[164] = "Netherlands";
        places[165] = "Netherlands Antilles";
        places[166] = "New Caledonia";
        places[167] = "New Zealand";
        places[168] = "Nicaragua";
        places[169] = "Niger";
        places[170] = "Nigeria";
        places[171] = "Niue";
        places[172] = "Norfolk Island";
        places[173] = "Northern Mariana Is.";
        places[174] = "Norway";
        places[175] = "Oman";
        places[176] = "Pakistan";
        places[177] = "Palau";
        places[178] = "Palestine ";
        places[179] = "Panama";
        places[180] = "Papua New Guinea";
        places[181] = "Paracel Islands";
        places[182] = "Paraguay";
        places[183] = "Peru";
        places[184] = "Philippines";
        places[185] = "Pitcairn Islands";
        places[186] = "Poland";
        places[187] = "Portugal";
        places[188] = "Puerto Rico";
        places[189] = "Qatar";
        places[190] = "Reunion";
        places[191] = "Romania";
        places[192] = "Russia";
        places[193] = "Rwanda";
        places[194] = "S.Georgia &Sandw.Is.";
        places[195] = "Saint Helena";
        places[196] = "Saint Kitts & Nevis";
        places[197] = "Saint Lucia";
        places[198] = "Saint Pierre&Miquel.";
        places[199] = "Samoa";
        places[200] = "San Marino";
        places[201] = "Sao Tome & Principe";
        places[202] = "Saudi Arabia";
        places[203] = "Senegal";
        places[204] = "Serbia & Montenegro";
        places[205] = "Seychelles";
        places[206] = "Sierra Leone";
        places[207] = "Singapore";
        places[208] = "Slovakia";
        places[209] = "Slovenia";
        places[210] = "Solomon Islands";
        places[211] = "Somalia";
        places[212] = "South Africa";
        places[213] = "Spain";
        places[214] = "Spratly Islands";
        places[215] = "Sri Lanka";
        places[216] = "St. Vincent &Grenad.";
        places[217] = "Sudan";
        places[218] = "Suriname";
        places[219] = "Svalbard";
        places[220] = "Swaziland";
        places[221] = "Sweden";
        places[222] = "Switzerland";
        places[223] = "Syria";
        places[224] = "Taiwan";
        places[225] = "Tajikistan";
        places[226] = "Tanzania";
        places[227] = "Thailand";
        places[228] = "Timor-Leste";
        places[229] = "Togo";
        places[230] = "Tokelau";
        places[231] = "Tonga";
        places[232] = "Trinidad and Tobago";
        places[233] = "Tromelin Island";
        places[234] = "Tunisia";
        places[235] = "Turkey";
        places[236] = "Turkmenistan";
        places[237] = "Turks & Caicos Is.";
        places[238] = "Tuvalu";
        places[239] = "Uganda";
        places[240] = "Ukraine";
        places[241] = "United Arab Emirates";
        places[242] = "United Kingdom";
        places[243] = "United States";
        places[244] = "Uruguay";
        places[245] = "Uzbekistan";
        places[246] = "Vanuatu";
        places[247] = "Vatican (Holy See)";
        places[248] = "Venezuela";
        places[249] = "Vietnam";
        places[250] = "Virgin Islands";
        places[251] = "Wake Island";
        places[252] = "Wallis and Futuna";
        places[253] = "West Bank";
        places[254] = "Western Sahara";
        places[255] = "Yemen";
        places[256] = "Zambia";
        places[257] = "Zimbabwe";

    }


}
