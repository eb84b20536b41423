/*
 * Each frame, sets or clears the angular-velocity flag on the root fighter's HitPara from this
 * part's spin, and uses drag to slow the part while the flag is set. The root is found by the
 * topmost parent's name.
 */
using UnityEngine;

[System.Serializable]
public class hr : MonoBehaviour {
	public HitPara HitParam;
	public GameObject GObj;
	public string RootName;
	
	public virtual void  Start (){
		RootName = RootFather ( transform);
		GObj = GameObject.Find( RootName );
		HitParam = (HitPara)GObj.GetComponent("HitPara");
	}
	
	public virtual void  Update (){
		// when body hit other , fine body "HitPara" control speed, then stop . if slown , reset vagular
		if(HitParam.blbAngleVelo ||  HitParam.blbhit )if(gameObject.rigidbody.angularVelocity.magnitude >= 4) HitParam.blbAngleVelo  =  true ;
		if(gameObject.rigidbody.angularVelocity.magnitude <= 0.05f)if(gameObject.rigidbody.velocity.magnitude <= 5) HitParam.blbAngleVelo  =  false ;
		// Drag is set only when it is still 0: mass 2 at speed 30 gives 20, and that value is
		// kept. Clearing the flag restores drag 0 and angular drag 0.05.
		if(HitParam.blbAngleVelo && gameObject.rigidbody.drag ==0)gameObject.rigidbody.drag =gameObject.rigidbody.mass *  gameObject.rigidbody.velocity.magnitude / 3;
		else if(!HitParam.blbAngleVelo) {
			gameObject.rigidbody.drag =0;
			gameObject.rigidbody.angularDrag = 0.05f;
			}
		}			

	
	public virtual string RootFather (Transform v) {
		Transform t;
		t = null;
		t = v.parent;
		if( t !=null ){ 
			return RootFather(t);
		}
			return v.name ;
		}		

	}
