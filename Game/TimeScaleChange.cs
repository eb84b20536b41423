/*
 * Tapping or clicking this texture raises Time.timeScale by Speed when Kind is 1, and lowers it
 * when Kind is 0.
 */
using UnityEngine;

[System.Serializable]
public class TimeScaleChange : MonoBehaviour
{
	public int Kind = 1;
	public float Speed = 0.2f;
	
	public virtual void  Update (){
		if(Input.touchCount == 1 ) {
			var touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began){
				if(guiTexture.HitTest(touch.position))
					OnMouseDown();
			}
		}
	}

	public virtual void  OnMouseDown (){
		// Other Kind values do nothing.
		if( Kind == 1)	Time.timeScale += Speed;
		else if( Kind == 0)	Time.timeScale -= Speed;
	}

	public virtual void  Main (){
	}
}
