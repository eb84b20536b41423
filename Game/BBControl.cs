/*
 * Drives a CharacterController from two on-screen joysticks. Start moves the body to the
 * "PlayerSpawn" object if one exists and caches the "DummyCam" component. Each frame, Update
 * recomputes motion only while grounded, jumps on a single tap of the second joystick, applies
 * gravity and then moves the controller.
 */
using UnityEngine;
using UnityEngine;

[RequireComponent (typeof (CharacterController))]

[System.Serializable]
public class BBControl : MonoBehaviour
{
public Joystick moveJoystick; 

 public Joystick rotateJoystick;

public float speed = 5;



private Transform thisTransform;
private CharacterController character;
private Vector3 velocity;

private bool canJump = true;
 public  float jumpSpeed = 40.0f;
 public  float gravity = 20.0f;

public DummyCam DummyCamC;

   private Vector3 moveDirection = Vector3.zero;

void  Start()
{
DummyCamC = GameObject.Find("DummyCam").GetComponent("DummyCam")  as DummyCam; 
thisTransform = GetComponent(typeof(Transform)) as Transform;
character = GetComponent(typeof(CharacterController)) as CharacterController;

GameObject S = GameObject.Find("PlayerSpawn");

if(S)
{thisTransform.position =  S.transform.position;}

} // end start
   
void  Update()
{
if (character.isGrounded) {
        // We are grounded, so recalculate movedirection directly from axes
	
	 if( DummyCamC.CamN)
	 {
		   // Joystick y maps to local -x and joystick x maps to local z. For example, a stick
		   // pushed fully up (0, 1) gives (-1, 0, 0), and the whole vector is negated when CamN is
		   // set.
		   moveDirection = new Vector3(-moveJoystick.position.y , 0, moveJoystick.position.x);
          
         moveDirection = transform.TransformDirection( -moveDirection);
	 
	 }
	 else
	 {
	 moveDirection = new Vector3(-moveJoystick.position.y , 0, moveJoystick.position.x);
          
         moveDirection = transform.TransformDirection(moveDirection);
	 }
	
  moveDirection *= speed;
        
        canJump = true;
        
 
       
       if (canJump && rotateJoystick.tapCount == 1 ) {
            
           
            Debug.Log("tap"); 
            moveDirection.y = jumpSpeed;
            canJump = false;
        
        }  // end if 
    }
    
    
        // moveDirection is a field, so in the air the last grounded horizontal velocity carries
        // over while gravity keeps lowering y every frame.
        moveDirection.y -= gravity * Time.deltaTime;
    
    character.Move(moveDirection * Time.deltaTime);	

}// end Update

}
