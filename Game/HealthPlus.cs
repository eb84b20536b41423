/*
 * Handles a touch or click button that spends coins. When kindX is 1 it restores a fighter's
 * health, and otherwise it raises ABm.BalanceP. UpdateY polls every 1.5 seconds. It first finds AB
 * on DummyCam, then picks the HitPara of FighterA or FighterB from RightControl, and stops once
 * both sides are ready. Presses count only while go is true, which the ActiveGo methods set. A
 * successful purchase takes one coin, sends MoneyRefresh to DummyCam and spawns osound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HealthPlus : MonoBehaviour
{
	public GameObject osound;
	public bool go;
	public int kindX;
	private Touch touch;
	public AB ABm;
	public HitPara HitParam;
	private GameObject Obj;
	public int timenumLint;
	public bool b;
	public bool b2;
	public HealthPlus (){
		kindX = 1;
		timenumLint = 3;
	}
	public virtual void Start (){
		if (kindX == 2){
			osound = (GameObject)Resources.Load("SndTick");
		}
		Obj = GameObject.Find("DummyCam");
		InvokeRepeating("UpdateY", (float)0, 1.5f);
	}
	public virtual void UpdateY (){
		// The first tick only finds ABm, and HitParam is assigned on a later tick once ABm.go is
		// true.
		if (!ABm){
			ABm = (Obj.GetComponent("AB") as AB);
		}
		else if (ABm.go){
			if (!ABm.RightControl) HitParam = (GameObject.Find("FighterA").GetComponent("HitPara") as HitPara); else HitParam = (GameObject.Find("FighterB").GetComponent("HitPara") as HitPara);
			if (ABm.Ready1 && ABm.Ready2){
				CancelInvoke("UpdateY");
			}
		}
	}
	public virtual void Update (){
		if (!go) return;
		// The button is shut off whenever ControlPad and RingOutNo are both false.
		if (!ABm.ControlPad && !ABm.RingOutNo){
			gameObject.SendMessage("blbrunY", false);
			ActiveGoHealthPlus(false);
			ActiveGoHealthPlusBal2(false);
		}
		var _T = Input.touchCount;
		// Only a single finger that begins touching inside this GUI texture counts as a press.
		if (_T == 1){
			touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began){
				if (guiTexture.HitTest(touch.position)){
					OnMouseDown();
				}
			}
		}
	}
	public virtual void OnMouseDown (){
		if (kindX == 1){
			StartCoroutine(Donow());
		}
		else{
			StartCoroutine(Donow2());
		}
	}
	public virtual void ActiveGoHealthPlus ( bool blb  ){
		if (blb){
			if (HitParam.Blood == 100){
				gameObject.SendMessage("blbrunY", false);
				go = false;
			}
			else{
				go = true;
			}
		}
		else{
			go = false;
		}
		// A Duration of 0 allows 12 heals and any other value allows 3, and each call resets the
		// remaining count.
		if (ABm.Duration == 0){
			timenumLint = 12;
		}
		else{
			timenumLint = 3;
		}
	}
	public virtual void ActiveGoHealthPlusBal2 ( bool blb  ){
		if (blb){
			if (ABm.BalanceP == 3f){
				gameObject.SendMessage("blbrunY", false);
				go = false;
			}
			else{
				go = true;
			}
		}
		else{
			go = false;
		}
	}
	public virtual IEnumerator Donow (){
		if (timenumLint <= 0){
			gameObject.SendMessage("blbrunY", false);
			ActiveGoHealthPlus(false);
		}
		if (ABm.Blb_CoinMainProcess) yield break;
		// Coins must exceed the deduction bonus; for example, CoinB 5 with DeductionBonus 4 leaves
		// 1, so a purchase is allowed.
		if (ABm.CoinB - ABm.DeductionBonus > 0){
			// The HealthPlus flag blocks another heal until it is cleared, and timenumLint counts
			// the heals left.
			if (!HitParam.blbhit && HitParam.Blood < 100 && !HitParam.HealthPlus && timenumLint > 0 && !ABm.blbEnd){
				timenumLint--;
				HitParam.HealthPlus = true;
				ABm.CoinB = (ABm.CoinB - 1);
				Obj.SendMessage("MoneyRefresh", ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
				Instantiate(osound, this.transform.position, this.transform.rotation);
				yield return new WaitForSeconds((float)1);
			}
		}
		else{
			// b limits the not-enough-money message to one per second.
			if (b) yield break;
			b = true;
			Obj.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds((float)1);
			b = false;
		}
	}
	public virtual IEnumerator Donow2 (){
		// b2 stops a second Donow2 from starting during the one-second wait.
		if (b2) yield break;
		b2 = true;
		if (ABm.BalanceP >= 5f){
			gameObject.SendMessage("blbrunY", false);
			ActiveGoHealthPlus(false);
		}
		if (ABm.Blb_CoinMainProcess){
			b2 = false;
			yield break;
		}
		if (ABm.CoinB - ABm.DeductionBonus > 0){
			// With the BalanceP ≤ 2 check, the value can reach at most 3 after the increment, the
			// value at which ActiveGoHealthPlusBal2 disables the button.
			if (!HitParam.blbhit && HitParam.Blood > 0 && !HitParam.HealthPlusBal2 && !ABm.blbEnd && ABm.BalanceP <= 2f){
				HitParam.HealthPlusBal2 = true;
				ABm.BalanceP = (ABm.BalanceP + 1);
				ABm.CoinB = (ABm.CoinB - 1);
				Obj.SendMessage("MoneyRefresh", ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
				Instantiate(osound, this.transform.position, this.transform.rotation);
				yield return new WaitForSeconds((float)1);
			}
		}
		else{
			Obj.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds((float)1);
		}
		b2 = false;
	}
}
