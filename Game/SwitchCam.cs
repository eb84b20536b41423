/*
 * Cycles the view between the main camera and two cameras on one fighter each time this GUI
 * texture is clicked or tapped, and aims those fighter cameras during play. Start shifts the
 * button 2000 pixels lower, caches scene objects and the main camera's skybox, doubles the stage
 * cube's X and Z scale, and starts polling UpdateY every 1.5 s. Once ABm.Duration is positive,
 * UpdateY picks the cameras, aim cubes, hip and HitPara of the fighter selected by RightControl,
 * then calls StartNow, which sets go and moves the button back up. From then on, Update aims the
 * fighter cameras while No is not 0, and OnMouseDownX steps No through 0, 1 and 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SwitchCam : MonoBehaviour {
	
	/// <summary>
	/// Camera1 is set to the object named "Main Camera" in Start; Camera2 and Camera3 are found in
	/// UpdateY and can stay null if the names are missing.
	/// </summary>
	public GameObject Camera1;
	public GameObject Camera2;
	public GameObject Camera3;
	
	/// <summary>
	/// No is the current view: 0 main camera, 1 Camera2, 2 Camera3. go stays false until StartNow
	/// sets it, and Update returns at once while it is false.
	/// </summary>
	public int No ;
	public bool go ;
	
	/// <summary>
	/// CubeLookAt is the aim target (CubeB for FighterA, CubeA for FighterB). The X copies are made
	/// in UpdateY and moved as aim points, so the originals are never moved.
	/// </summary>
	public GameObject CubeLookAt;
	public GameObject CubeLookAtMe;
	public GameObject CubeLookAtX;
	public GameObject CubeLookAtMeX;
	
	public HitPara HitParam;
	
	AB ABm;
	GameObject Opp ;
	
	/// <summary>
	/// t holds the main camera's skybox material, which UpdateY copies onto Camera2 and Camera3.
	/// </summary>
	public Material t ;
	public Transform OHeadTran;
	public Transform OHeadTranMe;
	
	/// <summary>
	/// X and Z keep the stage scale after Start doubles it. OnMouseDownX restores the scale from
	/// them before multiplying by 10, so repeated clicks do not compound.
	/// </summary>
	public GameObject CubeStage0xX;
	public float X ;
	public float Z ;
	
	/// <summary>
	/// Copies of CubeLookAtMe, placed at each camera's starting pose and parented to the fighter so
	/// that they follow it.
	/// </summary>
	public GameObject cam2Mark ;
	public GameObject cam3Mark ;
	public Transform Ohip ;
	
	public GameObject ObGuiHit;
	public GameObject MainCam ;
	/// <summary>
	/// blbx is true for 1.5 s after a switch; only the touch path in Update checks it.
	/// </summary>
	public bool blbx ;
	
	/// <summary>
	/// LookMe is true while a hit flag is set, so the cameras are parented to the hip only on the
	/// first flagged frame.
	/// </summary>
	public bool LookMe;
	
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds(0.15f *Time.timeScale );
		
		float v ;
		Rect u ;
		// The 2000-pixel drop keeps the button out of view until StartNow adds the 2000 back.
		v = guiTexture.pixelInset.y - 2000 ;
		u = guiTexture.pixelInset;
		u.y = v;
		guiTexture.pixelInset = u;
		
		
		MainCam = GameObject.Find( "Main Camera");
		
		ABm = (AB)GameObject.Find( "DummyCam" ).GetComponent("AB");
		
		// Polls after 0.5 s and then every 1.5 s; UpdateY cancels the poll once setup is done.
		InvokeRepeating("UpdateY",0.5f,1.5f);
		
		Camera1 = GameObject.Find("Main Camera");
		t = ((Skybox)Camera1.GetComponent(typeof(Skybox))).material ;				
		CubeStage0xX = GameObject.Find("CubeStage0x");
		// The stage cube is optional. Example: scale (5,1,5) becomes (10,1,10), giving X = Z = 10.
		if(CubeStage0xX ){
			Vector3 s ;
			s = CubeStage0xX.transform.localScale;
			s.x = s.x*2;
			CubeStage0xX.transform.localScale = s;
			s = CubeStage0xX.transform.localScale;
			s.z = s.z*2;
			CubeStage0xX.transform.localScale = s;
			X = CubeStage0xX.transform.localScale.x;
			Z = CubeStage0xX.transform.localScale.z;
			}
	   }		
	
	/// <summary>
	/// Adds back the 2000 pixels from Start, enables Update through go, and widens Camera3's field
	/// of view by 15 degrees (60 becomes 75).
	/// </summary>
	public virtual void StartNow () {
		float v ;
		Rect u ;
		v = guiTexture.pixelInset.y + 2000;
		u = guiTexture.pixelInset;
		u.y = v;
		guiTexture.pixelInset = u;		
		go = true;
		if(Camera3)Camera3.camera.fieldOfView = Camera3.camera.fieldOfView + 15 ;
		}
		
	public virtual void UpdateY () {
		string t1 ;
		// Setup runs once: the first poll that finds Duration above 0 does the work and then
		// cancels the invoke.
		if(!go && ABm.Duration >0){ // when game start (game manager set duration >0)
			if(!ABm.RightControl ){
				if(!ABm.PhotonNetworkofflineMode ){
					Camera2  = GameObject.Find("CameraA");
					Camera3 = GameObject.Find("CameraA1") ;
				}// offline clone fighter
				else {
					// Offline, several objects can be named "Camera". If the first one found is
					// not under FighterA, it is renamed CameraX so that the next Find returns
					// another one, and the camera kept is renamed CameraA. Only one retry is made.
					Camera2 = GameObject.Find("Camera");
					t1 = RootFather(Camera2.transform);
					if(t1!="FighterA"){
						Camera2.name = "CameraX";
						Camera2 = GameObject.Find("Camera");
						}
					if(Camera2 )Camera2.name = "CameraA";
					
					// Same one-retry renaming for "Camera1", which is kept as CameraA1.
					Camera3 = GameObject.Find("Camera1") ;
					t1 = RootFather(Camera3.transform);
					if(t1!="FighterA"){
						Camera3.name = "CameraX1";	
						Camera3 = GameObject.Find("Camera1") ;
						}						
					if(Camera3 )Camera3.name = "CameraA1";
					}
				// FindChild returns null if the fighter has no Body/Hip.
				Ohip = FindChild(GameObject.Find("FighterA" ), "Body/Hip");
				CubeLookAt = GameObject.Find("CubeB");
				CubeLookAtX = (GameObject)Instantiate(CubeLookAt, CubeLookAt.transform.position ,CubeLookAt.transform.rotation);
				
				CubeLookAtMe = GameObject.Find("CubeA");
				CubeLookAtMeX = (GameObject)Instantiate(CubeLookAtMe , CubeLookAtMe.transform.position ,CubeLookAtMe.transform.rotation);
				
				HitParam = (HitPara) (GameObject.Find( "FighterA" )).GetComponent("HitPara");
				
				// The markers record each camera's starting pose and move with FighterA, so Update
				// can snap the cameras back to them.
				cam2Mark = (GameObject)Instantiate(CubeLookAtMe , Camera2.transform.position ,Camera2.transform.rotation);
				cam2Mark.transform.parent = GameObject.Find("FighterA").transform;
				
				cam3Mark = (GameObject)Instantiate(CubeLookAtMe , Camera3.transform.position ,Camera3.transform.rotation);
				cam3Mark.transform.parent = GameObject.Find("FighterA").transform;
				}
			else {
				// Mirrors the FighterA branch for FighterB, but without the offline renaming.
				Camera2 = GameObject.Find("CameraB");
				Camera3 = GameObject.Find("CameraB1") ;
				Ohip = FindChild(GameObject.Find("FighterB" ), "Body/Hip");
				CubeLookAt = GameObject.Find("CubeA");
				CubeLookAtX = (GameObject)Instantiate(CubeLookAt, CubeLookAt.transform.position ,CubeLookAt.transform.rotation);
				CubeLookAtMe = GameObject.Find("CubeB");
				CubeLookAtMeX = (GameObject)Instantiate(CubeLookAtMe , CubeLookAtMe.transform.position ,CubeLookAtMe.transform.rotation);
				HitParam = (HitPara) (GameObject.Find( "FighterB" )).GetComponent("HitPara");
				
				cam2Mark = (GameObject)Instantiate( CubeLookAtMe , Camera2.transform.position ,Camera2.transform.rotation);
				cam2Mark.transform.parent = GameObject.Find("FighterB").transform;
				
				cam3Mark = (GameObject)Instantiate(CubeLookAtMe , Camera3.transform.position ,Camera3.transform.rotation);
				cam3Mark.transform.parent = GameObject.Find("FighterB").transform;		
				 }	
			
			// Camera2's field of view is fixed at 52 before StartNow adds 15 to Camera3's.
			if(Camera2 ) {
				((Skybox)Camera2.GetComponent(typeof(Skybox))).material = t ;
				Camera2.camera.fieldOfView = 52;
				}
			if(Camera3 ) ((Skybox)Camera3.GetComponent(typeof(Skybox))).material = t ;
			StartNow();
			CancelInvoke("UpdateY");
		
			}

		}
		
	
	public virtual void  Update () {
		Vector3 v;
		float t2;
		float a1;
		a1 = 0 ;
		if(!go )return;
		// At match end, Update hides the button again and returns to the main camera. The rest of
		// this frame still runs, and later frames stop at the go check.
		if(ABm.blbEnd )	{
			go =false;
			float v2 ;
			Rect u2 ;
			v2 = guiTexture.pixelInset.y - 2000 ;
			u2 = guiTexture.pixelInset;
			u2.y = v2;
			guiTexture.pixelInset = u2;			
			Camera1.camera.enabled =true;
			if(Camera2) Camera2.camera.enabled =false;
			if(Camera3 )Camera3.camera.enabled =false;
			}
		
		// A single-finger tap inside the button starts a switch unless blbx is still set. Mouse
		// clicks arrive through OnMouseDown instead.
		if(Input.touchCount == 1){
			Touch touch = Input.touches[0];
			if(touch.phase ==  TouchPhase.Began && this.guiTexture.HitTest(touch.position) && !blbx  ) StartCoroutine (OnMouseDownX());
		}		
		
		if(No==0)return;
		// On a hit or angular-velocity flag, both cameras are parented to the hip on the first
		// such frame only, and Camera2 jumps to the hip's position so the cameras follow the body.
		if( HitParam.blbhit || HitParam.blbAngleVelo ){
			ObGuiHit.active = true ;
			if(!LookMe){ 
			Camera2.transform.parent = Ohip ;
				Camera2.transform.position = Ohip.position ;
				Camera3.transform.parent = Ohip ;
				}
			
			LookMe = true;
			}
		else if(!HitParam.blbhit && !HitParam.blbAngleVelo ){
			ObGuiHit.active = false ;
			Camera2.transform.parent = cam2Mark.transform ;
			Camera2.transform.position = cam2Mark.transform.position ;
			Camera2.transform.rotation = cam2Mark.transform.rotation ;
			Camera3.transform.parent = cam3Mark.transform ;
			Camera3.transform.position = cam3Mark.transform.position ;
			Camera3.transform.rotation = cam3Mark.transform.rotation ;
			LookMe = false;
			}	
		// a1 raises the aim point as the fighters close: it is 25 minus ABm.Distance, floored at
		// 0. Example: Distance 10 gives 15, and Distance 30 gives 0.
		a1 = 25 - ABm.Distance;
		if(a1>=0);else a1 = 0;
		// Camera2 adds 1 to a1, so at Distance 10 the aim point sits 16 units above the target
		// cube.
		if(Camera2.camera.enabled ){// look me
			a1 = a1 +1;
			
			if(!LookMe ){
				if(a1>=0);else a1 = 0;
				CubeLookAtX.transform.position = CubeLookAt.transform.position ;
				CubeLookAtX.transform.position = CubeLookAtX.transform.position + new Vector3(0,a1,0);
				Camera2.transform.LookAt(CubeLookAtX.transform);			
				}
			else {
				if(HitParam.Power >20){
					CubeLookAtX.transform.position = Vector3.Slerp(CubeLookAtX.transform.position, CubeLookAt.transform.position +new Vector3(0,5,0) , Time.deltaTime);
					Camera2.transform.LookAt(CubeLookAtX.transform);
					}
				else if( HitParam.Power >-50 &&  Random.Range( 1f,10f ) < 8f ) {
					CubeLookAtX.transform.position = Vector3.Slerp(CubeLookAtX.transform.position, CubeLookAt.transform.position +new Vector3(0,5,0) , Time.deltaTime);
					Camera2.transform.LookAt(CubeLookAtX.transform);
					}
				t2 =  Ohip.position.y + 10;
				v = Camera2.transform.position ;
				v.y = t2;
				Camera2.transform.position = v ;	
				}
			}
		else {
			// Camera3 aims at the target cube raised by a1 with no extra 1. After a hit, Camera3
			// is held 10 units above the hip.
			if(a1>=0);else a1 = 0;
			CubeLookAtX.transform.position = CubeLookAt.transform.position ;
			CubeLookAtX.transform.rotation = CubeLookAt.transform.rotation ;
			CubeLookAtX.transform.position = CubeLookAtX.transform.position + new Vector3(0,a1,0);
			Camera3.transform.LookAt( CubeLookAtX.transform);			
			if(LookMe){
				t2 =  Ohip.position.y + 10;
				v = Camera3.transform.position ;
				v.y = t2;
				Camera3.transform.position = v ;
				}
			}
		
		}
	
	/// <summary>
	/// Mouse clicks start the same switch as taps, but this path does not check blbx.
	/// </summary>
	public virtual void OnMouseDown ()  {//user touch on screen
		StartCoroutine (OnMouseDownX());
		}		
		
	
	public virtual IEnumerator OnMouseDownX () {
		Vector3 s ;
		blbx = true;
		// View 0 to 1: the stage scale becomes X·10 and Z·10 (10 becomes 100), only Camera2 is
		// left on, and MainCam receives SwitchCam "1", or "3" when RightControl is set.
		if(No==0){
			if(CubeStage0xX){
				s = CubeStage0xX.transform.localScale;
				s.x = X;
				s.z = Z;
				CubeStage0xX.transform.localScale = s;
				s.x = s.x * 10;
				s.z = s.z * 10;
				CubeStage0xX.transform.localScale = s;
				}
			Camera2.camera.enabled =true;
			Camera1.camera.enabled =false;
			if(Camera3 )	Camera3.camera.enabled =false;
			//put cam1 FPS mode
			if(!ABm.RightControl ) MainCam.SendMessage("SwitchCam","1",SendMessageOptions.DontRequireReceiver);
			else MainCam.SendMessage("SwitchCam","3",SendMessageOptions.DontRequireReceiver);
			
			No=1;
			}			
		else if(No == 1){
			if(CubeStage0xX){
				s = CubeStage0xX.transform.localScale;
				s.x = X;
				s.z = Z;
				CubeStage0xX.transform.localScale = s;
				s.x = s.x*10;
				s.z = s.z*10;
				CubeStage0xX.transform.localScale = s;
				}
			if(Camera3 )Camera3.camera.enabled =true;
			//put cam1 normal mode
			Camera1.camera.enabled =false;
			Camera2.camera.enabled =false;
			if(!ABm.RightControl ) MainCam.SendMessage("SwitchCam","2",SendMessageOptions.DontRequireReceiver);
			else MainCam.SendMessage("SwitchCam","4",SendMessageOptions.DontRequireReceiver);
			
			No=2;
			}
		else {
			if(CubeStage0xX){
				s = CubeStage0xX.transform.localScale;
				s.x = X;
				s.z = Z;
				CubeStage0xX.transform.localScale = s;
				}
			Camera1.camera.enabled =true;
			Camera2.camera.enabled =false;
			if(Camera3 )Camera3.camera.enabled =false;
			ObGuiHit.active = false ;
			No=0;
			}
		yield return new WaitForSeconds(1.5f);
		blbx = false;
	  }		
	
	/// <summary>
	/// Follows parent links recursively and returns the topmost transform's name; a root transform
	/// returns its own name.
	/// </summary>
	public virtual string RootFather (Transform v) {
		Transform t;
		t = null;
		t = v.parent;
		if( t !=null ){ 		
			return RootFather(t);
		}
			return v.name ;
		}
		
	/// <summary>
	/// Looks up a path relative to father, such as "Body/Hip", and returns null if nothing is
	/// there.
	/// </summary>
	public virtual Transform FindChild(GameObject father, string part){
		Transform ch ;
		ch = null;
		ch = father.transform.Find(part) ;
		if(!ch)	return null ;
		return  ch;
		}
	
	/// <summary>
	/// Depth-first search: each child is tested, then its whole subtree, before the next sibling.
	/// Every visited name is printed, and null is returned if no name matches exactly.
	/// </summary>
	public virtual Transform FindChildX (Transform father, string part){
		Transform ch ;
		Transform ch1 ;
		ch = null;
		ch1 = null;
		
		IEnumerator iterator = ((IEnumerable) father.transform).GetEnumerator();
			while (iterator.MoveNext()) {
				ch = ((Transform) iterator.Current);
				print("chil: " + ch.name);
				if (ch.name==part){
					
					return ch;
					}
				else {
					ch1 =  FindChildX(ch,part);
					if(ch1){
						return ch1;
						}
					}
				}
			return null ;
		}
	 	

	}
