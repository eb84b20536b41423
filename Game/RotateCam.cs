/*
 * Yaws CamPivot while a single finger drags, then zeroes its roll.
 */
using UnityEngine;

[System.Serializable]
public class RotateCam : MonoBehaviour
{
public float  speed = 5;
public GameObject CamPivot;

void  Update()
{
Rot();

}

public virtual void Rot(){ 

if(Input.touchCount == 1)
{
if(Input.GetTouch(0).phase == TouchPhase.Moved)
{
Vector2 A = Input.GetTouch(0).deltaPosition;

// -Vector3.down is up, so a horizontal drag turns the pivot about its up axis. For example, dx
// 100, speed 5 and deltaTime 0.02 give 100×5×0.02×0.01 = 0.1 degrees.
CamPivot.transform.Rotate(-Vector3.down * A.x * speed *Time.deltaTime *0.01f); 

int val = 0; 

CamPivot.transform.eulerAngles  = new Vector3(CamPivot.transform.eulerAngles.x,
                                            CamPivot.transform.eulerAngles.y,val); 

}
} // end if 



} // end Rot

	
}
