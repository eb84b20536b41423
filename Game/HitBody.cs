/*
 * Reacts to physics contacts on each body part of a ragdoll fighter and turns them into hit
 * messages, effects and joint changes sent to that fighter's top-level object. Start finds the
 * root object by walking up the parents, links to the AB component on DummyCam and polls UpdateY
 * every 1.5 seconds. Once AB.go is set, UpdateY caches the root's CharacterController and HitPara,
 * stops polling and arms go one second later. Until go is true every contact is ignored. All parts
 * of one fighter share the HitPara on the root, so ground-hit counts, button states and TorqueX
 * are seen by every part.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HitBody : MonoBehaviour {
	public float BodyPartEffectNo;
	public bool go;
	public float LevelDelta;
	public bool Alone;
	private string RootName;
	private AB ABm;
	public GameObject GObj;
	public CharacterController controller;
	public GameObject GObjC;
	public GameObject DummyOO;
	public int Count_hit;
	public ActiveRagdoll ARagdoll;
	public HitPara HitParam;
	public HitPara HitParamC;
	public CharacterJoint ChacJoint;
	public Material Luoi1;
	public Material Luoi;
	public bool blbsnd;
	public int mx;
	public int XX;
	public bool Gridblb;
	public int xg;
	public int CntHitGnd;
	public bool Beforeunconscious;
	public bool blbShakeBody;
	
	/// <summary>
	/// Sets field defaults, which serialized inspector values on the component replace.
	/// </summary>
	public HitBody(){
		BodyPartEffectNo=1.0f;
		Count_hit=1;
		blbsnd=true;
		xg=1;
	}
	public virtual void  Start (){
		Luoi1 = (Material)(Resources.Load("luoi1",typeof(Material)));
		Luoi= (Material)(Resources.Load("luoi",typeof(Material)));
		// Bounciness on the swing limit starts at zero here and is raised later only for hard head
		// hits.
		ChacJoint = (CharacterJoint)gameObject.GetComponent(typeof(CharacterJoint));
		if( ChacJoint ){
			SoftJointLimit limit = ChacJoint.swing1Limit;
			limit.bounciness =0;
			ChacJoint.swing1Limit = limit;
		}
		gameObject.rigidbody.drag=0;
		RootName=RootFather(gameObject.transform);
		GObj = GameObject.Find(RootName);
		DummyOO=GameObject.Find("DummyCam");
		if(DummyOO!=null)ABm=(AB)(DummyOO.GetComponent("AB"));
		// Without DummyCam, Alone stays true, so UpdateY never arms go and this part ignores all
		// contacts.
		if(DummyOO==null)Alone=true;

		InvokeRepeating("UpdateY", 1, 1.5f);

		// mx only picks the torBal range in OnCollisionEnter: above 30, above 20, or otherwise.
		mx=int.Parse(
			 DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("200")));
		
		gameObject.rigidbody.drag=0;
		gameObject.rigidbody.angularDrag=0;
		
	}
	public virtual IEnumerator  StartNow (){
		yield return new WaitForSeconds(1);
		go=true;
	}	
	public virtual void  UpdateY (){
		// The Alone check comes first, so ABm is only read when DummyCam was found.
		if(go==false && Alone==false  && ABm.go==true ){
			RootName=RootFather(gameObject.transform);
			GObj = GameObject.Find(RootName);	
			controller = (CharacterController)GObj.GetComponent(typeof(CharacterController));
			HitParam=(HitPara)(GObj.GetComponent("HitPara"));
			StartCoroutine_Auto (StartNow());
			CancelInvoke("UpdateY");
			}	
	}
	
	/// <summary>
	/// Runs as a coroutine, so the waits below delay only the rest of this contact's handling. The
	/// other object's name or tag picks the case: grid cube, ElecObj, StoneG, ground or Ringout,
	/// then limb contacts.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision collision){
		if(go==false )yield break;
		string RootNameC= null;
		Vector3 PosCVar= default(Vector3);
		Vector3 forward= default(Vector3);
		float SimpleMove=40.0f;
		HitBody HitBodyC = null;
		if(collision.gameObject.name=="CubeLuoi01") {
			Gridblb=true;
			// xg swaps the grid cube between the two loaded materials on every contact, and
			// Gridblb stays true for a random 0.2 to 0.8 seconds scaled by timeScale.
			if(xg==2){xg=1;collision.gameObject.renderer.material=Luoi1;}
			else{xg=2;collision.gameObject.renderer.material=Luoi;}
			yield return new WaitForSeconds(Random.Range(0.2f, 0.8f)*Time.timeScale);
			Gridblb=false;
		}
		if(collision.gameObject.tag=="ElecObj") {
			// Random.Range(0,2) is at or below 1.5 three times in four, so only about a quarter of
			// electric contacts do anything.
			if(Random.Range(0.0f,2.0f)<=1.5f)yield break; 
			Instantiate(Resources.Load("OElec"),collision.contacts[0].point,collision.transform.rotation);
			Instantiate(Resources.Load("OSndElec"),collision.transform.position,collision.transform.rotation);
			if(ABm.PhotonNetworkofflineMode==false){
				// Random.Range(0,17) with ints gives 0 to 16, so the larger shock is sent in 2 of
				// 17 cases. The offline values are a third higher.
				if(Random.Range(0,17)>=15)GObj.SendMessage("HitWaitX","0.6"+"~"+"Elec. shocked");
				else GObj.SendMessage("HitWaitX","0.12"+"~"+"Elec. shocked");
			}
			else{
				if(Random.Range(0,17)>=15)GObj.SendMessage("HitWaitX","0.8"+"~"+"Elec. shocked");
				else GObj.SendMessage("HitWaitX","0.16"+"~"+"Elec. shocked");
			}
			if(Random.Range(0.0f,4.0f)<3.5f)Instantiate(Resources.Load("StillCloudHitX"),collision.contacts[0].point,collision.transform.rotation);
			yield break;
		}
		if(collision.gameObject.tag=="StoneG") {
			if(gameObject.tag=="Head"){
				GObj.SendMessage("HitWaitX","0.01"+"~"+"Stone");
				GObj.SendMessage("PlaySndHitStone",gameObject.tag);
			}
			yield break;
		}		
		
		// Ground damage and the corpse twitching only run while the fighter is already hit or
		// spinning fast. Otherwise both ground counters are reset, so a fresh fall counts again.
		if(HitParam.blbhit==true || HitParam.blbAngleVelo==true) {
			
			if(collision.gameObject.tag=="Ground"||collision.gameObject.tag=="Ringout"){

				// Example: a relative speed of 50 gives 50/100*2 = 1.0, above the 0.7 floor, so
				// the sound plays. It is also at least 0.9, so a Head, Chest or Hip hit sends
				// 1.0*BodyPartEffectNo/1.9, about 0.53 at the default of 1.
				float TorqueXHC= collision.relativeVelocity.magnitude/100*1*2;
				
				if(TorqueXHC<=0.7)yield break;

				HitParam.CntHitGnd=HitParam.CntHitGnd+1;					
				GObj.SendMessage("PlaySndHitGnd",gameObject.tag);
				if(collision.gameObject.tag=="Ringout")Instantiate(Resources.Load("StillCloudHitX"),collision.contacts[0].point, collision.transform.rotation);
				if(TorqueXHC>=0.9 &&(gameObject.tag=="Head"||gameObject.tag=="Chest"||gameObject.tag=="Hip")){
					if(CntHitGnd<3){//身体摔伤3次为限,防止反复落地
						CntHitGnd+=1;
						TorqueXHC*= BodyPartEffectNo/1.9f;
						if(blbShakeBody==false){
							GObj.SendMessage("HitWaitX",TorqueXHC.ToString()+"~"+gameObject.tag);
							// Offline the same value is sent twice, as with the limb hits below.
							if(ABm.PhotonNetworkofflineMode==true)
							GObj.SendMessage("HitWaitX",TorqueXHC.ToString()+"~"+gameObject.tag);
						}
					}
				}
				
			}
			
			if(HitParam.Blood==0 && blbShakeBody==false)//死了
			{
				
				yield return new WaitForSeconds(Random.Range(0.0f,1.5f));
				StartCoroutine_Auto(ShakeBody());
				// Random.Range(1,10) gives 1 to 9, so a second twitch follows in 2 of 9 cases.
				// blbShakeBody, set inside ShakeBody, stops later contacts from starting more.
				if(Random.Range(1,10)>=8){
					yield return new WaitForSeconds(Random.Range(1.5f,3.0f));
					StartCoroutine_Auto(ShakeBody());
				}
			}
			
		}
		else{
			CntHitGnd=0;
			HitParam.CntHitGnd=0;


		}
		
		if(collision.gameObject.tag=="Ringout") {//死亡LINE
			if(HitParam.Ringout1!=true||HitParam.Ringout2!=true){
				int cntXXY=3;
				if(ABm.PhotonNetworkofflineMode)cntXXY=5;
				else cntXXY=3;
				// XX counts Ringout contacts up to cntXXY (3 online, 5 offline). Online, contacts
				// 1 and 2 pass and contact 3 sends the loss and pushes XX to 4. The next contact
				// resets it to 0 and counting starts again.
				if(XX>cntXXY)XX=0;
				XX+=1;
				if(XX==cntXXY){
					XX+=1;
					if(ABm.PhotonNetworkofflineMode)
						GObj.SendMessage("LostY12",3,SendMessageOptions.DontRequireReceiver);
					else 
						GObj.SendMessage("LostRingout12",SendMessageOptions.DontRequireReceiver);
					yield break;
				}
			}
		}
		
		// Only contacts from another fighter's limbs apply, and parts with BodyPartEffectNo of 0
		// take none. Roots are compared by name, so a fighter touching itself is skipped.
		if(BodyPartEffectNo>0 &&(collision.gameObject.tag=="Shin"||collision.gameObject.tag=="Thigh" ||collision.gameObject.tag=="Arm" ||collision.gameObject.tag=="ForeArm")){
			HitBodyC=(HitBody) collision.gameObject.GetComponent("HitBody");
			GObjC=HitBodyC.GObj;
			RootNameC=GObjC.name;
			if(RootName!=RootNameC){
				HitParamC=(HitPara)(GObjC.GetComponent("HitPara"));
				if(HitParamC.blbhit==true) yield break;
				// When neither fighter holds K, P, S1 or S2, this is plain body contact: the own
				// fighter only slides backward at speed 20 (40/2).
				if(BodyPartEffectNo>0&& 
				   HitParamC.BtnK==false&&  HitParamC.BtnP==false&& HitParamC.BtnS1==false&& HitParamC.BtnS2==false
				&& HitParam.BtnK==false && HitParam.BtnP==false && HitParam.BtnS1==false && HitParam.BtnS2==false){
					forward=GObj.transform.TransformDirection(-Vector3.forward);
					if(controller.enabled==true)controller.SimpleMove(forward*SimpleMove/2);
					yield break;
				}else{
					if(BodyPartEffectNo==0)yield break;
					if(gameObject.tag=="Arm"||gameObject.tag=="ForeArm")yield break;//必免死尸手腳亂動
					if(HitParamC.BtnK==true ||  HitParamC.BtnP==true || HitParamC.BtnS1==true || HitParamC.BtnS2==true){
						if(HitParam.blbAngleVelo==false && HitParam.blbhit==false){//angle速度過大者可能為死屍或過重不應再彈跳
							// A guarding fighter, or one with blbLastKeyXLR set, is pushed back at
							// speed 60. In about 90% of these pushes one of two sustain effects
							// spawns, each half the time.
							if(HitParam.BtnH==true || HitParam.blbLastKeyXLR==true){
								forward=GObj.transform.TransformDirection(-Vector3.forward);
								if(collision.gameObject.rigidbody){
									if(controller.enabled==true) controller.SimpleMove(forward*SimpleMove*1.5f);
									if(Random.Range(0.1f,4.0f)<3.6f)
										if(Random.Range(0.0f,4.0f)<2)Instantiate(Resources.Load("HitSustain"),transform.position, transform.rotation);
										else Instantiate(Resources.Load("HitSustain1"),transform.position, transform.rotation);
								}	
								yield break;
							}else
							if(HitParam.BtnK==true || HitParam.BtnP==true || HitParam.BtnS1==true ||HitParam.BtnS2==true)
							if(gameObject.tag=="Thigh" ||  gameObject.tag=="Shin" ||gameObject.tag=="Arm" ||gameObject.tag=="ForeArm"){
								forward=GObj.transform.TransformDirection(-Vector3.forward);
								if(collision.gameObject.rigidbody){
									if(controller.enabled==true) controller.SimpleMove(forward*SimpleMove*1.5f);
								}	
								yield break;
							}
						}	
						// Damage is applied only once per ragdoll join. If runblbJoin is already
						// true, the contact ends here.
						if(HitParam.ARagdoll.runblbJoin==false)GObj.SendMessage("RagDollNow",true,SendMessageOptions.DontRequireReceiver);
						else yield break;
						
						// Example for an attacker Power between 0 and 10: speed 80,
						// BodyPartEffectNo 1 and own Power 50 give 0.8*(1-0.5*0.5)*0.2 = 0.12. Own
						// Power lowers the hit by up to half of BodyPartEffectNo.
						if(HitParamC.Power<=0)HitParam.TorqueX=0;
						else if(HitParamC.Power>10) HitParam.TorqueX=collision.relativeVelocity.magnitude/100*1*
							( BodyPartEffectNo-BodyPartEffectNo/2*HitParam.Power/100 )
							*(2*HitParamC.Power/100 ) ;
						else HitParam.TorqueX=collision.relativeVelocity.magnitude/100*1*
							( BodyPartEffectNo -BodyPartEffectNo/2*HitParam.Power/100 )*0.2f ;
						// Each level the attacker has over the defender adds 10% when both levels
						// are above 2, otherwise 20%. For example 0.5 with a delta of 2 becomes
						// 0.6. A negative result is clamped to 0.
						LevelDelta=HitParamC.Level-HitParam.Level;
						if(HitParamC.Level>2 && HitParam.Level>2)
							HitParam.TorqueX=HitParam.TorqueX+HitParam.TorqueX*0.1f*LevelDelta;
						else 	HitParam.TorqueX=HitParam.TorqueX+HitParam.TorqueX*0.2f*LevelDelta;
						if(HitParam.TorqueX<0)HitParam.TorqueX=0;
						if(HitParam.BalanceP>0 &&HitParam.BalanceP<=3)
							HitParam.TorqueX-=HitParam.BalanceP*0.05f*HitParam.TorqueX;//每層減5%
						float torBal= default(float);
						// torBal scales the second offline hit, and the online hit, for
						// auto-fighting sides. The high range is picked about 55% of the time.
						// With mx above 30 it is at most 0.66, with mx above 20 at most 0.825, and
						// otherwise up to 0.99.
						if(mx>30){
							if(Random.Range(0.1f,0.99f) > 0.5f) torBal=Random.Range(0.5f,0.99f);
							else torBal=Random.Range(0.1f,0.5f); 
							torBal/=1.5f;
						}
						else if(mx>20){
								 if(Random.Range(0.1f,0.99f) > 0.5f) torBal=Random.Range(0.7f,0.99f);
								 else torBal=Random.Range(0.1f,0.7f);
							torBal/=1.2f;
						}
						else {
							if(Random.Range(0.1f,0.99f) > 0.5f) torBal=Random.Range(0.89f,0.99f);
							else torBal=Random.Range(0.1f,0.99f);
							torBal/=1.0f;
						}
						
						// Offline, two HitWaitX messages are sent: the second is scaled by torBal
						// only for an auto-fighting side. Online a single one is sent, and a root
						// named neither FighterA nor FighterB gets none unless RightControl is
						// set.
						if(ABm.PhotonNetworkofflineMode)
						{
							if(ABm.RightControl==false){
								if(GObj.name=="FighterA"){
									if(ABm.AutoFightA){
										GObj.SendMessage("HitWaitX",HitParam.TorqueX.ToString()+"~"+gameObject.tag);
										GObj.SendMessage("HitWaitX",(HitParam.TorqueX*torBal).ToString()+"~"+gameObject.tag);
									}
									else {GObj.SendMessage("HitWaitX",(1*HitParam.TorqueX).ToString()+"~"+gameObject.tag);
										GObj.SendMessage("HitWaitX",(1*HitParam.TorqueX).ToString()+"~"+gameObject.tag);
									}
								}
								else if(ABm.AutoFightB){
									GObj.SendMessage("HitWaitX",HitParam.TorqueX.ToString()+"~"+gameObject.tag);
									GObj.SendMessage("HitWaitX",(HitParam.TorqueX*torBal).ToString()+"~"+gameObject.tag);
									
								}
								else {GObj.SendMessage("HitWaitX",(1*HitParam.TorqueX).ToString()+"~"+gameObject.tag);
									GObj.SendMessage("HitWaitX",(1*HitParam.TorqueX).ToString()+"~"+gameObject.tag);
									}
							}
							else {
								GObj.SendMessage("HitWaitX",HitParam.TorqueX.ToString()+"~"+gameObject.tag);
								GObj.SendMessage("HitWaitX",HitParam.TorqueX.ToString()+"~"+gameObject.tag);

							}
						}
						else
						{
							if(ABm.RightControl==false){
								if(GObj.name=="FighterA"){
									if(ABm.AutoFightA)
									GObj.SendMessage("HitWaitX",(HitParam.TorqueX*torBal).ToString()+"~"+gameObject.tag);
									else GObj.SendMessage("HitWaitX",HitParam.TorqueX.ToString()+"~"+gameObject.tag);
								}
								else if(GObj.name=="FighterB"){
									if(ABm.AutoFightB)
									GObj.SendMessage("HitWaitX",(HitParam.TorqueX*torBal).ToString()+"~"+gameObject.tag);
									else GObj.SendMessage("HitWaitX",HitParam.TorqueX.ToString()+"~"+gameObject.tag);
								}
							}
							else {GObj.SendMessage("HitWaitX",HitParam.TorqueX.ToString()+"~"+gameObject.tag);
							}
						}
						
						// Only Head parts with a joint react. Bounciness grows as 1.4*TorqueX, for
						// example 2.1 at 1.5, and is capped at 2.4 from 1.7 up.
						if(HitParam.TorqueX>=1.2f){
							if(ChacJoint && gameObject.tag=="Head"){
								if(HitParam.TorqueX<1.7f){
									SoftJointLimit limit = ChacJoint.swing1Limit;
									limit.bounciness =1.4f*HitParam.TorqueX;
									ChacJoint.swing1Limit = limit;
									limit = ChacJoint.lowTwistLimit;
									limit.bounciness =1.4f*HitParam.TorqueX;
									ChacJoint.lowTwistLimit = limit;
									limit = ChacJoint.highTwistLimit;
									limit.bounciness=1.4f*HitParam.TorqueX;
									ChacJoint.highTwistLimit = limit;
								}else{
									SoftJointLimit limit = ChacJoint.swing1Limit;
									limit.bounciness =2.4f;
									ChacJoint.swing1Limit = limit;
									limit = ChacJoint.lowTwistLimit;
									limit.bounciness =2.4f;
									ChacJoint.lowTwistLimit = limit;
									limit = ChacJoint.highTwistLimit;
									limit.bounciness=2.4f;
									ChacJoint.highTwistLimit = limit;
								}
								// A dead fighter keeps the loose neck for 6 seconds plus 9 to 30
								// more. Then the deep-hit sound plays once per part if KO, and
								// bounciness returns to zero.
								if(HitParam.Blood<=0){
									yield return new WaitForSeconds(6.0f);							
									yield return new WaitForSeconds(Random.Range(3.0f,10.0f)*3);							
									if(HitParam.KO==true&&blbsnd==true){
										GObj.SendMessage("SndPlayHitDeep",SendMessageOptions.DontRequireReceiver);
										blbsnd=false;
									}										
									
									SoftJointLimit limit = ChacJoint.swing1Limit;
									limit.bounciness =0;
									ChacJoint.swing1Limit = limit;
									limit = ChacJoint.lowTwistLimit;
									limit.bounciness =0;
									ChacJoint.lowTwistLimit = limit;
									limit = ChacJoint.highTwistLimit;
									limit.bounciness=0;
									ChacJoint.highTwistLimit = limit;
								}

							}
						}
						
						// About half of damaging hits spawn a cloud, and half of those appear
						// after a 0.9 second delay.
						if(Random.Range(0.0f,4.0f)<2f && HitParam.TorqueX>0){							
							if(Random.Range(0.0f,2.0f)<1.0f)yield return new WaitForSeconds(0.9f);
							Instantiate(Resources.Load("StillCloudHitX"),gameObject.transform.position,gameObject.transform.rotation);
						}
						
					}
				}
			}
		}
	}
		
	
	/// <summary>
	/// Int Random.Range(1,15) gives 1 to 14, so 11 of 14 calls twitch a body part that is not the
	/// head and not fully frozen. Each twitch waits 24 seconds, sets a random mass, then applies
	/// upward impulses: Hip and Chest use a lighter mass and a fixed 1300 for the extra pushes.
	/// </summary>
	public virtual IEnumerator  ShakeBody (){//死尸手脚乱动
		blbShakeBody=true;
		if(Random.Range(1,15)>=4 && gameObject.rigidbody.constraints!=RigidbodyConstraints.FreezeAll && gameObject.tag!="Head"){
			
			yield return new WaitForSeconds(24.0f);
			if(gameObject.tag=="Hip" ||  gameObject.tag=="Chest"){
				gameObject.rigidbody.mass=Random.Range(4.9f,5.9f);				
				gameObject.rigidbody.AddForce(0,Random.Range(1000.0f,1300.0f),0);
				yield return new WaitForSeconds(6.0f);
				if(Random.Range(1,15)>=5){
					gameObject.rigidbody.AddForce(0,Random.Range(1300.0f,1300.0f),0);
					yield return new WaitForSeconds(1.5f);
					gameObject.rigidbody.AddForce(0,Random.Range(1000.0f,1300.0f),0);
					yield return new WaitForSeconds(12.0f);
				}
				gameObject.rigidbody.AddForce(0,Random.Range(1300.0f,1300.0f),0);				
			}
			else{
				gameObject.rigidbody.mass=Random.Range(3.5f,4.5f);				
				gameObject.rigidbody.AddForce(0,Random.Range(1000.0f,1300.0f),0);
				yield return new WaitForSeconds(6.0f);
				if(Random.Range(1,15)>=5){
					gameObject.rigidbody.AddForce(0,Random.Range(1000.0f,1300.0f),0);
					yield return new WaitForSeconds(1.5f);
					gameObject.rigidbody.AddForce(0,Random.Range(1000.0f,1300.0f),0);
					yield return new WaitForSeconds(13.5f);
				}
				gameObject.rigidbody.AddForce(0,Random.Range(1000.0f,1300.0f),0);				
			}
		}
	}
	/// <summary>
	/// Recurses until a transform has no parent and returns that topmost object's name.
	/// GameObject.Find then resolves that name back to an object.
	/// </summary>
	public virtual string RootFather(Transform v) {
		Transform root = null;
		root=v.parent;
		return  (root!=null)? RootFather (root): v.name;
	}
}
