/*
 * Routes attack button presses to the opposing fighter. A poll started in Start waits for the AB
 * component on DummyCam to report go. It then picks FighterA or FighterB by RightControl, caches
 * that fighter's PhotonView and stops polling. The button methods send HitKeyAction or HitKeyStop
 * locally in offline mode, or by RPC otherwise.
 */
using UnityEngine;

public class BtnHitCC : Photon.MonoBehaviour
{
 	public GameObject Opp;
    public PhotonView PV;
	public AB ABm;
 
    void Start()
    {
		InvokeRepeating("GetPhonton",0.2f, 1.5f);
    }

	void GetPhonton()
	  {
	   ABm = GameObject.Find ("DummyCam").GetComponent<AB>();
	   if(ABm.go == true)
	    {
		if(ABm.RightControl == false) 
		  {
		  Opp = GameObject.Find("FighterA");
		  }
		else
		  { 
		  Opp = GameObject.Find("FighterB");
		  }
		PV = Opp.GetComponent<PhotonView>();
		CancelInvoke("GetPhonton");
					}
	  }
   public void XOnMouseDownXOther(string BtnAtt)
 	 {
		// Others leaves out this client, unlike the All target used in the methods below.
		PV.RPC("HitKeyAction",PhotonTargets.Others,BtnAtt);
	  }

   public void XOnMouseDownX(string BtnAtt)
 	 {
		if(ABm.PhotonNetworkofflineMode == true)
		   Opp.SendMessage("HitKeyAction", BtnAtt, SendMessageOptions.DontRequireReceiver);
		  else
		   PV.RPC("HitKeyAction",PhotonTargets.All,BtnAtt);
 	 }

   public void XOnMouseExitXEND(string BtnAtt)
 	 {
		if(ABm.PhotonNetworkofflineMode == true)
		   Opp.SendMessage("HitKeyStop", BtnAtt, SendMessageOptions.DontRequireReceiver);
		  else
		   PV.RPC("HitKeyStop",PhotonTargets.All,BtnAtt);
 	 }
}
