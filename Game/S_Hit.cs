/*
 * A single touch that begins on this GUITexture, or a click, resets Time.timeScale to 1. It then
 * crossfades the object named "test3" over 0.3 seconds into one of three clips chosen by Kind. Any
 * other Kind value only resets the time scale.
 */
using UnityEngine;

[System.Serializable]
public class S_Hit : MonoBehaviour
{

private GameObject Obj;

 public int Kind = 1;

void Start() 
{

Obj = GameObject.Find("test3");
}

void  Update()
{

if (Input.touchCount == 1) {
        UnityEngine.Touch tap = Input.touches[0];
         if(tap.phase == TouchPhase.Began)
           if(guiTexture.HitTest( tap.position))
            {
OnMouseDown(); } 
} 

} // end Update

public virtual void OnMouseDown()
{
Time.timeScale = 1;

if(Kind == 1)
{Obj.animation.CrossFade("idleEG", 0.3f);}
else if(Kind == 2)
{Obj.animation.CrossFade("attinstalnce", 0.3f);}
else if(Kind == 3)
{Obj.animation.CrossFade("504x", 0.3f);}

}
}
