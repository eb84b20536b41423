/*
 * Slides this object up and later back down, again and again. ShowA fires 3 s after Start and
 * every 90 s after that. Each run clears the stop flags and schedules ShowU after 1.5 s and ShowD
 * after 21 s, both ticking every 0.06 s.
 */
using UnityEngine;

[System.Serializable]
public class TM1 : MonoBehaviour
{
	public bool stopX = true;
	public bool stopU = true;
	private bool StopA;

	public virtual void  Start (){
		InvokeRepeating("ShowA",3,90);
	}
	public virtual void  ShowA (){
		StopA = false;
 		stopU = false;
		stopX = false;
		if(gameObject.active){ 
			if(StopA==false){
	 			InvokeRepeating("ShowU",1.5f,0.06f);
	 			InvokeRepeating("ShowD",21,0.06f);
 				StopA = true;
			}
		}
	}
	
	public virtual void  ShowU (){
		if(stopU==false) {
			// With steps of 0.01, a full rise from -0.43 to 0.45 takes 88 ticks, about 5.3 s.
			if(!(gameObject.transform.position.y >= 0.45f)){
				float a = gameObject.transform.position.y +0.01f;
				Vector3 b = gameObject.transform.position;
				float d;
				b.y = d = a;
				Vector3 f;
				gameObject.transform.position = f = b;
			} else {
				stopU = true;
				CancelInvoke("ShowU");  
			}
		}
	}

	public virtual void  ShowD (){
		if(stopX==false) {
			if(!(gameObject.transform.position.y <= -0.43f)) {
				float a = gameObject.transform.position.y -0.01f;
				Vector3 b = gameObject.transform.position;
				float d;
				b.y = d = a;
				Vector3 f;
				gameObject.transform.position = f = b;
			}else {
				stopX = true;
				CancelInvoke("ShowD");
			}
		}
	}

	public virtual void  Main (){
	}
}
