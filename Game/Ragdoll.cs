/*
 * Relays a networked fighter's ragdoll, hit, health and match events to other players through
 * Photon RPCs on the object's PhotonView. Awake starts polling until the scene's AB component
 * reports ready, then caches the hip transform and PhotonView that the RPC wrappers and per-frame
 * sync need. In Update, blb (ragdoll on) and blbV (velocity-angle mode) stream the hip pose, while
 * blb1, held open for 0.45 s by UpdateQuickPos, streams the root pose with the blood and power
 * values from BloodNow and PowerNow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Photon;


public class Ragdoll : Photon.MonoBehaviour  
{
    public PhotonView PV;
    public AB ABm;
    public ActiveRagdoll ARagdoll;

    public bool blb;
    public bool blbV;
    public bool blb1;
    public Transform Ohip;
    /// <summary>
    /// Set in Start when no DummyCam exists; GetPhonton then never reaches AB, so PV and Ohip stay
    /// unset while the polling keeps repeating without effect.
    /// </summary>
    public bool Alone;
    public float xBlood = 999;
    public float xPower = 999;



    void Start()
    {
        GameObject G1 = GameObject.Find("DummyCam");
        if (!G1)
        {
            Alone = true;
        }
    }
    void Awake()
    {
        ARagdoll = gameObject.GetComponent<ActiveRagdoll>();
        InvokeRepeating("GetPhonton", 0.2f, 1.5f);
    }
    void GetPhonton()//preload
    {
        if (!Alone)
        {
            ABm = GameObject.Find("DummyCam").GetComponent<AB>();
            if (ABm.go)
            {
                Ohip = FindChild(gameObject,"Body/Hip");
                PV = gameObject.GetComponent<PhotonView>();
                // Only the owning client schedules the 0.45 s root-pose bursts, every 1.5 s after
                // a 1 s delay.
                if (PV.isMine)
                {
                    InvokeRepeating("CallUpdateQuickPos", 1f, 1.5f);
                    gameObject.SendMessage("HitbodyNone", SendMessageOptions.DontRequireReceiver);
                
                }

                // Polling stops only once AB is ready; until then PV and Ohip stay unset and each
                // poll retries.
                CancelInvoke("GetPhonton");

            }
        }
    }
    Transform FindChild(GameObject father, string part)
    {
        Transform part2 = father.transform.Find(part);
        if (part2)
        {
            return part2;
        }
        else
        {
            return null;
        }
    }
    void Update()
    {
        UpdateY();
        UpdateYY();
        if (Input.GetKeyDown(KeyCode.S) == true)
        {
            SlowMotionSwitchX();
        }
    }
    public void SlowMotionSwitchX()
    {
       
            // Online, only the owner broadcasts the toggle to all clients; offline, no RPC is sent
            // and only the object named FighterA calls the handler on itself.
            if (!ABm.PhotonNetworkofflineMode)
            {
                if(PV.isMine)
                {
                    PV.RPC("SlowMotionSwitchXMe", PhotonTargets.All);
                }
            }
            else
            {
                if(gameObject.name=="FighterA")
                {
                    gameObject.SendMessage("SlowMotionSwitchXMe", SendMessageOptions.DontRequireReceiver);
                }
            }
       

    }
    public void BloodNow(float Bloodx)
    {
        xBlood = Bloodx;
    }
    public void PowerNow(float Powerx)
    {
        xPower = Powerx;
    }
    public void HealthPlusX()
    {
        xBlood = 999;
        PV.RPC("HealthPlusXX", PhotonTargets.All);
    }
    public void HealthPlusXBal2()
    {
        PV.RPC("HealthPlusXXBal2", PhotonTargets.All);
    }
    void UpdateY()
    {
        // The hip pose is sent every frame only while ragdoll (blb) or velocity-angle (blbV) mode
        // is on and the ActiveRagdoll is not in its RDoll state.
        if ((blb == false) && (blbV == false))
        {
            return;
        }
        if (ARagdoll.RDoll== false)
        {
            // The trailing 1 or 0 tells receivers whether the sender owns this PhotonView.
            if (PV.isMine)
            {                        
                PV.RPC("PosRotXR", PhotonTargets.Others, Ohip.position, Ohip.rotation,1);

            }
            else
            {
                PV.RPC("PosRotXR", PhotonTargets.Others, Ohip.position, Ohip.rotation, 0);
            }
        }
    }

    void UpdateYY() 
    {
        // The root pose with blood and power goes out every frame only while the blb1 window is
        // open and RDoll is set.
        if (blb1 ==false)
        {
            return;
        }
        if (ARagdoll.RDoll)
        {
            PV.RPC("PosRotX", PhotonTargets.Others, this.gameObject.transform.position, this.gameObject.transform.rotation, xBlood, xPower);
        }
    }
                  
    public void CallUpdateQuickPos()
    {
        if (!ABm.go)
        {
            return;
        }
        try
        {
            StartCoroutine(UpdateQuickPos(true));
        }
        catch
        {
            
        }
       
    }
    public void FXWeatherX(float x)
    {
        try
        {
            // Random.Range with ints excludes the upper bound, so it returns 1, 2 or 3 and only 3
            // turns weather off: about one call in three switches it off, two in three switch it
            // on with x.
            if (UnityEngine.Random.Range(1, 4) > 2)
            {
                PV.RPC("FXWeatherOffNow", PhotonTargets.All);
            }
            else
            {
                PV.RPC("FXWeatherOnNow", PhotonTargets.All, x);
            }
        }
        catch
        {
           
        }
    }
    public IEnumerator UpdateQuickPos(bool Activated)
    {   //lag in rpc will cause lot movement position, we will allow switch off after 0.45 s
        // Only a true argument opens the window, and only while it is closed; a call during an
        // open window does nothing, so the window never runs past 0.45 s from its start.
        if (Activated)
        {
            if (blb1 ==false)
            {
                if (blb1 == false)
                {
                    blb1 = true;

                    yield return new WaitForSeconds(0.45f);
                    blb1 = false;

                }
            }
        }
    }
    public void RagDollNow(bool Activated)
    {
        // While runblbJoin is set the ragdoll state is left alone, but the streaming flags below
        // still change.
        if (ARagdoll.runblbJoin == false)
        {
            ARagdoll.Ragdoll(Activated);

            // Leaving ragdoll with s2_D set clears it and asks this object to restore its S2
            // state, the B variant for the Player_Big tag and the D variant otherwise.
            if (ARagdoll.s2_D && (!Activated))
            {
                ARagdoll.s2_D = false;

                if (gameObject.tag == "Player_Big")
                {
                    gameObject.SendMessage("RestoreS2_B", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    gameObject.SendMessage("RestoreS2_D", SendMessageOptions.DontRequireReceiver);
                }
            }
        }


        if (Activated)
        {
            // Entering ragdoll swaps root-pose bursts for continuous hip streaming; leaving it
            // stops the hip stream and sends one 0.45 s burst of root pose.
            blb = true;
            blb1 = false;
        }
        else
        {
            blb = false;
            StartCoroutine(UpdateQuickPos(true));
        }
       
    }
    public void LostNow()
    {
        // Buffered RPCs such as this one, SwitchPretendNow and AssignStyleNow are kept by Photon
        // and replayed to clients that join later; LostX goes only to the other clients.
        PV.RPC("LostX", PhotonTargets.OthersBuffered);
    }
    public void LostRingout()
    {
        PV.RPC("LostY", PhotonTargets.All);
    }
    public void LostRingout12() //for tag team
    {
        if (PV.isMine)
        {
            // Sends 1 when called on the owning client and 2 on any other.
            PV.RPC("LostY12", PhotonTargets.All, 1);
        }
        else
        {
            PV.RPC("LostY12", PhotonTargets.All,2);
        }
    }
    public void ControlPadOff()
    {
        PV.RPC("ControlPadOffNow", PhotonTargets.All);
    }
    public void ControlPadOn()
    {
        PV.RPC("ControlPadOnNow", PhotonTargets.All);
    }
    public void LikeInformX()
    {
        if (PV.isMine)
        {
            PV.RPC("LikeInformNow", PhotonTargets.Others);
        }
    }
    public void XOn(int x)
    {
        PV.RPC("XOnX", PhotonTargets.All, x);
    }
    public void XOff(int x)
    {
        PV.RPC("XOffX", PhotonTargets.All, x);
    }
    public void SwitchPretendXX()
    {
        if (PV.isMine)
        {
            PV.RPC("SwitchPretendNow", PhotonTargets.AllBuffered);
        }
        else
        {
            PV.RPC("SwitchPretendNow", PhotonTargets.AllBuffered);
        }
    }
    public void AssignStyleX(string x)
    {
        if (PV.isMine)
        {
            PV.RPC("AssignStyleNow", PhotonTargets.AllBuffered, x);
        }
        else
        {
            PV.RPC("AssignStyleNow", PhotonTargets.AllBuffered, x);

        }
    }
    public void KOnow()
    {
        PV.RPC("KOx", PhotonTargets.All);

    }
    public void HitRestoreNow()
    {
        PV.RPC("HitRestore", PhotonTargets.Others);

    }
    /// <summary>
    /// The OppReady wrappers send only from the owning client, so a call on another client does
    /// nothing; this one also swallows any exception.
    /// </summary>
    public void OppReady(float x)
    {
        try
        {
            if (PV.isMine)
            {
                PV.RPC("OppReadyX", PhotonTargets.All, x);
            }
        }
        catch
        {
            
        }
    }
    public void InjuredLoserNowXX(int x)
    {
        PV.RPC("InjuredLoserNowX", PhotonTargets.All, x);

    }
    public void OppReadyShowBlood(float x)
    {
        if (PV.isMine)
        {
            PV.RPC("OppReadyShowBloodX", PhotonTargets.All, x);
        }
    }
    public void OppReadyShowBloodHeal(float x)
    {
        if (PV.isMine)
        {
            // The owner resets its blood to 999 before a buffered heal, so late joiners see the
            // heal too.
            xBlood = 999;
            PV.RPC("OppReadyShowBloodHealX", PhotonTargets.AllBuffered, x);
        }
    }
    public void OppReadyShowInfo(float x)
    {
        if (PV.isMine)
        {
            PV.RPC("OppReadyShowInfoX", PhotonTargets.All, x);
        }
    }   
    public void OppReadyShowNoRingoutX(float x)
    {
        if (PV.isMine)
        {
            PV.RPC("OppReadyShowNoRingoutXX", PhotonTargets.All, x);
        }
    }
    public void OppReadyShowLightX(float x)
    {
        if (PV.isMine)
        {
            PV.RPC("OppReadyShowLightXX", PhotonTargets.All, x);
        }
    }
    public void OppReadyFight(float x)
    {
        if (PV.isMine)
        {
            PV.RPC("OppReadyXFight", PhotonTargets.All, x);
        }
    }
    public void FinalResultX(string x)
    {
        PV.RPC("FinalResult", PhotonTargets.All, x);
    }
    public void FinalResultXPoint(string x)
    {
        PV.RPC("FinalResultPoint", PhotonTargets.All, x);
    }
    public void HitWaitX(string TorqueXHitbodypart)
    {
        // Expects torque~bodypart, e.g. 12.5~Head gives torque 12.5 and part Head; parsing uses
        // the current culture, and a string without ~ makes sec[1] throw.
        string[] sec = TorqueXHitbodypart.Split('~');
        float Torque = float.Parse(sec[0]);
        string Hitbodypart = sec[1].ToString();

        if (!PV.isMine)
        {
            PV.RPC("HitWait", PhotonTargets.All, Torque, true, Hitbodypart);
        }
        else
        {
            PV.RPC("HitWait", PhotonTargets.All, Torque, true, Hitbodypart);
        }
    }
    public void VeloAngleX(bool ActivatedX)
    {

        // Broadcasts the mode change first, then sets the local streaming flags the same way
        // RagDollNow does with blb.
        PV.RPC("VeloAngle", PhotonTargets.All, ActivatedX);

        if (ActivatedX)
        {
            blbV = true;
            blb1 = false;
        }
        else
        {
            blbV = false;
            StartCoroutine(UpdateQuickPos(true));
        }
        
    }
}
