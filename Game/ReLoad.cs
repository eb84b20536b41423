/*
 * Loads the scene named by Level when its GUITexture is clicked or when a lone touch begins on it.
 * With two or more touches, Update ignores input.
 */
using UnityEngine;

[System.Serializable]
public class ReLoad : MonoBehaviour
{
public  string Level;
void  OnMouseDown()
{
Application.LoadLevel(Level); 

}// end OnMouseDown

void  Update()
{
if (Input.touchCount == 1) {
        UnityEngine.Touch tap = Input.touches[0];
         if(tap.phase == TouchPhase.Began)
           if(guiTexture.HitTest( tap.position))
            {
OnMouseDown(); 
            }
}
} // end Update 

	
	} // end class 
