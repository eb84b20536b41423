/*
 * On a tap or click, toggles the "test3" object between animation and physics, and slows time to
 * 0.3 in either case.
 */
using UnityEngine;

[System.Serializable]
public class S_HitRagdoll : MonoBehaviour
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
Time.timeScale = 0.3f;

if(Kind == 1)
{Obj.animation.Stop();

// GetComponentsInChildren also returns a Rigidbody on Obj itself. Making every body non-kinematic
// hands the pose to physics, and setting Kind to 0 makes the next tap restore animation.
foreach (Rigidbody trigger in Obj.GetComponentsInChildren<Rigidbody>())
  {
	  
	 trigger.isKinematic = false;
  }
  Kind = 0;

}
else
{
	
	foreach (Rigidbody trigger in Obj.GetComponentsInChildren<Rigidbody>())
  {
	  trigger.isKinematic = true;
	 Debug.Log("ss"); 
  }
  
// The bodies are made kinematic before the animation resumes, so physics no longer moves them.
Obj.animation.Play(); 

  Kind = 1;
}
}
}
