/*
 * Cycles the view among three cameras from a GUI button. Start moves the button 2000 pixels down
 * and polls UpdateY every 1.5 s until the AB component on DummyCam reports go. UpdateY then picks
 * the A or B camera pair from RightControl, stops polling and starts StartNow. After 30 s StartNow
 * brings the button back and sets go, and only then does Update aim Camera2 and take taps.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class SwitchCamera : MonoBehaviour
{
	public GameObject Camera1;
	public GameObject Camera2;
	public GameObject Camera3;
	public int No = 0;
	public bool go = false;
	public GameObject CubeLookAt;
	private AB ABm;
	private GameObject Opp;
	private Touch touch;

	public virtual void  Start (){
		var a = guiTexture.pixelInset.y - 2000;
		Rect b = guiTexture.pixelInset;
		float d;
		b.y = d = a;
		Rect f;
		guiTexture.pixelInset = f = b;
		InvokeRepeating("UpdateY",0.5F,1.5f);
		ABm = ((AB)(GameObject.Find("DummyCam").GetComponent("AB")));
	}

	public virtual IEnumerator StartNow (){
		yield return new WaitForSeconds(30);
		float a = guiTexture.pixelInset.y + 2000;
		Rect b = guiTexture.pixelInset;
		float d;
		float f;
		d = b.y = f = a;
		Rect g;
		guiTexture.pixelInset = g = b;
 		go = true;
	}

	public virtual void  UpdateY (){
		if(!go && ABm.go){
			if(ABm.RightControl==false){
				Camera2 = (GameObject)GameObject.Find("CameraA");
				Camera3 = (GameObject)GameObject.Find("CameraA1");
				// Parenting makes Camera3 move with that cube.
				Camera3.transform.parent = GameObject.Find("CubeA").transform;
				CubeLookAt = (GameObject)GameObject.Find("CubeB");
 			}else {
				Camera2 = (GameObject)GameObject.Find("CameraB");
				Camera3 = (GameObject)GameObject.Find("CameraB1");
				Camera3.transform.parent = GameObject.Find("CubeB").transform;
				CubeLookAt = (GameObject)GameObject.Find("CubeA");
 			}
			StartCoroutine_Auto(StartNow());
			CancelInvoke("UpdateY");
		}
	}

	public virtual void  Update (){
		if(!go) return;
		Camera2.transform.LookAt(CubeLookAt.transform);
		if(Input.touchCount == 1 ) {
			var touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began){
 				if(guiTexture.HitTest(touch.position))
 					OnMouseDownX();
  			}
		}
	}

	public virtual void  OnMouseDown (){
		OnMouseDownX();
	}

	public virtual void  OnMouseDownX (){
		// Each press moves No one step: 0 shows Camera2, 1 shows Camera3, and any other value
		// shows Camera1 and wraps back to 0.
		if( No == 0){
			Camera2.camera.enabled = true;
			Camera1.camera.enabled = false;
			Camera3.camera.enabled = false;
			No = 1;
		}else if( No == 1){
			Camera3.camera.enabled = true;
			Camera1.camera.enabled = false;
			Camera2.camera.enabled = false;
			No = 2;
		}else{
			Camera1.camera.enabled = true;
			Camera2.camera.enabled = false;
			Camera3.camera.enabled = false;
			No = 0;
		}
	}

	public virtual void  Main (){
	}
}
