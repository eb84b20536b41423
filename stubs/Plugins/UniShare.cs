// Stand-in of the UniShare plug-in (Facebook/Twitter sign-in and sharing): never signed in; every call
// answers through OnCallBack, a frame later, with a failure. No sign-in service here.
using System;
using System.Collections;
using UnityEngine;

namespace UniShare
{
    public enum ReturnType { FAILED }
    public class ResponseResult { public ReturnType returnType; public string description; }

    public abstract class Service
    {
        public event Action<ResponseResult> OnCallBack;
        public bool IsBinded { get { return false; } }
        public void Authorize() { Fail("authorize"); }
        public void Logout() { Fail("logout"); }

        protected void Fail(string what)
        {
            Engine.Log("UniShare: " + GetType().Name + " " + what + " failed (not signed in, no service here)");
            var res = new ResponseResult { returnType = ReturnType.FAILED, description = " not signed in" };
            if (OnCallBack == null) return;
            foreach (Action<ResponseResult> h in OnCallBack.GetInvocationList())
                if (!(h.Target is MonoBehaviour b)) h(res);
                else if (b && b.gameObject.activeInHierarchy) b.StartCoroutine(Later(b, h, res));
        }

        static IEnumerator Later(MonoBehaviour b, Action<ResponseResult> h, ResponseResult res)
        {
            yield return null;
            if (b) h(res);
        }
    }
}

public class Facebook : UniShare.Service
{
    public static readonly Facebook instance = new Facebook();
    public void ShareWithImage(string message, string link, string title, string caption, string description, string image) { Fail("share"); }
}

public class Twitter : UniShare.Service
{
    public static readonly Twitter instance = new Twitter();
    public void ShareWithImage(string message, string image) { Fail("share"); }
}
