/*
 * Moves a camera up from where it rests and later back down, and turns it toward the DM object on
 * every frame while it moves. The ActivateCamUp coroutines save the current position in x and
 * choose a random raised target in y. They then set d and, 0.6 s later, go. Update moves toward y
 * while d is true and toward x while it is false. ActivateCamUpFalse sets a new rest point and
 * clears d, and ActivateCamStop stops the motion. While the camera is raised, shadow distance is
 * set to 500 with the old value kept in Shadowvar. The X variants also enlarge CubeStage0x tenfold
 * in X and Z, and both changes are undone on the way back.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class CamLookAt : MonoBehaviour
{
	public GameObject DM;
	public bool go;
	public bool d;
	/// <summary>
	/// Rest position the camera returns to when d is false.
	/// </summary>
	public Vector3 x;
	/// <summary>
	/// Raised target the camera moves toward when d is true.
	/// </summary>
	public Vector3 y;
	public float Shadowvar;
	public AB ABm;
	public float XX;
	public float ZZ;
	public GameObject CubeStage0xX;
	//init
	public IEnumerator Start ()
	{
		DM = GameObject.Find("DM");
		ABm = (AB)GameObject.Find("DummyCam").GetComponent("AB");
		
		// CubeStage0x is looked up only after 3 s, and its scale at that moment becomes the base
		// size kept in XX and ZZ.
		yield return new WaitForSeconds(3);
        CubeStage0xX = GameObject.Find("CubeStage0x");
        if (CubeStage0xX)
        {
            XX = CubeStage0xX.transform.localScale.x;
            ZZ = CubeStage0xX.transform.localScale.z;
        }
	}
		
	//go1->camera pos2
	void ActivateCamStop (){
		go = false;
	}
	
	//go2->camera pos1
	IEnumerator ActivateCamUpFalse (Vector3 c){
		// A shadow distance of 1 or less is left as it is, both here and when it is raised.
		if (Convert.ToDouble( QualitySettings.shadowDistance) > 1)
			QualitySettings.shadowDistance = Shadowvar; 

		// The size is reset only when X has grown past the saved base. For example, with XX 4 and
		// a tenfold scale of 40, both X and Z go back to XX and ZZ.
		if(Convert.ToDouble( CubeStage0xX.transform.localScale.x) > Convert.ToDouble(XX))
		{
			 CubeStage0xX.transform.localScale = new Vector3(  XX, CubeStage0xX.transform.localScale.y,CubeStage0xX.transform.localScale.z);
		CubeStage0xX.transform.localScale = new Vector3( CubeStage0xX.transform.localScale.x, CubeStage0xX.transform.localScale.y,ZZ);
		}
		x = c;
		d = false;
		yield return new WaitForSeconds(0.6f);
		go = true;
	}
	
	/// <summary>
	/// Same as ActivateCamUpX: the stage cube is enlarged only while this camera is active, and the
	/// target is a smaller rise of 20 on X and Z with a random 50 to 150 on Y.
	/// </summary>
	IEnumerator ActivateCamUpXX (bool c){
		if (c)
		{
			
			if(camera.active)
			{
				CubeStage0xX.transform.localScale = new Vector3(CubeStage0xX.transform.localScale.x*10,CubeStage0xX.transform.localScale.y,CubeStage0xX.transform.localScale.z);
				CubeStage0xX.transform.localScale = new Vector3(CubeStage0xX.transform.localScale.x,CubeStage0xX.transform.localScale.y,CubeStage0xX.transform.localScale.z*10);
			}
			if (Convert.ToDouble(QualitySettings.shadowDistance) > 1){
				Shadowvar = QualitySettings.shadowDistance;
				QualitySettings.shadowDistance = 500;   
			}
			// The start position is saved only after this 2.7 s wait, so it is wherever the camera
			// is by then.
			yield return new WaitForSeconds(2.7f);

			
			x = transform.position;

			float upDown = UnityEngine.Random.Range(0f,1f);
			
			y = transform.position + new Vector3(20, UnityEngine.Random.Range(50f, 150f), 20);
			
		}
		
		// With c false no new target is chosen, and after the wait the camera moves back toward
		// the x it already holds.
		d = c;
		yield return new WaitForSeconds(0.6f);
		go = true;
	}
	
	IEnumerator ActivateCamUpX (bool c){
		if (c)
		{
			
			if(camera.active)
			{
				CubeStage0xX.transform.localScale = new Vector3(CubeStage0xX.transform.localScale.x*10,CubeStage0xX.transform.localScale.y,CubeStage0xX.transform.localScale.z);
				CubeStage0xX.transform.localScale = new Vector3(CubeStage0xX.transform.localScale.x,CubeStage0xX.transform.localScale.y,CubeStage0xX.transform.localScale.z*10);
			}
			if (Convert.ToDouble(QualitySettings.shadowDistance) > 1){
				Shadowvar = QualitySettings.shadowDistance;
				QualitySettings.shadowDistance = 500;   
			}
			yield return new WaitForSeconds(2.7f);
			
			x = transform.position;

			float upDown = UnityEngine.Random.Range(0f,1f);
			
			y = transform.position + new Vector3(20, UnityEngine.Random.Range(50f, 150f), 20);
			
		}
		
		d = c;
		yield return new WaitForSeconds(0.6f);
		go = true;
	}	
	//camera action begin
	IEnumerator ActivateCamUp (bool c){
		if (c)
		{
			if (Convert.ToDouble(QualitySettings.shadowDistance) > 1){
				Shadowvar = QualitySettings.shadowDistance;
				QualitySettings.shadowDistance = 500;   
			}
			yield return new WaitForSeconds(2.7f);

			
			x = transform.position;

			float upDown = UnityEngine.Random.Range(0f,1f);


			// With tournamentID 0 the offset is always diagonal. Otherwise upDown picks one of
			// three: above 0.6 diagonal, above 0.3 along Z by 100 to 150, else along X by 100 to
			// 150. Height is always 150 to 351.
			if (ABm.tournamentID == 0)
				y = transform.position + new Vector3(55, UnityEngine.Random.Range(150f, 351f), 55);
			else if (upDown > 0.6f)
			{
				y = transform.position + new Vector3(55, UnityEngine.Random.Range(150f, 351f), 55);
			}
			else if (upDown > 0.3f)
				y = transform.position + new Vector3(0, UnityEngine.Random.Range(150f, 351f), UnityEngine.Random.Range(100f, 150f));
			else
				y = transform.position + new Vector3(UnityEngine.Random.Range(100f, 150f), UnityEngine.Random.Range(150f, 351f), 0);


		}
		d = c;
		yield return new WaitForSeconds(0.6f);
		go = true;
	}
	//end camera action
	
	//set direction
	void Update (){
		//go
		if (go){
			if (d){
				// Dividing by 10 gives a slow, easing approach. Motion stops only when height
				// reaches y.y/0.9, which is about 222.2 for a target height of 200.
				transform.position = Vector3.Slerp(transform.position, y, Time.deltaTime/10);
				if (transform.position.y >= y.y/0.9f){ //持续缓慢变幻
					if (d)
						go = false;
				}
			}
			else{
				transform.position = Vector3.Slerp(transform.position, x, Time.deltaTime/2);
				// The return stops when height is at or below x.y/0.999, which is 10.01 for x.y
				// 10. The camera then snaps exactly onto x and gets back the saved shadow
				// distance.
				if (transform.position.y <= x.y/0.999f){
					go = false;
					transform.position = x;
					if (Convert.ToDouble(QualitySettings.shadowDistance) > 1)
						QualitySettings.shadowDistance = Shadowvar;
				}
			}
		
			//observe
			transform.LookAt(DM.transform);
		}	
	}
}
