/*
 * Checks this body part's rigidbody every 0.3 s and sends VeloAngleX to its root fighter to raise
 * or clear the spin state. Start finds the root by the topmost parent's name, reads its HitPara
 * and zeroes the drag.
 */
using UnityEngine;

[System.Serializable]
public class VeloAngle : MonoBehaviour {
	
	public HitPara HitParam;
	
	public bool blb;
	GameObject GObj ;
	string RootName ;
	
	public float TorqueXY ;
	
	public float pt ;
public VeloAngle (){
	blb = true;
	}
		
	
	public virtual void Start () {		
		
		RootName = RootFather ( transform);
		GObj = GameObject.Find( RootName );
		
		HitParam = (HitPara)GObj.GetComponent("HitPara");
		
		gameObject.rigidbody.drag =0;
		InvokeRepeating("UpdateX",0f,0.3f);
		}
	
	public virtual void  UpdateX (){
		if(!blb )return;
		
		// When grounded, the threshold is BalanceP/2 (BalanceP 10 gives 5), but only while TorqueX
		// is below pt·HitParam.pt/100 and xyx is positive. Otherwise it is 0.0025.
		if(HitParam.controller.isGrounded ){
			pt = 0 + HitParam.BalanceP * 0.5f;
			if(! (HitParam.TorqueX >= pt*HitParam.pt/100f || HitParam.xyx <=0) ){ // when 一 直 in static mode
				TorqueXY = pt;
				}
			else TorqueXY = 0.0025f;
			}
		else TorqueXY = 0.0025f;
		// Together with the inner check, true is sent only when blbhit is set and blbAngleVelo is
		// not.
		if( (HitParam.blbAngleVelo || HitParam.blbhit) && HitParam.TorqueX > TorqueXY &&
			(gameObject.rigidbody.angularVelocity.magnitude >= 2.5f || gameObject.rigidbody.velocity.magnitude >=  25)) if(!HitParam.blbAngleVelo ) GObj.SendMessage("VeloAngleX",true);
		
		// Above speed 60, drag is mass × speed / 4; for example, mass 1 at speed 80 gives drag 20.
		if(gameObject.rigidbody.velocity.magnitude >= 60)gameObject.rigidbody.drag = gameObject.rigidbody.mass *  gameObject.rigidbody.velocity.magnitude * 1 / 4f;
		else gameObject.rigidbody.drag =0;
		
		if(gameObject.rigidbody.angularVelocity.magnitude <= 0.3f )if(gameObject.rigidbody.velocity.magnitude <= 5 && HitParam.blbAngleVelo ) GObj.SendMessage("VeloAngleX",false);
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
