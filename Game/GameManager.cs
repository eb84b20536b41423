/*
 * Sets up one fight scene over Photon. On Start it reads local PlayerPrefs values, each passed
 * through DeEnCryp.DeMd5XXSum, and counts the room's players. AwakeX then makes this client a
 * viewer, spawns fighter A at CubeA, or spawns fighter B at CubeB; in offline mode it also adds a
 * CPU fighter at CubeB. Match settings come from room custom properties online, or from
 * PlayerPrefs offline, and are written onto the AB component found on DummyCam through ABm. Most
 * Photon callbacks re-run InfoRefresh on every client through buffered RPCs on PV0, and leaving or
 * losing the connection loads a scene chosen by tournamentID.
 */
using System;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : Photon.MonoBehaviour
{
    public Transform playerPrefab;

    /// <summary>
    /// Set in Start from the DummyCam object; AwakeX and InfoRefresh write into it, so Start must
    /// run before either of them.
    /// </summary>
    private AB ABm;
    private GameObject Opp;
    private GameObject ObjPos;
    private GameObject ObjDummy;

    /// <summary>
    /// This object's own PhotonView, assigned in MyMethod; the callbacks below send InfoRefresh
    /// through it, so they rely on MyMethod having run.
    /// </summary>
    public PhotonView PV0;
    /// <summary>
    /// Holds the spawned fighter's PhotonView after AwakeX, and this object's own view only briefly
    /// while FullFighterNow is sent; TimeSync sends through whatever it holds.
    /// </summary>
    public PhotonView PV;
    public GUIText guiPlayers;

    /// <summary>
    /// Set by the buffered FullFighterNow RPC once fighter B spawns, so a client that joins later
    /// also receives it and AwakeX makes that client a viewer.
    /// </summary>
    public bool FullFighter = false;
    /// <summary>
    /// cntplayers follows the live count on each InfoRefresh, while cntplayersX is a snapshot taken
    /// once in MyMethod that decides AwakeX's branch.
    /// </summary>
    public int cntplayers = 0;
    public int cntplayersX = 0;
    public int tournamentID = 0;
    private string ID;
    private string PicIndex;
    /// <summary>
    /// Keeps the first spawned fighter, because in offline mode Opp is later overwritten by the CPU
    /// fighter.
    /// </summary>
    private GameObject OppA;

    /// <summary>
    /// Runs locally from MyMethod and on every client through buffered RPCs, so a client joining
    /// later also recounts when the buffer replays.
    /// </summary>
    [RPC]
    private void InfoRefresh()
    {
        // Counts the entries of PhotonNetwork.playerList, so the result equals its length; a room
        // of two shows "Player(s): 2".
        cntplayers = 0;
        foreach (PhotonPlayer pp in PhotonNetwork.playerList)
        {
            cntplayers = cntplayers + 1;
        }
        ABm.cntplayers = cntplayers;
        guiPlayers.text = "Player(s): " + cntplayers;
    }

    [RPC]
    private void FullFighterNow()
    {
        FullFighter = true;
    }

    public void Start()
    {
        // ID and PicIndex are read once here and later sent to the other clients with OppIDData.
        ID = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21"));
        PicIndex = (PlayerPrefs.GetString("101")).ToString();
        ObjDummy = GameObject.Find("DummyCam");
        ABm = ObjDummy.GetComponent<AB>();

        // MyMethod runs as a coroutine so it can wait a frame before AwakeX; TimeSync first runs
        // after 15 seconds and then every 9 seconds.
        StartCoroutine(MyMethod());
        InvokeRepeating("TimeSync", 15.0f, 9.0f);

    }

    void TimeSync()
    {
        // Only the master client sends, and only while ABm.blb_timer is true, so the other clients
        // take one shared value of ABm.X; buffering also replays it to clients that join later.
        if (PhotonNetwork.isMasterClient && ABm.blb_timer)
        {
            PV.RPC("TimeSync", PhotonTargets.OthersBuffered, ABm.X);
        }
    }

    IEnumerator MyMethod()
    {
        // Without a connection, the scene before this one in build order is loaded and setup
        // stops.
        if (!PhotonNetwork.connected)
        {
            Application.LoadLevel(Application.loadedLevel - 1);
            yield break;
        }
        PV0 = GetComponent<PhotonView>();
        InfoRefresh();

        // With the message queue running, incoming RPCs, including buffered ones, are dispatched;
        // the one-frame yield below lets them arrive before AwakeX reads FullFighter.
        PhotonNetwork.isMessageQueueRunning = true;

        cntplayersX = cntplayers;

        // Only a client that sees exactly two players rewrites the room properties: each existing
        // value is copied, "lock" becomes "1", and "status" names this user and place.
        if (cntplayersX == 2)
        {
            string[] roomPropsInLobby = { "code", "player", "fighter", "level", "from", "stage", "round", "bonus", "type", "OS", "lock", "status", "fight" };

            System.Collections.Hashtable customRoomProperties = new System.Collections.Hashtable();
            customRoomProperties.Add("code", PhotonNetwork.room.customProperties["code"]);
            customRoomProperties.Add("player", PhotonNetwork.room.customProperties["player"]);
            customRoomProperties.Add("fighter", PhotonNetwork.room.customProperties["fighter"]);
            customRoomProperties.Add("level", PhotonNetwork.room.customProperties["level"]);
            customRoomProperties.Add("from", PhotonNetwork.room.customProperties["from"]);
            customRoomProperties.Add("stage", PhotonNetwork.room.customProperties["stage"]);
            customRoomProperties.Add("round", PhotonNetwork.room.customProperties["round"]);
            customRoomProperties.Add("bonus", PhotonNetwork.room.customProperties["bonus"]);
            customRoomProperties.Add("type", PhotonNetwork.room.customProperties["type"]);
            customRoomProperties.Add("OS", PhotonNetwork.room.customProperties["OS"]);
            customRoomProperties.Add("lock", "1");
            customRoomProperties.Add("status", "Fighting with " + (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"))).ToString() + " from " + (PlayerPrefs.GetString("Place")).ToString());
            customRoomProperties.Add("fight", PhotonNetwork.room.customProperties["fight"]);
            PhotonNetwork.room.SetCustomProperties(customRoomProperties);
        }

        yield return null;
        AwakeX();
    }
    /// <summary>
    /// Maps a fighter tag to one PlayerPrefs entry, keys "01" to "08" in case order, and returns
    /// that value after DeEnCryp.DeMd5XXSum; any other tag returns "0". Callers int.Parse the
    /// result, so stored values must parse as integers.
    /// </summary>
    private string InjuredbyOpp(string fightertag)
    {
        string thisFightertag = "0";
        switch (fightertag)
        {
            case "Player_I":
                {
                    thisFightertag = (DeEnCryp.DeMd5XXSum((PlayerPrefs.GetString("01")).ToString())).ToString();
                    break;
                }
            case "Player_D":
                {
                    thisFightertag = (DeEnCryp.DeMd5XXSum((PlayerPrefs.GetString("02")).ToString())).ToString();
                    break;
                }
            case "Player_A":
                {
                    thisFightertag = (DeEnCryp.DeMd5XXSum((PlayerPrefs.GetString("03")).ToString())).ToString();
                    break;
                }
            case "Player_R":
                {
                    thisFightertag = (DeEnCryp.DeMd5XXSum((PlayerPrefs.GetString("04")).ToString())).ToString();
                    break;
                }
            case "Player_Tomo":
                {
                    thisFightertag = (DeEnCryp.DeMd5XXSum((PlayerPrefs.GetString("05")).ToString())).ToString();
                    break;
                }
            case "Player_Big":
                {
                    thisFightertag = (DeEnCryp.DeMd5XXSum((PlayerPrefs.GetString("06")).ToString())).ToString();
                    break;
                }
            case "Player_Kururu":
                {
                    thisFightertag = (DeEnCryp.DeMd5XXSum((PlayerPrefs.GetString("07")).ToString())).ToString();
                    break;
                }
            case "Player_Marcus":
                {
                    thisFightertag = (DeEnCryp.DeMd5XXSum((PlayerPrefs.GetString("08")).ToString())).ToString();
                    break;
                }
        }
        return thisFightertag;
    }

    /// <summary>
    /// Chooses the role from cntplayersX and FullFighter: more than two players, or a full room,
    /// gives a viewer; one player spawns fighter A; any other count, two or zero, spawns fighter B
    /// and sets FullFighter everywhere. It then fills ABm and finally asks DummyCam to run
    /// GameCodeShow and StageCenter.
    /// </summary>
    public void AwakeX()
    {

        if (cntplayersX > 2 || FullFighter)
        {
            // Returning here skips all match setup below, including tournamentID.
            ABm.Viewer = true;
            DisconnectFromPhotonNow();
            return;
        }
        else if (cntplayersX == 1)
        {
            ABm.RightControl = false;
            ObjPos = GameObject.Find("CubeA");
            ABm.MainCharacter = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp")));
            // Instantiating through PhotonNetwork creates the fighter on every client, and PV then
            // addresses it.
            Opp = PhotonNetwork.Instantiate(ABm.MainCharacter, ObjPos.transform.position, ObjPos.transform.rotation, 0);
            OppA = Opp;
            PV = Opp.GetComponent<PhotonView>();
            if (!PhotonNetwork.offlineMode)
            {
                // Buffered to all, so clients that join later still rename this fighter FighterA
                // with CameraA; the last argument is the room's "level" property.
                PV.RPC("ChangeCamObjName", PhotonTargets.AllBuffered, "CameraA", "FighterA", (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"))).ToString(), (PlayerPrefs.GetString("Place")).ToString(), PhotonNetwork.room.customProperties["level"].ToString());
                PV.RPC("InjuredCurrentX", PhotonTargets.AllBuffered, InjuredbyOpp(Opp.tag));
                PV.RPC("OppIDData", PhotonTargets.OthersBuffered, ID, PicIndex, ABm.MainCharacter);
                ABm.Level = int.Parse(PhotonNetwork.room.customProperties["level"].ToString());
                // For example, Level 3 gives Slive 51.
                ABm.Slive = ((ABm.Level) * 17);
                // A room "type" of "0" turns LevelUp on and any other value turns it off; "-1"
                // also sets FreetoFight to "!".
                if (PhotonNetwork.room.customProperties["type"].ToString() == "0")
                {
                    ABm.LevelUp = true;
                }
                else
                {
                    ABm.LevelUp = false;
                }

                ABm.OrgFighterNameA = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"))).ToString();
                ABm.OrgFighterPlaceA = (PlayerPrefs.GetString("Place")).ToString();

                ABm.StageSt = PhotonNetwork.room.customProperties["stage"].ToString();
                if (PhotonNetwork.room.customProperties["type"].ToString() == "-1")
                {
                    ABm.FreetoFight = "!";
                }
            }
            else
            {
                // Offline, the same handlers are called on the fighter directly with SendMessage
                // instead of RPCs, and the object is named here.
                Opp.SendMessage("ChangeCamObjNameOffline", (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("OppL"))).ToString());
                Opp.SendMessage("InjuredCurrentX", InjuredbyOpp(Opp.tag));
                Opp.name = "FighterA";

                ABm.PhotonNetworkofflineMode = true;
                ABm.Level = int.Parse((DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("OppL"))).ToString());
                ABm.Slive = ((ABm.Level) * 17);
                ABm.LevelA = ABm.Level;
                ABm.LevelUp = false;

                ABm.OrgFighterNameA = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"))).ToString();
                ABm.OrgFighterPlaceA = (PlayerPrefs.GetString("Place")).ToString();

                ABm.var_159_int = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("159")));
                    
                // "126" is checked before "127", so when both parse above zero only LevelUpOff is
                // set; both flags stay false unless one parses above zero.
                if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("126"))) > 0)
                {
                    ABm.LevelUpOff = true;
                    ABm.SeqFightOff = false;
                }
                else if (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("127"))) > 0)
                {
                    ABm.LevelUpOff = false;
                    ABm.SeqFightOff = true;
                }
                else
                {
                    ABm.LevelUpOff = false;
                    ABm.SeqFightOff = false;
                }
            }
        }
        else
        {
            ABm.RightControl = true;
            ObjPos = GameObject.Find("CubeB");
            ABm.MainCharacter = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp")));
            Opp = PhotonNetwork.Instantiate(ABm.MainCharacter, ObjPos.transform.position, Quaternion.identity, 0);
            // PV first points at this object's view to broadcast FullFighterNow, then at the
            // fighter's view for the fighter RPCs.
            PV = GetComponent<PhotonView>();
            PV.RPC("FullFighterNow", PhotonTargets.AllBuffered);
            PV = Opp.GetComponent<PhotonView>();

            // For a type below 2, including "0" and "-1", fighter B's shown level comes from
            // PlayerPrefs "91"; from 2 upward it is the room's "level" property.
            if (int.Parse(PhotonNetwork.room.customProperties["type"].ToString()) < 2)
            {
                PV.RPC("ChangeCamObjName", PhotonTargets.AllBuffered, "CameraB", "FighterB", (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"))).ToString(), (PlayerPrefs.GetString("Place")).ToString(), (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("91"))).ToString());
            }
            else
            {
                PV.RPC("ChangeCamObjName", PhotonTargets.AllBuffered, "CameraB", "FighterB", (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"))).ToString(), (PlayerPrefs.GetString("Place")).ToString(), PhotonNetwork.room.customProperties["level"].ToString());
            }
            PV.RPC("InjuredCurrentX", PhotonTargets.AllBuffered, InjuredbyOpp(Opp.tag));
            PV.RPC("OppIDData", PhotonTargets.OthersBuffered, ID, PicIndex, ABm.MainCharacter);
            ABm.Level = int.Parse(PhotonNetwork.room.customProperties["level"].ToString());
            ABm.Slive = ((ABm.Level) * 17);
            if (PhotonNetwork.room.customProperties["type"].ToString() == "0")
            {
                ABm.LevelUp = true;
            }
            else
            {
                ABm.LevelUp = false;
            }

            ABm.OrgFighterNameB = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"))).ToString();
            ABm.OrgFighterPlaceB = (PlayerPrefs.GetString("Place")).ToString();

            // A "115" value of "1" hides the room from the lobby listing once fighter B has
            // joined.
            if ((DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("115"))) == "1")
            {
                PhotonNetwork.room.visible = false;
            }
            ABm.StageSt = PhotonNetwork.room.customProperties["stage"].ToString();
            if (PhotonNetwork.room.customProperties["type"].ToString() == "-1")
            {
                ABm.FreetoFight = "!";
            }
        }
        // Runs after the branch above, adds the CPU fighter at CubeB, and overwrites Opp, which is
        // why OppA is kept.
        if (PhotonNetwork.offlineMode)
        {
            ObjPos = GameObject.Find("CubeB");
            Opp = PhotonNetwork.Instantiate((DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("OppOpp"))), ObjPos.transform.position, Quaternion.identity, 0);
            PV = GetComponent<PhotonView>();
            PV.RPC("FullFighterNow", PhotonTargets.AllBuffered);
            PV = Opp.GetComponent<PhotonView>();

            Opp.SendMessage("ChangeCamObjNameOffline", (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("OppOppL"))).ToString());
            Opp.name = "FighterB";

            ABm.LevelB = int.Parse(((DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("OppOppL"))).ToString()));
            ABm.OrgFighterNameB = " BBVS A.I.";
            ABm.OrgFighterPlaceB = "CPU";

            if ((DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("115"))) == "1")
            {
                PhotonNetwork.room.visible = false;
            }
            ABm.StageSt = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("S"))).ToString();
        }
        if (!PhotonNetwork.offlineMode)
        {
            ABm.PlayerIDSt = ID;
            // The injury value is looked up again from the fighter's tag and parsed to an int
            // before LevelofKOinjured.
            ABm.InjuredCurrentLevel = ABm.LevelofKOinjured(int.Parse(InjuredbyOpp(Opp.tag)));
            ABm.ShowInjured();
            // A "89" value of "1" forces LevelUp on, whatever the room type set earlier.
            if ((DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("89")).ToString()) == "1")
            {
                ABm.LevelUp = true;
            }
            ABm.XRounds = int.Parse(PhotonNetwork.room.customProperties["round"].ToString());
            // For example, a "round" property of 3 gives X = 180.
            ABm.X = ABm.XRounds * 60;
            ABm.cntplayers = this.cntplayers;
            ABm.cntplayersX = this.cntplayersX;
            ABm.gameCode = (PhotonNetwork.room.customProperties["code"].ToString());
            // When "88" is "1", the room "type" is used as the tournament ID and "bonus" is read;
            // otherwise both are zero. Site keeps only the text before the first '~', so "a~b"
            // gives "a", and a string with no '~' is kept whole.
            if ((DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("88")).ToString()) == "1")
            {
                ABm.tournamentID = int.Parse(PhotonNetwork.room.customProperties["type"].ToString());
                string siteStr = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("198")));
                string[] SubStr = siteStr.Split('~');
                ABm.Site = SubStr[0];
                ABm.TourFinalBonus = int.Parse(PhotonNetwork.room.customProperties["bonus"].ToString());
            }
            else
            {
                ABm.tournamentID = 0;
                string siteStr = (DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("199")));
                string[] SubStr = siteStr.Split('~');
                ABm.Site = SubStr[0];
                ABm.TourFinalBonus = 0;
            }
            // Copied here because OnLeftRoom and OnDisconnectedFromPhoton read this field to
            // choose the next scene.
            this.tournamentID = ABm.tournamentID;
            ObjDummy.SendMessage("GameCodeShow");
        }
        else
        {
            ABm.PlayerIDSt = ID;
            ABm.InjuredCurrentLevel = ABm.LevelofKOinjured(int.Parse(InjuredbyOpp(OppA.tag)));
            ABm.ShowInjured();
            ABm.LevelUp = false;
            ABm.XRounds = int.Parse((DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("R"))).ToString());
            ABm.X = ABm.XRounds * 60;
            // Offline, both counts are fixed at 2, and no game code, tournament or bonus applies.
            ABm.cntplayers = 2;
            ABm.cntplayersX = 2;
            ABm.gameCode = string.Empty;
            ABm.tournamentID = 0;
            ABm.Site = "Solo";
            ABm.TourFinalBonus = 0;
            this.tournamentID = ABm.tournamentID;
            ObjDummy.SendMessage("GameCodeShow");
        }

        ObjDummy.SendMessage("StageCenter");
    }

    /// <summary>
    /// Buffered InfoRefresh lets the remaining clients recount; then a tournamentID of 0 reloads
    /// the current scene, and any other value loads "bbTourNowErr".
    /// </summary>
    public void OnLeftRoom()
    {
        Debug.Log("OnLeftRoom (local)");
        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);
        print("tournamentID:" + tournamentID);
        if (tournamentID == 0)
        {
                Application.LoadLevel(Application.loadedLevelName);
        }
        else
        {
                Application.LoadLevel("bbTourNowErr");
        }
    }

    /// <summary>
    /// After the master changes, counts are refreshed, and while still connected SendChatMessage is
    /// sent once to the new master and once to everyone.
    /// </summary>
    public void OnMasterClientSwitched(PhotonPlayer player)
    {
        Debug.Log("OnMasterClientSwitched: " + player);
        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);

        if (PhotonNetwork.connected)
        {
            photonView.RPC("SendChatMessage", PhotonNetwork.masterClient, "Hi master! From:" + PhotonNetwork.player);
            photonView.RPC("SendChatMessage", PhotonTargets.All, "WE GOT A NEW MASTER: " + player + "=="+PhotonNetwork.masterClient+ " From:" + PhotonNetwork.player);
        }
    }

    /// <summary>
    /// Picks the next scene by tournamentID in the same way as OnLeftRoom.
    /// </summary>
    public void OnDisconnectedFromPhoton()
    {
        Debug.Log("OnDisconnectedFromPhoton");
        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);
        print("tournamentIDX:" + tournamentID);
        if (tournamentID == 0)
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
        else
        {
            Application.LoadLevel("bbTourNowErr");
        }
        PhotonNetwork.LeaveRoom();
    }

    /// <summary>
    /// Each join, leave, room-list or connection event re-runs InfoRefresh everywhere through PV0;
    /// because the call is buffered, it is also replayed to later joiners.
    /// </summary>
    public void OnPhotonPlayerConnected(PhotonPlayer player)
    {
        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);
        Debug.Log("OnPhotonPlayerConnected: " + player);
    }
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {

        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);
        Debug.Log("OnPlayerDisconneced: " + player);
    }

    public void OnReceivedRoomList()
    {
        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);
        Debug.Log("OnReceivedRoomList");
    }
    public void OnReceivedRoomListUpdate()
    {
        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);
        Debug.Log("OnReceivedRoomListUpdate");
    }

    public void OnConnectedToPhoton()
    {
        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);
        Debug.Log("OnConnectedToPhoton");
    }
    public void OnFailedToConnectToPhoton()
    {
        PV0.RPC("InfoRefresh", PhotonTargets.AllBuffered);
        Debug.Log("OnFailedToConnectToPhoton");
    }

    public void OnPhotonInstantiate(PhotonMessageInfo info)
    {
        Debug.Log("OnPhotonInstantiate " + info.sender);
    }

    /// <summary>
    /// Leaves the room before disconnecting; AwakeX uses this to remove viewer clients.
    /// </summary>
    public void DisconnectFromPhotonNow()
    {
        Debug.Log("Disconnecting from Photon.");
        PhotonNetwork.LeaveRoom();
        PhotonNetwork.Disconnect();
    }
}
