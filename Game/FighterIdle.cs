/*
 * Drives a fighter with random moves. Once ActivateShow has been called, it acts every 3 seconds
 * after a 1-second delay. Each time it rolls a number, sends HitKeyStop for the previous key and
 * HitKeyAction for the new key on the same object, and stores the new key in Lastkey. A move is
 * skipped while its HitPara button flag is set.
 */
using UnityEngine;

[System.Serializable]
public class FighterIdle : MonoBehaviour
{
	public HitPara HitParam;
	public bool Active;
	public string Lastkey;
	public FighterIdle (){
		Lastkey = string.Empty;
	}
	public virtual void Start (){
		HitParam = (gameObject.GetComponent("HitPara") as HitPara);
		InvokeRepeating("UpdateX", (float)1, (float)3);
	}
	public virtual void ActivateShow (){
		Active = true;
	}
	public virtual void UpdateX (){
		if (Active && gameObject){
			// The value falls in 0.5 to 10. Above 5 gives Idle, so Idle gets about half of the
			// range; 4 to 5 gives K, 3 to 4 gives P, 2 to 3 gives S1, 1 to 2 gives S2, and 0.5 to
			// 1 gives H.
			var _R = Random.Range(0.5f, 10f);
			if (_R > 5){
				if (!HitParam.BtnIdle){
					gameObject.SendMessage("HitKeyStop", Lastkey);
					Lastkey = "Idle";
					gameObject.SendMessage("HitKeyAction", Lastkey);
					// Only the Idle branch sets its own flag here, so later Idle rolls do nothing
					// while BtnIdle stays true.
					HitParam.BtnIdle = true;
				}
			}
			else if (_R > 4){
				if (!HitParam.BtnK){
					gameObject.SendMessage("HitKeyStop", Lastkey);
					Lastkey = "K";
					gameObject.SendMessage("HitKeyAction", Lastkey);
				}
			}
			else if (_R > 3){
				if (!HitParam.BtnP){
					gameObject.SendMessage("HitKeyStop", Lastkey);
					Lastkey = "P";
					gameObject.SendMessage("HitKeyAction", "P");
				}
			}
			else if (_R > 2){
				if (!HitParam.BtnS1){
					gameObject.SendMessage("HitKeyStop", Lastkey);
					Lastkey = "S1";
					gameObject.SendMessage("HitKeyAction", "S1");
				}
			}
			else if (_R > 1){
				if (!HitParam.BtnS2){
					gameObject.SendMessage("HitKeyStop", Lastkey);
					Lastkey = "S2";
					gameObject.SendMessage("HitKeyAction", "S2");
				}
			}
			else{
				if (!HitParam.BtnH){
					gameObject.SendMessage("HitKeyStop", Lastkey);
					Lastkey = "H";
					gameObject.SendMessage("HitKeyAction", "H");
				}
			}
		}
	}
}
