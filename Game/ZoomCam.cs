/*
 * Pinch zoom: while go is true, two moving touches change this camera's field of view, which is
 * kept between 20 and 70. go starts true on every camera except the one named "Main Camera", and
 * ActivateZoomCam sets it.
 */
using UnityEngine;

[System.Serializable]
public class ZoomCam : MonoBehaviour {
	
	public float speed  = 5f ;
	public bool  go ;
	
	public virtual void  Start () {
		if(gameObject.name !="Main Camera") go = true;
		}
		
	public virtual void ActivateZoomCam(bool x){
		go = x;
		}		
	
	public virtual void  Update () {
		if(!go)return;
		Zoo();
		// Zoo clamps to 80, and these checks then cap the value at 70.
		if(camera.fieldOfView < 20) camera.fieldOfView = 20 ;
		if(camera.fieldOfView > 70) camera.fieldOfView = 70 ;
		}		
	
	public virtual void  Zoo () {
		if( Input.touchCount == 2 ){
			if( Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved ){
				Vector2 v0;
				v0 = new Vector2();
				Vector2 v1;
				v1 = new Vector2();
				float maxZ ;
				
				float f1;
				maxZ = 5;
				f1 = 0 ;
				
				// f1 is how much the finger separation changed this frame. If f1 is -4.5 or less,
				// the view widens by 0.01·speed; if f1 is above -4, it narrows. Example: speed 5
				// gives 0.05 degrees per frame.
				v0 = Input.GetTouch(0).position- Input.GetTouch(1).position  ;
				v1 =Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition- (Input.GetTouch(1).position- Input.GetTouch(1).deltaPosition);
				f1 = v0.magnitude  - v1.magnitude ;
				
				if(  f1+maxZ <= 0.5f   ){
					camera.fieldOfView   =  Mathf.Clamp(camera.fieldOfView +0.01f*speed, 20, 80 );
					}
				if(  f1+maxZ > 1  ){
					camera.fieldOfView   =  Mathf.Clamp(camera.fieldOfView -0.01f*speed, 20, 80 );
					}
				}
		  }
		}

	}
