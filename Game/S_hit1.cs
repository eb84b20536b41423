/*
 * Plays animations on the object named "test3", chosen by Kind, when it is tapped or clicked. For
 * Kind 2, hovering sets blb and a tap sets blb1. Doloop runs at once on that tap and then every
 * second, and it restarts "ninja_back" while both flags hold, so the clip repeats. Moving the
 * pointer off the object clears both flags and returns to idle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class S_hit1 : MonoBehaviour
{

private GameObject Obj;
private bool blb = false; 
private bool blb1 = false; 

 public int Kind = 1;

void Start() 
{

Obj = GameObject.Find("test3");

// The first call comes after 1 second and the rest every second after that; the delays follow
// Time.timeScale.
InvokeRepeating("Doloop",1,1); 

Time.timeScale = 1; 

}

public virtual void Doloop()
{
if(blb && blb1)
{
Obj.animation.CrossFade("ninja_back", 0.3f);
Obj.animation.Rewind("ninja_back");
}

}

void  Update()
{

if (Input.touchCount == 1) {
        UnityEngine.Touch tap = Input.touches[0];
         if(tap.phase == TouchPhase.Began)
           if(guiTexture.HitTest( tap.position))
            {
StartCoroutine(this.OnMouseDown()); } 
} 

} // end Update



 public virtual void  OnMouseEnter()
 {
 
 
 
 }
 
 public virtual void OnMouseOver()
 {
 	if(Kind == 2)
 	{blb = true; }
 }
 
  public virtual void OnMouseExit()
  {
  	if(Kind == 2)
  	{
  		blb = false;
  		blb1 = false;
  		Obj.animation.CrossFade("ninja_idle", 0.3f);
  	
  	}
  }


public virtual IEnumerator OnMouseDown()
{
if(Kind == 1)
{Obj.animation.CrossFade("ninja_idle", 0.3f);}
else if(Kind == 2)
{ blb1 = true; Doloop();}
else if(Kind == 3)
{Obj.animation.CrossFade("ninja_forward", 0.3f);}

// Rewind restarts the clip from its beginning even if it is already playing.
if(Kind == 4)
{Obj.animation.CrossFade("ninja_sp1", 0.3f);Obj.animation.Rewind("ninja_sp1");}

if(Kind == 5)
{Obj.animation.CrossFade("ninja_sp2", 0.3f);Obj.animation.Rewind("ninja_sp2");

// WaitForSeconds counts scaled time, so with a timeScale of 0.5 the return to idle takes 3 real
// seconds.
yield return new WaitForSeconds(1.5f);
Obj.animation.CrossFade("ninja_idle",0.3f);


}
}
}
