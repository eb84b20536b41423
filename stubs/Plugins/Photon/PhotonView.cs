// Stand-in of Photon PUN: views, RPCs, players, rooms; in-process, no network is used. An RPC runs
// on this client only: All, AllBuffered, MasterClient (this client) at once; Others reach nobody.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

// Marks the methods that PhotonView.RPC may call.
[AttributeUsage(AttributeTargets.Method)]
public class RPC : Attribute { }

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}

public class PhotonView : Photon.MonoBehaviour
{
    // 1..999: a scene view; player id * 1000 + n: a view that PhotonNetwork.Instantiate made.
    public int viewID { get; set; }
    public bool isMine { get { return viewID >= 1000 || PhotonNetwork.isMasterClient; } }

    void Awake() { if (viewID == 0) viewID = PhotonNetwork.NextSceneViewId(); }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (PhotonNetwork.CanSendRpc(methodName) && target != PhotonTargets.Others && target != PhotonTargets.OthersBuffered)
            Execute(methodName, parameters ?? new object[0]);
    }

    public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
    {
        if (PhotonNetwork.CanSendRpc(methodName) && targetPlayer == PhotonNetwork.player)
            Execute(methodName, parameters ?? new object[0]);
    }

    // Calls the [RPC] method of that name whose parameters fit, on each MonoBehaviour of this object;
    // a last PhotonMessageInfo parameter gets one; an IEnumerator result starts as a coroutine there.
    void Execute(string name, object[] args)
    {
        int calls = 0;
        foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
            for (Type t = mb.GetType(); t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
            {
                object[] a = null;
                MethodInfo m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    x => x.Name == name && Attribute.IsDefined(x, typeof(RPC)) && (a = Fit(x, args)) != null);
                if (m == null) continue;
                object r = null;
                try { r = m.Invoke(mb, a); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
                calls++;
                break;
            }
        if (calls == 0)
            Debug.LogError("PhotonView " + viewID + " (" + gameObject.name + ") has no [RPC] method " + name + " taking these " + args.Length + " argument(s)");
    }

    static object[] Fit(MethodInfo m, object[] args)
    {
        ParameterInfo[] ps = m.GetParameters();
        object[] a = args;
        if (ps.Length == args.Length + 1 && ps[args.Length].ParameterType == typeof(PhotonMessageInfo))
        {
            a = new object[ps.Length];
            args.CopyTo(a, 0);
            a[args.Length] = new PhotonMessageInfo(PhotonNetwork.player);
        }
        if (ps.Length != a.Length) return null;
        for (int i = 0; i < a.Length; i++)
            if (a[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(a[i])) return null;
        return a;
    }
}

// There is one player: this client (id 1), master client of every room it is in.
public class PhotonPlayer
{
    public int ID { get { return 1; } }
    public string name = "";
    public override string ToString() { return string.IsNullOrEmpty(name) ? "#" + ID.ToString("00") : name; }
}

public class PhotonMessageInfo
{
    public PhotonPlayer sender { get; private set; }
    internal PhotonMessageInfo(PhotonPlayer sender) { this.sender = sender; }
}

// A room as the lobby lists it: the properties named for the lobby, copied when the list was taken.
public class RoomInfo
{
    public string name { get; internal set; }
    public int playerCount { get; internal set; }
    public bool visible { get; set; }
    public Hashtable customProperties { get; internal set; }
    internal RoomInfo() { }
}

public class Room : RoomInfo
{
    internal readonly bool open;
    internal readonly int maxPlayers;
    readonly string[] lobbyProps;

    internal Room(string name, Hashtable props, bool visible, bool open, int maxPlayers, string[] lobbyProps)
    {
        this.name = name;
        customProperties = props == null ? new Hashtable() : new Hashtable(props);
        this.visible = visible;
        this.open = open;
        this.maxPlayers = maxPlayers;
        this.lobbyProps = lobbyProps ?? new string[0];
    }

    // Merges the given properties; a null value removes its key.
    public void SetCustomProperties(Hashtable props)
    {
        foreach (DictionaryEntry e in props)
            if (e.Value == null) customProperties.Remove(e.Key); else customProperties[e.Key] = e.Value;
    }

    internal RoomInfo Listed()
    {
        Hashtable listed = new Hashtable();
        foreach (string k in lobbyProps) if (customProperties.ContainsKey(k)) listed[k] = customProperties[k];
        return new RoomInfo { name = name, playerCount = playerCount, visible = visible, customProperties = listed };
    }
}
