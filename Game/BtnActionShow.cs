/*
 * An in-match button whose action is chosen by Kind. Start finds DummyCam and its AB component,
 * which holds the shared match state. For Kind 208 it moves the button 2000 pixels below its
 * place, then polls UpdateY every 1.5 seconds. UpdateY caches the HitPara of the fighter under
 * local control and moves the style button on screen or back as the match flags change. A tap runs
 * LoadScn. LoadScn checks the match state, then, per Kind, messages btn_H or DummyCam, sets AB
 * flags or spends coins, plays osound, and usually deactivates the button. blb blocks overlapping
 * presses.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BtnActionShow : MonoBehaviour
{
	public GameObject Dumm;
	public GameObject btn_H;
	public GameObject osound;
	/// <summary>
	/// Action code tested in LoadScn and UpdateY; defaults to 2.
	/// </summary>
	public int Kind = 2;
	public bool blb;
	private AB ABm;
	public HitPara HitParam;
	public GameObject Obj;
	public bool GoX;
	/// <summary>
	/// Copied from ABm.InjuredCurrentLevel on each poll. Kind 115 counts it down locally, but the
	/// next poll overwrites it while polling continues.
	/// </summary>
	public int injuredcnt;
	
	public virtual void  Awake()
	{
	}

	public virtual IEnumerator  Start()
	{
		this.Dumm = GameObject.Find("DummyCam");
		this.btn_H = GameObject.Find("btn_H");
		this.ABm = (AB) this.Dumm.GetComponent("AB");
		if (this.Kind == 208)
		{
			// The short wait is scaled by Time.timeScale before the button is pushed off screen.
			yield return new WaitForSeconds(0.15f * Time.timeScale);
			Rect inset = this.guiTexture.pixelInset;
			inset.y = inset.y - 2000;
			this.guiTexture.pixelInset = inset;
		}
		this.InvokeRepeating("UpdateY", 1, 1.5f);
	}

	public virtual void  UpdateY()
	{
		if (this.ABm.go)
		{
			this.injuredcnt = this.ABm.InjuredCurrentLevel;
			int level;
			int styleCnt;
			Rect inset;
			// HitParam is looked up only once. Unity's bool conversion is false while it is
			// unassigned or destroyed, and the fighter comes from RightControl.
			if (!((bool)this.HitParam))
				if (!this.ABm.RightControl)
				{
					this.Obj = GameObject.Find("FighterA");
					this.HitParam = (HitPara) this.Obj.GetComponent("HitPara");
				}
				else
				{
					this.Obj = GameObject.Find("FighterB");
					this.HitParam = (HitPara) this.Obj.GetComponent("HitPara");
				}
			if (this.ABm.Ready1 && this.ABm.Ready2 && this.ABm.Go3SecX)
			{
				level = default(int);
				styleCnt = default(int);
				if (!this.ABm.RightControl)
				{
					styleCnt = this.ABm.StyleCntA;
					level = this.ABm.LevelA;
				}
				else
				{
					styleCnt = this.ABm.StyleCntB;
					level = this.ABm.LevelB;
				}
				// The button comes back only while it is still below 0, so it rises once. With
				// Screen.height 800 it moves up 2000 + 80.
				if (!(this.guiTexture.pixelInset.y >= 0) && this.Kind == 208 && level >= 2 && this.Obj.tag != "Player_Kururu")
				{
					inset = this.guiTexture.pixelInset;
					inset.y = inset.y + (2000 + Screen.height / 10);
					this.guiTexture.pixelInset = inset;
				}
			}
			// Once both fighters report these flags, the style button drops by a tenth of the
			// screen height and polling stops, so this runs only once.
			if (this.ABm.Ready1A && this.ABm.Ready2B)
			{
				if (this.Kind == 208)
				{
					inset = this.guiTexture.pixelInset;
					inset.y = inset.y - Screen.height / 10;
					this.guiTexture.pixelInset = inset;
				}
				this.CancelInvoke("UpdateY");
			}
		}
	}

	public virtual void  Update()
	{
		if (Input.touchCount == 1)
		{
			Touch touch1 = Input.touches[0];
			if (touch1.phase == TouchPhase.Began && guiText.HitTest(touch1.position))
			{
			OnMouseDown();
			}
		}
	}
	
	public virtual void  OnMouseDown()
	{
		this.StartCoroutine_Auto(this.LoadScn());
	}

	public virtual IEnumerator  LoadScn()
	{
		// Online play requires ABm.go; offline play requires Go0_5SecX. Otherwise the tap does
		// nothing.
		if (!this.ABm.PhotonNetworkofflineMode)
		{
			if (!this.ABm.go)
			yield break;;
		}
		else
		{
			if (!this.ABm.Go0_5SecX)
			yield break;;
		}
		// Kinds 2, 7, 500 and 19 follow one pattern: a message to btn_H if it exists, a sound, a
		// 0.2 s wait, then deactivation. Kind 2 offline sets both blood flags on AB directly
		// instead of sending a message.
		if (this.Kind == 2)
		{
			if (this.blb)
			yield break;;
			this.blb = true;
			if ((bool)(UnityEngine.Object) this.btn_H)
				if (this.ABm.PhotonNetworkofflineMode)
				{
					this.ABm.blbShowBlood1 = true;
					this.ABm.blbShowBlood2 = true;
				}
				else
					this.btn_H.SendMessage("OppReadyShowBloodFromBtn");
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.2f * Time.timeScale);
			this.blb = false;
			this.gameObject.active = false;
		}
		// Blocked while AB's Blb_CoinMainProcess is set; asks DummyCam for WWWOppPic.
		if (this.Kind == 1)
		{
			if (this.blb)
			yield break;;
			if (this.ABm.Blb_CoinMainProcess)
			yield break;;
			this.blb = true;
			this.Dumm.SendMessage("WWWOppPic");
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.2f * Time.timeScale);
			this.blb = false;
			this.gameObject.active = false;
		}
		if (this.Kind == 7)
		{
			if (this.blb)
			yield break;;
			this.blb = true;
			if ((bool)(UnityEngine.Object) this.btn_H)
				this.btn_H.SendMessage("OppReadyShowInfoFromBtn");
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.2f * Time.timeScale);
			this.blb = false;
			this.gameObject.active = false;
		}
		if (this.Kind == 500)
		{
			if (this.blb)
			yield break;;
			this.blb = true;
			if ((bool)(UnityEngine.Object) this.btn_H)
				this.btn_H.SendMessage("OppReadyShowLightOnOff");
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.2f * Time.timeScale);
			this.blb = false;
			this.gameObject.active = false;
		}
		if (this.Kind == 19)
		{
			if (this.blb)
			yield break;;
			this.blb = true;
			if ((bool)(UnityEngine.Object) this.btn_H)
				this.btn_H.SendMessage("OppReadyShowNoRingout");
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.2f * Time.timeScale);
			this.blb = false;
			this.gameObject.active = false;
		}
		// Kinds 501 and 208 stay active and use a 0.7 s cooldown. Kind 501 is also blocked while
		// the fighter's blbhit is set. Both send the current style as a string.
		if (this.Kind == 501)
		{
			if (this.blb)
			yield break;;
			if (this.HitParam.blbhit)
			yield break;;
			this.blb = true;
			this.Dumm.SendMessage("SwitchPretend", this.HitParam.Style.ToString());
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.7f * Time.timeScale);
			this.blb = false;
		}
		if (this.Kind == 208)
		{
			if (this.blb)
			yield break;;
			this.blb = true;
			this.Dumm.SendMessage("SwitchFightingStyle", this.HitParam.Style.ToString());
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.7f * Time.timeScale);
			this.blb = false;
		}
		if (this.Kind == 8)
		{
			if (this.blb)
			yield break;;
			if (this.ABm.Blb_CoinMainProcess)
			yield break;;
			// Cost is checked against CoinB minus DeductionBonus, but only CoinB is charged. With
			// CoinB 5 and DeductionBonus 3, 5 - 3 - 2 = 0 passes and CoinB becomes 3. A shortfall
			// sends MoneyNotEnough instead.
			if (this.ABm.CoinB - this.ABm.DeductionBonus - 2 >= 0)
			{
				this.blb = true;
				this.ABm.CoinB = this.ABm.CoinB - 2;
				this.Dumm.SendMessage("MoneyRefresh", this.ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
				this.ABm.ActiveCam = true;
				UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
				yield return new WaitForSeconds(0.2f * Time.timeScale);
				this.blb = false;
				this.gameObject.active = false;
			}
			else
				this.Dumm.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
		}
		if (this.Kind == 115)
		{
			if (this.blb)
			yield break;;
			if (this.ABm.Blb_CoinMainProcess)
			yield break;;
			// Also requires a positive injured count. The button stays active until the local
			// count reaches 0, so it can heal several times.
			if (this.ABm.CoinB - this.ABm.DeductionBonus - 2 >= 0 && this.injuredcnt > 0)
			{
				this.blb = true;
				this.injuredcnt--;
				if ((bool)(UnityEngine.Object) this.btn_H)
					this.btn_H.SendMessage("OppReadyShowHealMe");
				this.ABm.CoinB = this.ABm.CoinB - 2;
				this.Dumm.SendMessage("MoneyRefresh", this.ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
				UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
				yield return new WaitForSeconds(0.4f * Time.timeScale);
				this.blb = false;
				if (this.injuredcnt <= 0)
					this.gameObject.active = false;
			}
			else
				this.Dumm.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
		}
		if (this.Kind == 209)
		{
			if (this.blb)
			yield break;;
			if (this.ABm.Blb_CoinMainProcess)
			yield break;;
			// Costs 10 coins and sets LearnStyle on AB.
			if (this.ABm.CoinB - this.ABm.DeductionBonus - 10 >= 0)
			{
				this.blb = true;
				this.ABm.CoinB = this.ABm.CoinB - 10;
				this.Dumm.SendMessage("MoneyRefresh", this.ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
				this.ABm.LearnStyle = true;
				UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
				yield return new WaitForSeconds(0.2f * Time.timeScale);
				this.blb = false;
				this.gameObject.active = false;
			}
			else
				this.Dumm.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
		}
		if (this.Kind == 101)
		{
			if (this.blb)
			yield break;;
			if (this.ABm.Blb_CoinMainProcess)
			yield break;;
			// Costs 2 coins and sets AutoFight on AB.
			if (this.ABm.CoinB - this.ABm.DeductionBonus - 2 >= 0)
			{
				this.blb = true;
				this.ABm.CoinB = this.ABm.CoinB - 2;
				this.Dumm.SendMessage("MoneyRefresh", this.ABm.CoinB.ToString(), SendMessageOptions.DontRequireReceiver);
				this.ABm.AutoFight = true;
				UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
				yield return new WaitForSeconds(0.2f * Time.timeScale);
				this.blb = false;
				this.gameObject.active = false;
			}
			else
				this.Dumm.SendMessage("MoneyNotEnough", SendMessageOptions.DontRequireReceiver);
		}
		if (this.Kind == 9)
		{
			// Free; DummyCam's LikeThisOpp receiver is optional.
			if (this.blb)
			yield break;;
			this.blb = true;
			this.Dumm.SendMessage("LikeThisOpp", SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.osound, this.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.2f * Time.timeScale);
			this.blb = false;
			this.gameObject.active = false;
		}
	}
	
	public virtual void  Main()
	{
	}
}
