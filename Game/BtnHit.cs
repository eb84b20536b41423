/*
 * An on-screen GUITexture button that turns touches and mouse events into flags on the player
 * fighter's HitPara component. Start moves the button 2000 pixels down and polls UpdateY until the
 * AB component on DummyCam reports go. UpdateY then picks FighterA or FighterB by RightControl,
 * and StartNow puts the button back after 3 seconds and sets go. Update then routes touches in one
 * of two ways: hold-type buttons (H, Fwd, Bck, L, R) keep their flag until the pressing finger
 * lifts, while the others clear theirs after a timed delay.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class BtnHit : MonoBehaviour {

	public string BtnAtt = "Idle";

	public float Duration =.3f;
    public bool go;
	
	/// <summary>
	/// Original inset, read in Start before the 2000-pixel shift; OnMouseExitX restores size and
	/// position from these.
	/// </summary>
	private int W, H, X, Y; 
	/// <summary>
	/// fingerId of the touch holding a hold-type button; -1 means none, so ending touches from
	/// other fingers are ignored.
	/// </summary>
	private int heldFinger = -1;

	private HitPara HitParam;
	private AB ABm;

	void  Start (){
		 W = (int)guiTexture.pixelInset.width;
		 H = (int)guiTexture.pixelInset.height;
		
		 X = (int)guiTexture.pixelInset.x;
		 Y = (int)guiTexture.pixelInset.y;
            Rect inset = guiTexture.pixelInset;
            inset.y = inset.y - 2000;  //makes them invisible until fighters line up
            guiTexture.pixelInset = inset;
            // First poll after 0.5 s, then every 1.5 s, until UpdateY cancels it.
            InvokeRepeating("UpdateY", .5f, 1.5f);
      }
    IEnumerator StartNow()
    {
        yield return new WaitForSeconds(3);
            Rect inset = guiTexture.pixelInset;
            inset.y = inset.y + 2000;  //sets y restore them to original position
            guiTexture.pixelInset = inset;
        go = true;
    }

    void UpdateY() {
        if (!go)
        {
            // HitParam must be assigned here before any press, since every case except Idle, Up
            // and Down dereferences it.
            ABm = (AB)GameObject.Find("DummyCam").GetComponent("AB");
            if (ABm.go)
            {
                if (!ABm.RightControl)
                    HitParam = (HitPara)GameObject.Find("FighterA").GetComponent("HitPara");
                else
                    HitParam = (HitPara)GameObject.Find("FighterB").GetComponent("HitPara");

                // Copies which side the player controls onto the chosen fighter.
                HitParam.RightControl = ABm.RightControl;

                StartCoroutine(StartNow());
                CancelInvoke("UpdateY");
            }
        }
    }

		void   Update ()
	{
		// go stays false until StartNow finishes, so no touch reaches a handler before HitParam is
		// set.
		if (!go) return;
		
        foreach (Touch touch in Input.touches) {

			// Tap-type buttons: the press runs a coroutine that sets the flag and later releases
			// it on a timer.
			if (BtnAtt != "H" && BtnAtt != "Fwd" && BtnAtt != "Bck" && BtnAtt != "L" && BtnAtt != "R")
            {
                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                {
                    StartCoroutine(OnMouseDown());
                }
            }else
			{
				// Hold-type: for example, finger 2 beginning on "Fwd" sets BtnFwd, which stays set
				// until finger 2's touch ends.
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
					{ heldFinger = touch.fingerId; OnMouseDownX(); }
			 if (touch.phase == TouchPhase.Ended && touch.fingerId == heldFinger)
					{ heldFinger = -1; StartCoroutine(OnMouseExitX()); }
	  		}
			
			
		}
	}

		void  OnMouseOver (){

		// A released mouse button while the cursor is over a hold-type button ends the hold.
		if (BtnAtt == "H" || BtnAtt == "Fwd" || BtnAtt == "Bck" || BtnAtt == "L" || BtnAtt == "R")
            if (!Input.GetMouseButton(0))
                StartCoroutine(OnMouseExitX());
	  }

	void OnMouseExit ()
       {
		StartCoroutine(OnMouseExitX());
		}

	void  OnMouseDownX (){
		
		switch (BtnAtt) {
		
		case "Idle":
			break;
			
		case "R":
			 // Movement is refused while any attack or H flag is set, so K, P, S1, S2, S3 or H
			 // block it.
			 if (HitParam.BtnK || HitParam.BtnP || HitParam.BtnS1 || HitParam.BtnS2 || HitParam.BtnS3 || HitParam.BtnH) HitParam.BtnR = false; else HitParam.BtnR = true;
		break;

		case "L":
                     if (HitParam.BtnK || HitParam.BtnP || HitParam.BtnS1|| HitParam.BtnS2|| HitParam.BtnS3|| HitParam.BtnH) HitParam.BtnL = false; else HitParam.BtnL = true;
		break;

		case "Fwd":
                     if (HitParam.BtnK || HitParam.BtnP || HitParam.BtnS1|| HitParam.BtnS2|| HitParam.BtnS3|| HitParam.BtnH) HitParam.BtnFwd = false; else HitParam.BtnFwd = true;
		break;
		case "Bck":
                     if (HitParam.BtnK || HitParam.BtnP || HitParam.BtnS1|| HitParam.BtnS2|| HitParam.BtnS3|| HitParam.BtnH) HitParam.BtnBck = false; else HitParam.BtnBck = true;
		break;

		case "Up":
		break;

		case "Down":
			
		break;
			
		case "FwdJ":
                    if (HitParam.BtnK || HitParam.BtnP || HitParam.BtnS1|| HitParam.BtnS2|| HitParam.BtnS3|| HitParam.BtnH) { HitParam.BtnFwd = false; HitParam.BtnJ = false; } else { HitParam.BtnFwd = true; HitParam.BtnJ = true; }
		break;
		case "BckJ":
                    if (HitParam.BtnK || HitParam.BtnP || HitParam.BtnS1|| HitParam.BtnS2|| HitParam.BtnS3|| HitParam.BtnH) { HitParam.BtnBck = false; HitParam.BtnJ = false; } else { HitParam.BtnBck = true; HitParam.BtnJ = true; }
		break;	
			
		case "J":
			HitParam.BtnJ = true;
		break;
			
		case "H":
			HitParam.BtnH = true;
		break;
			
		case "K":
			HitParam.BtnK = true;
			HitParam.SendMessage("KickX");
		break;	
			
		case "P":
			HitParam.BtnP = true;
		break;	
			
		case "S1":
			HitParam.BtnS1 = true;
		break;	
			
		case "S2":
			HitParam.BtnS2 = true;
		break;	
			
		case "S3":
			HitParam.BtnS3 = true;
		break;
		}

		//BIG
		Rect inset = guiTexture.pixelInset;
		// Doubles the size and centres it on the anchor: W=100, H=60 gives x=-100, y=-60, 200 by
		// 120.
		inset.width = W * 2;
		inset.height = H * 2;
		inset.x = -inset.width/2;
		inset.y =  -inset.height/2;
		guiTexture.pixelInset = inset;
	}

	 IEnumerator  OnMouseDown (){

        OnMouseDownX();

        
        // With the mouse still held on a hold-type button, the release comes from OnMouseOver or
        // OnMouseExit instead.
        if (BtnAtt == "H" || BtnAtt == "Fwd" || BtnAtt == "Bck" || BtnAtt == "L" || BtnAtt == "R")
            if (Input.GetMouseButton(0)) yield break;

        // With Duration 0.3 this waits 1.2 s; OnMouseExitX then shrinks the button and, for tap
        // buttons, waits another 1.2 s before clearing the flag.
        yield return new WaitForSeconds(Duration*4);
        StartCoroutine(OnMouseExitX());
	}

	IEnumerator OnMouseExitX()
       {

		//ORIGINAL SIZE
		Rect inset = guiTexture.pixelInset;
		inset.width = W;
		inset.height = H;
		inset.x =  X;
		inset.y =  Y;
		guiTexture.pixelInset = inset;

       // Jump and hold-type buttons clear at once; the rest keep their flag another Duration*4.
       if (BtnAtt != "H" && BtnAtt != "Fwd" && BtnAtt != "Bck" && BtnAtt != "J" && BtnAtt != "FwdJ" && BtnAtt != "BckJ" && BtnAtt != "L" && BtnAtt != "R") 
			yield return  new WaitForSeconds(Duration*4 );

		OnMouseExitXEND();
	}

	/// <summary>
	/// Clears the flags OnMouseDownX set; movement, directional jumps and H also raise BtnIdle,
	/// while Idle, Up and Down change nothing.
	/// </summary>
	void OnMouseExitXEND (){
		
		switch (BtnAtt) {
		
		case "Idle":
		return;
			
		case "R":
		HitParam.BtnR = false;
		HitParam.BtnIdle = true;
		break;

		case "L":
		HitParam.BtnL = false;
		HitParam.BtnIdle = true;
		break;

		case "Fwd":
		HitParam.BtnFwd = false;
            HitParam.BtnIdle = true;
		break;
		case "Bck":
		HitParam.BtnBck = false;
            HitParam.BtnIdle = true;
		break;

		case "Up":
		return;
			
		case "Down":
		return;
			
		case "J":
		HitParam.BtnJ = false;
		break;
			
		case "FwdJ":
		HitParam.BtnFwd = false;
		HitParam.BtnJ = false;
                HitParam.BtnIdle = true;
		break;
		case "BckJ":
		HitParam.BtnBck = false;
		HitParam.BtnJ = false;
                HitParam.BtnIdle = true;
            break;
			
		case "H":
		HitParam.BtnH = false;
                HitParam.BtnIdle = true;
		break;
			
		case "K":
		HitParam.BtnK = false;
		break;
			
		case "P":
		HitParam.BtnP = false;
		break;
			
		case "S1":
		HitParam.BtnS1 = false;
		break;	
			
		case "S2":
		HitParam.BtnS2 = false;
		break;	
			
		case "S3":
		HitParam.BtnS3 = false;
		break;	
		
		}
	}

}
