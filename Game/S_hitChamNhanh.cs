/*
 * On a tap or click, sets the global Time.timeScale to 0.5 for Kind 1 or 2.5 for Kind 2. This
 * slows or speeds everything that uses scaled time, and any other Kind value changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class S_hitChamNhanh : MonoBehaviour
{

 public int Kind = 1;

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
 	if(Kind == 1)
 	{Time.timeScale = 0.5f;}
 	else if (Kind == 2)
 	{Time.timeScale = 2.5f;}
 }
}
