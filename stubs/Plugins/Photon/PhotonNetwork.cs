// Stand-in of Photon PUN (Photon Unity Networking): in-process, no network is used. Offline mode
// works as PUN documents it (a local room, callbacks at once); ConnectUsingSettings_tht "connects" to
// a lobby kept in this process, holding the rooms this process creates (still listed after their
// player leaves). No second player exists, so RPCs to Others reach nobody and the player-joined/left
// and master-switched callbacks never come. Callbacks go out as PUN sends them: SendMessage to every
// active GameObject with a MonoBehaviour; answers "from the server" come one frame later.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class PhotonNetwork
{
    // All the stand-in keeps; made anew when its helper object is gone (the engine was reset).
    class State
    {
        public GameObject driver;
        public bool offline, queueRunning = true;
        public ConnectionState conn = ConnectionState.Disconnected;
        public Room room;
        public readonly PhotonPlayer me = new PhotonPlayer();
        public readonly List<Room> lobby = new List<Room>();
        public readonly List<Action> queue = new List<Action>();
        public readonly List<GameObject> spawned = new List<GameObject>();
        public int sceneViews, playerViews;
    }
    static State st;
    static State S
    {
        get
        {
            if (st == null || !st.driver)
            {
                st = new State { driver = new GameObject("PhotonMono") };
                st.driver.AddComponent<Driver>();
                Object.DontDestroyOnLoad(st.driver);
            }
            return st;
        }
    }

    // Runs the answers "from the server" one frame after the call, while the message queue runs.
    class Driver : UnityEngine.MonoBehaviour
    {
        void Update()
        {
            State s = S;
            for (int n = s.queue.Count; n > 0 && s.queueRunning && s.queue.Count > 0; n--)
            {
                Action a = s.queue[0];
                s.queue.RemoveAt(0);
                a();
            }
        }
    }
    static void Later(Action a) { S.queue.Add(a); }

    static void Send(string message, object arg = null)
    {
        foreach (GameObject g in Object.FindObjectsOfType(typeof(UnityEngine.MonoBehaviour)).Select(c => ((Component)c).gameObject).Distinct().ToList())
            g.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
    }

    static bool online { get { return !S.offline && S.conn == ConnectionState.Connected; } }

    public static bool offlineMode
    {
        get { return S.offline; }
        set
        {
            State s = S;
            if (value == s.offline) return;
            if (value && s.conn == ConnectionState.Connected) { Debug.LogError("Can't start OFFLINE mode while connected!"); return; }
            s.conn = ConnectionState.Disconnected;
            s.offline = value;
            s.room = null;
            if (value) Send("OnConnectedToPhoton");
        }
    }
    public static bool connected { get { return S.offline || S.conn == ConnectionState.Connected; } }
    public static ConnectionState connectionState { get { return S.offline ? ConnectionState.Connected : S.conn; } }
    public static PhotonPlayer player { get { return S.me; } }
    public static string playerName { get { return S.me.name; } set { S.me.name = value; } }
    public static Room room { get { return S.room; } }
    public static bool isMasterClient { get { return S.offline || S.room != null; } }
    public static PhotonPlayer masterClient { get { return isMasterClient ? S.me : null; } }
    public static PhotonPlayer[] playerList { get { return connected ? new[] { S.me } : new PhotonPlayer[0]; } }
    public static int countOfPlayers { get { return online ? 1 : 0; } }
    public static int countOfRooms { get { return online ? S.lobby.Count : 0; } }
    public static bool isMessageQueueRunning { get { return S.queueRunning; } set { S.queueRunning = value; } }

    // The connect call of the project's copy of PUN; the address, port, app id and version select nothing here.
    public static void ConnectUsingSettings_tht(string serverAddress, int port, string appID, string gameVersion)
    {
        State s = S;
        offlineMode = false;
        if (s.conn != ConnectionState.Disconnected) { Debug.LogWarning("ConnectUsingSettings: already " + s.conn); return; }
        s.conn = ConnectionState.Connecting;
        Later(() =>
        {
            if (s.conn != ConnectionState.Connecting) return;
            s.conn = ConnectionState.Connected;
            Engine.Log("Photon stand-in: connected to the local lobby (no network)");
            Send("OnConnectedToPhoton");
            Later(JoinedLobby);
        });
    }
    static void JoinedLobby()
    {
        if (!online || S.room != null) return;
        Send("OnJoinedLobby");
        Send("OnReceivedRoomList");
    }

    public static RoomInfo[] GetRoomList()
    {
        return online ? S.lobby.Where(r => r.visible).Select(r => r.Listed()).ToArray() : new RoomInfo[0];
    }

    static bool CanEnter(string op)
    {
        if (connected && S.room == null) return true;
        Debug.LogError(op + " failed: " + (connected ? "already in a room" : "not connected"));
        return false;
    }
    static void Enter(Room r) { r.playerCount++; S.room = r; }

    public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties, string[] propsToListInLobby)
    {
        State s = S;
        if (!CanEnter("CreateRoom")) return;
        Room r = new Room(string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName, customRoomProperties, isVisible, isOpen, maxPlayers, propsToListInLobby);
        if (s.offline) { Enter(r); Send("OnCreatedRoom"); Send("OnJoinedRoom"); return; }
        Later(() =>
        {
            if (!online || s.room != null) return;
            s.lobby.RemoveAll(x => x.name == r.name);   // only an empty kept room can have the name
            s.lobby.Add(r);
            Enter(r);
            Send("OnCreatedRoom");
            Send("OnJoinedRoom");
        });
    }

    public static void JoinRoom(string roomName)
    {
        State s = S;
        if (!CanEnter("JoinRoom")) return;
        if (s.offline) { Enter(new Room(roomName, null, true, true, 0, null)); Send("OnJoinedRoom"); return; }
        Later(() =>
        {
            if (!online || s.room != null) return;
            Room r = s.lobby.Find(x => x.name == roomName);
            if (r == null || !r.open || (r.maxPlayers > 0 && r.playerCount >= r.maxPlayers)) { Send("OnPhotonJoinRoomFailed"); return; }
            Enter(r);
            Send("OnJoinedRoom");
        });
    }

    // Leaving a room destroys what this player instantiated in it, as PUN's clean-up does.
    static void Leave()
    {
        State s = S;
        s.room.playerCount--;
        s.room = null;
        foreach (GameObject g in s.spawned) if (g) Object.Destroy(g);
        s.spawned.Clear();
    }

    public static void LeaveRoom()
    {
        State s = S;
        Room r = s.room;
        if (r == null) { Debug.LogWarning("LeaveRoom: not in a room"); return; }
        if (s.offline) { Leave(); Send("OnLeftRoom"); return; }
        Later(() =>
        {
            if (s.room != r) return;
            Leave();
            Send("OnLeftRoom");
            Later(JoinedLobby);
        });
    }

    public static void Disconnect()
    {
        State s = S;
        if (s.offline)
        {
            s.offline = false;
            if (s.room != null) Leave();
            Send("OnDisconnectedFromPhoton");
            return;
        }
        if (s.conn != ConnectionState.Connected && s.conn != ConnectionState.Connecting) return;
        s.conn = ConnectionState.Disconnecting;
        Later(() =>
        {
            if (s.room != null) Leave();
            s.conn = ConnectionState.Disconnected;
            Send("OnDisconnectedFromPhoton");
        });
    }

    // From the prefab registry (Resources.Load); the prefab needs a PhotonView. Its views get this player's ids.
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        State s = S;
        GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
        string fail = !connected ? "not connected" : prefab == null ? "no prefab of this name" : prefab.GetComponent<PhotonView>() == null ? "the prefab has no PhotonView" : null;
        if (fail != null) { Debug.LogError("PhotonNetwork.Instantiate " + prefabName + " failed: " + fail); return null; }
        PhotonView[] views = prefab.GetComponentsInChildren<PhotonView>(true);
        foreach (PhotonView v in views) v.viewID = s.me.ID * 1000 + 1 + s.playerViews++ % 999;
        GameObject go = (GameObject)Object.Instantiate(prefab, position, rotation);
        foreach (PhotonView v in views) v.viewID = 0;
        s.spawned.Add(go);
        go.SendMessage("OnPhotonInstantiate", new PhotonMessageInfo(s.me), SendMessageOptions.DontRequireReceiver);
        return go;
    }

    internal static int NextSceneViewId() { return 1 + S.sceneViews++ % 999; }

    // RPCs go out only from inside a room, as in PUN.
    internal static bool CanSendRpc(string method)
    {
        if (S.room != null) return true;
        Debug.LogWarning("RPC " + method + " dropped: " + (connected ? "not in a room" : "not connected"));
        return false;
    }
}
