/*
 * Shows a screen button that, when pressed, takes a high-resolution shot through the camera object
 * and charges one coin in online mode. Start finds the camera and the AB component on DummyCam,
 * saves the button's inset and parks the button off-screen. ActivateBtnCam brings the button back
 * or hides it and turns touch handling on or off through blb0. A single-touch press in Update, or
 * a mouse click, goes to OnMouseDown, which starts LoadScn only while ABm.Go3SecX is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;

[System.Serializable]
public class BtnCamShot : MonoBehaviour
{
	public GameObject Cam;
	public GameObject osound;

	/// <summary>
	/// Set while LoadScn is taking a shot, so a second press during that time is ignored.
	/// </summary>
	public bool blb;
	public bool blb0;
	/// <summary>
	/// Saved left edge of the button, put back by ActivateBtnCam(true) after the button was moved
	/// to -3000.
	/// </summary>
	public float x;
	/// <summary>
	/// Holds the inset y after Start, but LoadScn reuses it to hold the button height it restores.
	/// </summary>
	public float y;

	private AB ABm;
	private GameObject Obj;

	//初始化
	public IEnumerator Start ()
	{
		Cam = GameObject.Find ("Main Camera");
		Obj = GameObject.Find("DummyCam");
		ABm = (AB)Obj.GetComponent("AB");
		yield return new WaitForSeconds(0.5f*Time.timeScale);

		x = guiTexture.pixelInset.x;
		y = guiTexture.pixelInset.y;

		// Moving the inset to x -3000 keeps the button off-screen until ActivateBtnCam(true) puts
		// the saved x back.
		guiTexture.pixelInset = new Rect(-3000,guiTexture.pixelInset.y,guiTexture.pixelInset.width,guiTexture.pixelInset.height);
		if(!ABm.PhotonNetworkofflineMode)
		guiTexture.texture = Resources.Load("camera1tex", typeof(Texture2D)) as Texture2D;
		
	}
	
	/// <summary>
	/// Points Cam at the object with the given name, so later TakeHiResShot messages from LoadScn
	/// go to that object.
	/// </summary>
	void ChangeCamOnMe(string namest){
		Cam = GameObject.Find(namest);
	}
	
	//Touch input on the button
	public void Update() {
	    // Touch is read only after ActivateBtnCam(true), only with exactly one finger down, and
	    // only in the Began phase.
	    if (blb0)
	    {
	        if (Input.touchCount == 1)
	        {
	            Touch etouch = Input.touches[0];
	            if (etouch.phase == TouchPhase.Began)
	            {
	                if (this.guiTexture.HitTest(etouch.position))
	                    OnMouseDown();
	            }
	        }
	    }
	}

	//鼠标左键点击
	void OnMouseDown(){

		// Presses are dropped while ABm.Go3SecX is false.
		if (!ABm.Go3SecX)
			return;
		StartCoroutine(LoadScn());

	}


	//激活按钮回调函数
	public void ActivateBtnCam (bool b){


		
		if(b){
			blb0 = true;
			guiTexture.pixelInset = new Rect(x,guiTexture.pixelInset.y,guiTexture.pixelInset.width,guiTexture.pixelInset.height);
			// Tells the other components on this object, through blbrunY, that the button was
			// shown.
			gameObject.SendMessage("blbrunY",true);
		}else{
			// In offline mode a deactivate request is ignored, so the button stays on screen.
			if(ABm.PhotonNetworkofflineMode)
				return;
			blb0 = false;
			guiTexture.pixelInset = new Rect(-3000,guiTexture.pixelInset.y,guiTexture.pixelInset.width,guiTexture.pixelInset.height);
			gameObject.SendMessage("blbrunY",false);
		}
	}
	
	//截图 保存图片
	public IEnumerator LoadScn()
	{
		
		Color VarColor = new Color ();
		GameObject gObj = null;
		// Nothing happens while ABm.Blb_CoinMainProcess is set, and this is checked again after
		// the wait.
		if (ABm.Blb_CoinMainProcess)
			yield break;
		// Online play needs CoinB above DeductionBonus, so with CoinB 3 and DeductionBonus 3 the
		// result is 0 and the MoneyNotEnough branch runs.
		if (ABm.CoinB - ABm.DeductionBonus > 0 || ABm.PhotonNetworkofflineMode )
		{
			yield return new WaitForSeconds(0.2f*Time.timeScale);
			if (ABm.Blb_CoinMainProcess)
				yield break;
			if (blb)
				yield break;
			blb = true;

			// The height is saved and then set to 0, which hides the button while the shot is
			// being taken.
			y = guiTexture.pixelInset.height;
			guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x,guiTexture.pixelInset.y,guiTexture.pixelInset.width,0);

			//扣钱
			try
			{
                if(!ABm.PhotonNetworkofflineMode)
                {
                    // Only one coin is taken, whatever DeductionBonus holds.
                    ABm.CoinB = ABm.CoinB - 1;
                    Obj.SendMessage("MoneyRefresh", (ABm.CoinB.ToString()), SendMessageOptions.DontRequireReceiver);
                }
                
			}
			catch (Exception){
			}
			
			//warn
			Instantiate(osound, transform.position, transform.rotation);
			
			// Shot mode: "solo" offline, "fight" when tournamentID is 0 or less, else "tour".
			if(ABm.PhotonNetworkofflineMode)
				Cam.SendMessage("TakeHiResShot", "solo", SendMessageOptions.DontRequireReceiver);
			else
			{
				if(ABm.tournamentID <= 0)
					Cam.SendMessage("TakeHiResShot", "fight", SendMessageOptions.DontRequireReceiver);
				else
					Cam.SendMessage("TakeHiResShot", "tour", SendMessageOptions.DontRequireReceiver);
			}

			yield return new WaitForSeconds(0.4f*Time.timeScale);
			blb=false;
			float i = y;
			// Gives back the height saved before the shot, which shows the button again.
			guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x,guiTexture.pixelInset.y,guiTexture.pixelInset.width,i);

		}else{
			Obj.SendMessage("MoneyNotEnough", ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
		}
		
	}

}
