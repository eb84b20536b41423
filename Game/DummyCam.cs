/*
 * Keeps this object at the midpoint of two hip objects and turns it on the horizontal plane toward
 * the first hip. It also sets the main camera's field of view from that distance. Once the end
 * flag is set, or while slow motion is on, Update instead aims the main camera at one hip and
 * orbits around it. Start sets up in stages over about 24 seconds and schedules MusicBreak every 6
 * seconds. MusicBreak reads the distance Update leaves in lookPos to play break music, show or
 * hide health buttons and overlays, and start ThrowStone coroutines. Most effects are sent with
 * SendMessage, so the receiving methods must exist on this object or on the found buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class DummyCam : MonoBehaviour
{
	public GameObject ObjHip1;
	public GameObject ObjHip2;
	/// <summary>
	/// When true, lookPos becomes this position minus the first hip, which flips the direction this
	/// object turns to face.
	/// </summary>
	public bool CamN;
	public float TimerX;
	public AudioClip SndBreak01;
	public AudioClip SndBreak02;
	public AudioClip SndBreak03;
	public AudioClip SndBreak04;
	public AudioClip SndBreak05;
	public GameObject ObjFighterMain;
	public AB ABm;
	public GameObject HPlus;
	public GameObject HPlusBal2;
	private float Y_;
	private GameObject ObCam;
	public float dd;
	/// <summary>
	/// Update writes this every follow-mode frame, and MusicBreak reads its magnitude as dd, so
	/// MusicBreak uses the distance from the most recent frame.
	/// </summary>
	private Vector3 lookPos;
	/// <summary>
	/// These are one-shot flags. Showing a button clears its flag, and the flag is set again when
	/// the fighters come back within 43 units.
	/// </summary>
	public bool PlusHealth = true;
	public bool PlusHealthBal2 = true;
	public GameObject guiPICAX;
	public GameObject guiPICBX;
	/// <summary>
	/// Records that the previous MusicBreak tick was at 43 or more, so ActivateWallShow false is
	/// sent only on the first close tick after a far one.
	/// </summary>
	public bool FarDistance;
	public bool AllowThrow;
	public bool BloodShowblb = true;
	public Vector3 PosCVar;
	public GameObject ObjCC;
	public GameObject ObjCC1;
	public float camerafieldOfView;
	public float camerafieldOfView1;
	public bool blbRunWin;
	public bool blbEndEndX;
	public bool blbIamLost;
	public bool blbSlowMotionSwitchX;
	/// <summary>
	/// Compensates for the 0.00015 time scale. At 60 fps deltaTime is about 0.0000025, so 30000
	/// times that is about 0.075 degrees per frame for the winner orbit, and twice that for the
	/// loser.
	/// </summary>
	public int SpeedUpInSlowMotionSwitchX = 30000;
	public int LevelObjInt;
	/// <summary>
	/// blbCamFastRunning makes sure CamFast starts only once. blbCamFast, set by CamFast 9 scaled
	/// seconds later, raises the winner orbit from 1 to 9.
	/// </summary>
	public bool blbCamFast;
	public bool blbCamFastRunning;
	public bool BlbStoneThrow;
	public AudioClip SndDL;
	public virtual System.Collections.IEnumerator Start()
	{
		Y_ = this.transform.position.y;
		TimerX = Time.time + 5;
		ObCam = GameObject.Find("Main Camera");
		// ABm is fetched before InvokeRepeating starts, so the first MusicBreak call comes 6
		// seconds after this point, about 9 seconds in.
		yield return new WaitForSeconds(3);
		ABm = (AB)this.GetComponent("AB");
		InvokeRepeating("MusicBreak", 6, 6);
		yield return new WaitForSeconds(15);
		this.audio.clip = SndBreak01;
		this.audio.loop = true;
		ObCam.transform.rotation.SetAxisAngle(Vector3.forward, 0);
		ObCam.transform.rotation.SetAxisAngle(Vector3.left, 0);
		Quaternion camRotation = ObCam.transform.rotation;
		camRotation.SetAxisAngle(Vector3.up, ObCam.transform.rotation.y + 15);
		// These GUI objects are looked up only after the 18-second mark, which is later than the
		// first MusicBreak calls.
		guiPICBX = GameObject.Find("guiPICB");
		guiPICAX = GameObject.Find("guiPICA");
		HPlus = GameObject.Find("btn_healthplus");
		HPlusBal2 = GameObject.Find("btn_balanceplus");
		yield return new WaitForSeconds(6);
		// In offline mode all five break slots load the same resource, so whatever clip is picked
		// sounds the same.
		if (ABm.PhotonNetworkofflineMode)
		{
			SndBreak01 = (AudioClip)Resources.Load("fightingbreak01");
			SndBreak02 = (AudioClip)Resources.Load("fightingbreak01");
			SndBreak03 = (AudioClip)Resources.Load("fightingbreak01");
			SndBreak04 = (AudioClip)Resources.Load("fightingbreak01");
			SndBreak05 = (AudioClip)Resources.Load("fightingbreak01");
			this.audio.clip = SndBreak01;
		}
		// The integer Range(1, 10) gives 1 to 9, so stones are allowed on a roll of 8 or 9, a 2 in
		// 9 chance, and only outside tournaments.
		if (UnityEngine.Random.Range(1, 10) > 7 && ABm.tournamentID == 0)
			AllowThrow = true;
	}

	public virtual void MusicBreak()
	{
		// When Duration is positive, the distance rules apply. Otherwise the else branch shows
		// buttons based on the Go flags.
		if (ABm.Duration > 0)
		{
			dd = lookPos.magnitude;
			ABm.Distance = dd;
			// A dd of 43 or more is the far case. It ends with return, so the close-range cleanup
			// below runs only under 43.
			if (!(dd < 43))
			{
				if (!this.audio.isPlaying)
				{
					// Each threshold takes a one-unit slice of 0 to 5, so each clip has about a
					// one-in-five chance. For example, a roll of 3.6 picks SndBreak02.
					float num = UnityEngine.Random.Range(0f, 5f);
					if (!(num <= (float)(4)))
						this.audio.clip = SndBreak01;
					else if (!(num <= (float)(3)))
						this.audio.clip = SndBreak02;
					else if (!(num <= (float)(2)))
						this.audio.clip = SndBreak03;
					else if (!(num <= (float)(1)))
						this.audio.clip = SndBreak04;
					else
						this.audio.clip = SndBreak05;
					this.audio.volume = 1;
					this.audio.Play();
					// A roll of 6 to 9 (4 in 9) throws two stones. Range(0, 10) above 7 adds a
					// third stone with a 2 in 10 chance.
					if (AllowThrow && UnityEngine.Random.Range(1, 10) > 5)
					{
						StartCoroutine(ThrowStone());
						StartCoroutine(ThrowStone());
						if (UnityEngine.Random.Range(0, 10) > 7)
							StartCoroutine(ThrowStone());
					}
				}
				if (PlusHealth)
				{
					// The health button is held back in the last rounds of a tournament. With
					// EndRoundTour 10, it is skipped from round 8 on.
					if (!(ABm.tournamentID > 0 && ABm.CurrentEndRoundTour >= ABm.EndRoundTour - 2))
					{
						HPlus.SendMessage("blbrunY", true);
						HPlus.SendMessage("ActiveGoHealthPlus", true);
						PlusHealth = false;
					}
				}
				if (PlusHealthBal2 && ABm.Level >= 3)
				{
					HPlusBal2.SendMessage("blbrunY", true);
					HPlusBal2.SendMessage("ActiveGoHealthPlusBal2", true);
					PlusHealthBal2 = false;
				}
				if (!BloodShowblb)
				{
					this.gameObject.SendMessage("ShowBloodofHitPara", true);
					BloodShowblb = true;
				}
				// ShowPicFighter true is sent only while the guiPICA inset height is zero or less.
				if ((bool)guiPICAX && !(guiPICAX.guiTexture.pixelInset.height > 0))
				{
					this.gameObject.SendMessage("ShowPicFighter", true);
				}
				// At 60 or more, ActivateWallShowFun is sent on every tick. Between 43 and 60,
				// ActivateWallShow true is sent only if the previous tick was not far.
				if (!(dd < 60))
				{
					this.gameObject.SendMessage("ActivateWallShowFun", true);
				}
				else if (!FarDistance)
				{
					this.gameObject.SendMessage("ActivateWallShow", true);
				}
				FarDistance = true;
				return;
			}
			if (FarDistance)
			{
				this.gameObject.SendMessage("ActivateWallShow", false);
			}
			FarDistance = false;
			PlusHealth = true;
			PlusHealthBal2 = true;
			// An inset x of -1000 is treated as already hidden, so the hide messages are sent only
			// when the button is elsewhere.
			if (HPlus.guiTexture.pixelInset.x != (float)(-1000))
			{
				HPlus.SendMessage("blbrunY", false);
				HPlus.SendMessage("ActiveGoHealthPlus", false);
			}
			if (HPlusBal2.guiTexture.pixelInset.x != (float)(-1000))
			{
				HPlusBal2.SendMessage("blbrunY", false);
				HPlusBal2.SendMessage("ActiveGoHealthPlusBal2", false);
			}
			if (!ABm.blbEnd && BloodShowblb)
			{
				this.gameObject.SendMessage("ShowBloodofHitPara", false);
				BloodShowblb = false;
			}
			if ((bool)guiPICAX && !(guiPICAX.guiTexture.pixelInset.height <= 0) && ABm.blb_timer)
			{
				this.gameObject.SendMessage("ShowPicFighter", false);
			}
			// At 35 or closer the music stops, with a possible stone throw. Between 35 and 43 the
			// volume scales with distance; for example, dd 40 gives 40/55/4.5 ≈ 0.16.
			if (!(dd > 35))
			{
				if (this.audio.isPlaying)
				{
					this.audio.Stop();
					if (AllowThrow && UnityEngine.Random.Range(0, 10) > 7)
					{
						StartCoroutine(ThrowStone());
						if (UnityEngine.Random.Range(0, 10) > 7)
							StartCoroutine(ThrowStone());
					}
				}
			}
			else
				this.audio.volume = dd / 55 / 4.5f;
		}
		else
		{
			// This branch also runs for a negative Duration, but its conditions require Duration
			// to be exactly 0.
			if (ABm.Duration == 0 && ABm.Go3SecX && ABm.Level >= 3 && HPlusBal2 != null && PlusHealthBal2)
			{
				HPlusBal2.SendMessage("blbrunY", true);
				HPlusBal2.SendMessage("ActiveGoHealthPlusBal2", true);
				PlusHealthBal2 = false;
			}
			// Go4SecX applies with no injury and Go9SecX when injured. In any other state
			// PlusHealth is set again so the button can reappear later.
			if ((ABm.Duration == 0 && ABm.Go4SecX && ABm.InjuredCurrentLevel == 0) || (ABm.Duration == 0 && ABm.Go9SecX && ABm.InjuredCurrentLevel > 0))
			{
				if (HPlus != null && PlusHealth)
				{
					HPlus.SendMessage("blbrunY", true);
					HPlus.SendMessage("ActiveGoHealthPlus", true);
					PlusHealth = false;
				}
			}
			else
				PlusHealth = true;
		}
	}

	public virtual void blbEndEndXNow()
	{
		blbEndEndX = true;
	}

	public virtual void blbSlowMotionSwitchXNow(bool x)
	{
		blbSlowMotionSwitchX = x;
	}

	public virtual void Update()
	{
		Quaternion targetRotation;
		Vector3 camOffset;
		Vector3 position;
		// Follow mode runs unless the end flag is set, or slow motion is on and D is held.
		if (!blbEndEndX && (!blbSlowMotionSwitchX || !Input.GetKey(KeyCode.D)))
		{
			if (blbSlowMotionSwitchX)
			{
				Time.timeScale = 0.3f;
			}
			// The target is the midpoint between the hips, floored at y 30. Slerp with deltaTime
			// moves only a fraction of the way each frame.
			PosCVar = (ObjHip1.transform.position + ObjHip2.transform.position) * 0.5f;
			if (!(PosCVar.y >= (float)(30)))
			{
				PosCVar.y = 30;
			}
			this.transform.position = Vector3.Slerp(this.transform.position, PosCVar, Time.deltaTime);
			if (CamN)
			{
				lookPos = this.transform.position - ObjHip1.transform.position;
			}
			else
			{
				lookPos = ObjHip1.transform.position - this.transform.position;
			}
			// Above 60 units the field of view is 45 + (m - 60) * 0.8, capped at 80; for example,
			// m 80 gives 61. At 60 or less it is fixed at 35. Lerp clamps Time.time to 1, so the
			// target value is taken directly after the first second.
			if (!(lookPos.magnitude <= (float)(60)))
			{
				if (!(45f + (lookPos.magnitude - 60f) * 0.8f > 80f))
				{
					ObCam.camera.fieldOfView = Mathf.Lerp(ObCam.camera.fieldOfView, 45f + (lookPos.magnitude - 60f) * 0.8f, Time.time);
				}
				else
					ObCam.camera.fieldOfView = 80f;
			}
			else
				ObCam.camera.fieldOfView = 35f;
			// Dropping y keeps the rotation to yaw only. Under 15 units the previous rotation is
			// kept.
			lookPos.y = 0;
			targetRotation = Quaternion.LookRotation(lookPos);
			if (!(lookPos.magnitude < (float)(15)))
			{
				// With the arguments in this order, the result stays near targetRotation and leans
				// toward the current rotation by deltaTime * 2.
				this.transform.rotation = Quaternion.Slerp(targetRotation, this.transform.rotation, Time.deltaTime * 2);
			}
			if (!(this.transform.position.y >= (float)(-40)))
			{
				position = this.transform.position;
				position.y = -40;
				this.transform.position = position;
			}
			camerafieldOfView = ObCam.camera.fieldOfView;
			return;
		}
		// This is the end or slow-motion mode. The main camera is driven directly, and holding F
		// freezes it for that frame.
		if (blbSlowMotionSwitchX)
		{
			Time.timeScale = 0.00015f;
		}
		if (Input.GetKey(KeyCode.F))
		{
			return;
		}
		// The target hip is chosen only while ObjCC is null, but slow motion re-enters this block
		// every frame. Without RightControl, the camera orbits ObjHip2 around world up and may
		// start WinnerEnjoy. With RightControl, it orbits ObjHip1 around world down as the loser.
		if ((ABm.WinInt == 1 && ObjCC == null) || blbSlowMotionSwitchX)
		{
			if (!ABm.RightControl)
			{
				PosCVar = Vector3.up;
				ObjCC = ObjHip2;
				if (!blbRunWin)
				{
					LevelObjInt = ABm.LevelA;
					if (ObjFighterMain == null)
					{
						ObjFighterMain = GameObject.Find("FighterA");
					}
					if (blbEndEndX)
					{
						StartCoroutine(WinnerEnjoy());
					}
				}
			}
			else
			{
				PosCVar = -Vector3.up;
				ObjCC = ObjHip1;
				blbIamLost = true;
			}
		}
		// This mirrors the WinInt 1 case with the roles swapped: RightControl here gives the
		// winner view on ObjHip1, using LevelB and FighterB.
		if (ABm.WinInt == 2 && ObjCC == null)
		{
			if (!ABm.RightControl)
			{
				PosCVar = Vector3.up;
				ObjCC = ObjHip2;
				blbIamLost = true;
			}
			else
			{
				PosCVar = -Vector3.up;
				ObjCC = ObjHip1;
				if (!blbRunWin)
				{
					LevelObjInt = ABm.LevelB;
					if (ObjFighterMain == null)
					{
						ObjFighterMain = GameObject.Find("FighterB");
					}
					if (blbEndEndX)
					{
						StartCoroutine(WinnerEnjoy());
					}
				}
			}
		}
		ObCam.transform.LookAt(ObjCC.transform);
		camOffset = ObCam.transform.position - ObjCC.transform.position;
		// The field of view eases toward 60. If CamMoveEndNow is set, the camera only keeps aiming
		// and does not move.
		ObCam.camera.fieldOfView = Mathf.Lerp(ObCam.camera.fieldOfView, 60f, Time.deltaTime / 10);
		if (ABm.CamMoveEndNow)
		{
			return;
		}
		// The camera drifts toward the target only while it is more than 50 units away, and not
		// during slow motion.
		if (!(Mathf.Abs(camOffset.magnitude) <= (float)(50)) && !blbSlowMotionSwitchX)
		{
			ObCam.transform.position = Vector3.Slerp(ObCam.transform.position, ObjCC.transform.position, Time.deltaTime / 10);
		}
		if (blbIamLost)
		{
			if (blbSlowMotionSwitchX)
			{
				ObCam.transform.RotateAround(ObjCC.transform.position, Vector3.up, (float)SpeedUpInSlowMotionSwitchX * Time.deltaTime * 2);
			}
			else
				ObCam.transform.RotateAround(ObjCC.transform.position, PosCVar, Time.deltaTime * 2);
		}
		else
		{
			if (!blbCamFastRunning)
				StartCoroutine(CamFast());
			if (!blbCamFast)
			{
				if (blbSlowMotionSwitchX)
					ObCam.transform.RotateAround(ObjCC.transform.position, PosCVar, (float)SpeedUpInSlowMotionSwitchX * Time.deltaTime * 1);
				else
					ObCam.transform.RotateAround(ObjCC.transform.position, PosCVar, Time.deltaTime * 1);
			}
			else if (blbSlowMotionSwitchX)
				ObCam.transform.RotateAround(ObjCC.transform.position, PosCVar, (float)SpeedUpInSlowMotionSwitchX * Time.deltaTime * 9);
			else
				ObCam.transform.RotateAround(ObjCC.transform.position, PosCVar, Time.deltaTime * 9);
		}
		// Keeps the orbiting camera at y 30 or higher.
		if (!(ObCam.transform.position.y >= (float)(30)))
		{
			position = ObCam.transform.position;
			position.y = 30;
			ObCam.transform.position = position;
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so at timeScale 0.00015 the 9 seconds take about 60000 real
	/// seconds.
	/// </summary>
	public virtual System.Collections.IEnumerator CamFast()
	{
		blbCamFastRunning = true;
		yield return new WaitForSeconds(9);
		blbCamFast = true;
	}

	public virtual System.Collections.IEnumerator WinnerEnjoy()
	{
		// Set before the first wait so Update does not start a second copy while blbRunWin is
		// true.
		blbRunWin = true;
		if (LevelObjInt >= 3)
		{
			// Range(1, 4) gives 1 to 3, so ">= 3" is a 1 in 3 chance and ">= 2" is a 2 in 3
			// chance.
			if (UnityEngine.Random.Range(1, 4) >= 3)
				this.gameObject.SendMessage("XOnMouseDownX", "S1");
			else
				this.gameObject.SendMessage("XOnMouseDownX", "S2");
			yield return new WaitForSeconds(2f);
			if (UnityEngine.Random.Range(1, 4) >= 2)
				this.gameObject.SendMessage("XOnMouseDownX", "Idle");
			else
				this.gameObject.SendMessage("XOnMouseDownX", "J");
			yield return new WaitForSeconds(1.2f);
			if (UnityEngine.Random.Range(1, 4) >= 3)
				this.gameObject.SendMessage("XOnMouseDownX", "K");
			else
				this.gameObject.SendMessage("XOnMouseDownX", "P");
			yield return new WaitForSeconds(1.2f);
			this.gameObject.SendMessage("XOnMouseDownX", "Idle");
			yield return new WaitForSeconds(2f);
			if (UnityEngine.Random.Range(1, 4) >= 3)
				this.gameObject.SendMessage("XOnMouseDownX", "S1");
			else
				this.gameObject.SendMessage("XOnMouseDownX", "S2");
			yield return new WaitForSeconds(2f);
			if (UnityEngine.Random.Range(1, 4) >= 3)
				this.gameObject.SendMessage("XOnMouseDownX", "K");
			else
				this.gameObject.SendMessage("XOnMouseDownX", "P");
			yield return new WaitForSeconds(2f);
		}
		else
		{
			// Each else-if rolls again, so sometimes neither K nor P is sent and the fighter keeps
			// its current action.
			if (UnityEngine.Random.Range(1, 4) >= 3)
				this.gameObject.SendMessage("XOnMouseDownX", "K");
			else if (UnityEngine.Random.Range(1, 4) > 2)
				this.gameObject.SendMessage("XOnMouseDownX", "P");
			yield return new WaitForSeconds(4);
			if (UnityEngine.Random.Range(1, 4) >= 3)
				this.gameObject.SendMessage("XOnMouseDownX", "K");
			else if (UnityEngine.Random.Range(1, 3) > 2)
				this.gameObject.SendMessage("XOnMouseDownX", "P");
			yield return new WaitForSeconds(2f);
			this.gameObject.SendMessage("XOnMouseDownX", "J");
			yield return new WaitForSeconds(1.2f);
			yield return new WaitForSeconds(2f);
			if (LevelObjInt == 2)
				this.gameObject.SendMessage("XOnMouseDownX", "S1");
			else
				this.gameObject.SendMessage("XOnMouseDownX", "K");
			yield return new WaitForSeconds(4);
		}
		this.gameObject.SendMessage("XOnMouseDownX", "Idle");
		yield return new WaitForSeconds(3);
		// Fighters at level 3 or higher get an extra S3, and then further random S1, S2 and J
		// moves, before the final Idle.
		if (LevelObjInt >= 3)
		{
			this.gameObject.SendMessage("XOnMouseDownX", "S3");
			yield return new WaitForSeconds(6);
		}
		if (LevelObjInt >= 3)
		{
			yield return new WaitForSeconds(3);
			if (UnityEngine.Random.Range(1, 5) >= 3)
				this.gameObject.SendMessage("XOnMouseDownX", "S1");
			else
				this.gameObject.SendMessage("XOnMouseDownX", "S2");
			yield return new WaitForSeconds(2.8f);
		}
		if (LevelObjInt >= 3 && UnityEngine.Random.Range(1, 4) >= 2)
		{
			this.gameObject.SendMessage("XOnMouseDownX", "J");
			yield return new WaitForSeconds(1.2f);
			if (UnityEngine.Random.Range(1, 5) >= 2)
				this.gameObject.SendMessage("XOnMouseDownX", "S1");
			else
				this.gameObject.SendMessage("XOnMouseDownX", "S2");
			yield return new WaitForSeconds(2.8f);
		}
		this.gameObject.SendMessage("XOnMouseDownX", "Idle");
		blbRunWin = true;
	}

	public virtual System.Collections.IEnumerator ThrowStone()
	{
		// Multiplying by timeScale keeps the delay at roughly 1 to 5 real seconds. For example, at
		// 0.3 it waits 0.3 to 1.5 scaled seconds.
		yield return new WaitForSeconds(Time.timeScale * UnityEngine.Random.Range(1f, 5f));
		GameObject Stone1 = null;
		// The stone spawns at the main camera and is aimed at this object before being offset, so
		// its forward direction still points back toward the fight.
		Stone1 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("StoneBBVS"), ObCam.transform.position, ObCam.transform.rotation);
		Stone1.transform.LookAt(this.gameObject.transform);
		Vector3 position = Stone1.transform.position;
		position.y = position.y + UnityEngine.Random.Range(30f, 55f);
		// Subtracting a negative range moves z forward by 10 to 20. x is shifted by up to 60 units
		// either way.
		position.z = position.z - UnityEngine.Random.Range(-20f, -10f);
		position.x = position.x - UnityEngine.Random.Range(-60f, 60f);
		Stone1.transform.position = position;
		Vector3 fwd = Stone1.transform.forward;
		Stone1.rigidbody.AddForce(fwd * UnityEngine.Random.Range(2200f, 3100f));
		// The spin is set after the force is added, so it does not change the launch direction.
		// Each stone is destroyed after 90 seconds.
		Quaternion rotation = Stone1.transform.localRotation;
		Vector3 eulerAngles = rotation.eulerAngles;
		eulerAngles.y = UnityEngine.Random.Range(30f, 180f);
		rotation.eulerAngles = eulerAngles;
		Stone1.transform.localRotation = rotation;
		rotation = Stone1.transform.localRotation;
		eulerAngles = rotation.eulerAngles;
		eulerAngles.x = UnityEngine.Random.Range(30f, 180f);
		rotation.eulerAngles = eulerAngles;
		Stone1.transform.localRotation = rotation;
		UnityEngine.Object.Destroy(Stone1, 90);
	}

	public virtual System.Collections.IEnumerator WWWSnd()
	{
		// If a clip is already loaded, it is played once after a random scaled delay, unless
		// ABm.blb_timer is false by then. When BlbStoneThrow is set, two to four stones are
		// thrown. Exceptions are ignored.
		if ((bool)SndDL)
		{
			yield return new WaitForSeconds(Time.timeScale * UnityEngine.Random.Range(0f, 40f));
			if (!ABm.blb_timer)
				yield break;
			try
			{
				this.audio.PlayOneShot(SndDL, 1);
				if (BlbStoneThrow)
				{
					StartCoroutine(ThrowStone());
					StartCoroutine(ThrowStone());
					if (UnityEngine.Random.Range(1, 10) > 6)
						StartCoroutine(ThrowStone());
					if (UnityEngine.Random.Range(1, 10) > 5)
						StartCoroutine(ThrowStone());
				}
			}
			catch (Exception)
			{
			}
			yield break;
		}
		string MyCS = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("801"));
		// One specific stored name turns on stone throwing, but only outside tournaments.
		if (MyCS == "gohome.mp3" && ABm.tournamentID == 0)
		{
			BlbStoneThrow = true;
			AllowThrow = true;
		}
		// PicIndex is the part after the first underscore; for example, "a_2.mp3" gives "2".
		string NNnccc = MyCS.Replace(".mp3", string.Empty);
		string MyCS2 = MyCS.Replace(".mp3", ".wav");
		string[] NCNaN = NNnccc.Split("_"[0]);
		string PicIndex = string.Empty;
		if (NCNaN.Length > 1)
		{
			PicIndex = NCNaN[1];
		}
		// The cached copy is kept under persistentDataPath with a .wav extension, so a later call
		// finds the local file instead of downloading.
		string m_LocalFileName = Application.persistentDataPath + "/BBVS_snd/" + MyCS2;
		if (File.Exists(m_LocalFileName))
		{
			// The clip is loaded from the cached file, with one wait per frame until it is ready.
			// The clip is not played here; a later call to this method plays it.
			WWW www = new WWW("file:///" + m_LocalFileName);
			SndDL = www.audioClip;
			while (!SndDL.isReadyToPlay)
			{
				yield return null;
			}
		}
		else
		{
			try
			{
				// The clip is downloaded by its stored name. Once it is ready, it is written to
				// the cache path with SavWav.Save, and save errors are ignored.
				WWW www2 = new WWW("http://media.example/snd/" + MyCS);
				SndDL = www2.audioClip;
			}
			catch (Exception)
			{
			}
			while (!SndDL.isReadyToPlay)
			{
				yield return null;
			}
			try
			{
				if (SndDL.isReadyToPlay)
				{
					SavWav.Save(m_LocalFileName, SndDL);
				}
			}
			catch (Exception)
			{
			}
		}
	}

	public virtual void Main()
	{
	}
}
