/*
 * Turns a drag of the first touch into scroll messages for Code_menuO, along x when blbDirectionX
 * is set and along y otherwise. Each time the finger gets more than minSwipeDist from the
 * reference point, the signed distance is sent and the reference point resets to the finger, so
 * one long drag gives a series of steps.
 */
using UnityEngine;

[System.Serializable]
public class SwipeUD : MonoBehaviour
{
	public float startTime;
	public Vector2 startPos;
	public bool couldBeSwipe;
	public float comfortZone = 15;
	public float minSwipeDist;
	public float maxSwipeTime;
	public bool GoGo = true;
	public GameObject Code_menuO;
	public float swipeTime;
	public float swipeDist;
	public bool blbDirectionX;
	public float swipeDirection;
	public bool EZReplayManager;

	public virtual void  Start (){
		if(EZReplayManager){
			Code_menuO = GameObject.Find("EZReplayManager");
			GoGo = true;
		}
	}


	public virtual void  Update (){
		if(GoGo == false) return;
		if(Input.touchCount > 0) {
			var touch = Input.touches[0];
			switch(touch.phase) {
			case TouchPhase.Began:
				couldBeSwipe = true;
				startPos = touch.position;
				startTime = Time.time;
				break;
			case TouchPhase.Moved:
				swipeDist = (touch.position - startPos).magnitude;
				swipeTime = Time.time - startTime;
				if(blbDirectionX) swipeDirection = Mathf.Sign(touch.position.x - startPos.x);
				else              swipeDirection = Mathf.Sign(touch.position.y - startPos.y);
				if(blbDirectionX) {
					if(swipeDist>minSwipeDist){
						// The sign comes from one axis but the distance is the full 2D length:
						// with minSwipeDist 20, a drag from (0,100) to (10,70) sends about -31.6.
						swipeDist = swipeDirection * swipeDist;
						Code_menuO.SendMessage("ScrollLeftRight",swipeDist);
						swipeTime = 1;
						startPos = touch.position;
						startTime = Time.time;
					}
				}else{
					if(swipeDist>minSwipeDist){
						swipeDist = swipeDirection * swipeDist;
						Code_menuO.SendMessage("ScrollUpDown",swipeDist);
						swipeTime = 1;
						startPos = touch.position;
						startTime = Time.time;
					}
				}
				break;
			case TouchPhase.Stationary:
				couldBeSwipe = false;
				break;
			case TouchPhase.Ended:
				break;
			}
		}
	}

	public virtual void  Main (){
	}
}
