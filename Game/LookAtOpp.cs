/*
 * Drives a computer-controlled fighter and turns it to face its rival. Each frame Update casts
 * rays to learn whether the fighter stands over a Ringout-tagged surface and whether the rival or
 * an ElecObj-tagged object lies ahead, then starts UpdateX, which draws random x and y values and
 * weighs them against both fighters' HitPara values to pick a move. Each move coroutine simulates
 * input, either a HitKeyAction message or a press and release of a named on-screen button, and
 * StopAction sends the fighter back to Idle. The fields actionblb, actionblbStrike, actionblbAll
 * and actionUpdateX are shared by all coroutines and keep a new move from starting over a running
 * one. Nothing acts until StartLookAtOpp sets go, and it reads ABm, which Start looks up.
 */
using UnityEngine;

[System.Serializable]
public class LookAtOpp : MonoBehaviour
{
	/// <summary>
	/// Remembers that HitParam.Pretended was set on an earlier frame, so the first frame after it
	/// clears can snap the rotation to face the rival instead of turning slowly.
	/// </summary>
	public bool LastPretend;
	
	/// <summary>
	/// The rival's Body/Hip child, found by StartLookAtOpp; Update turns toward its position.
	/// </summary>
	public Transform OppTarget;
	/// <summary>
	/// Set by StartLookAtOpp; Update neither decides nor turns until it is true.
	/// </summary>
	public bool go;
	/// <summary>
	/// This fighter's HitPara; its Power, Level, Blood and button flags steer the choices in
	/// UpdateX and Update.
	/// </summary>
	public HitPara HitParam;
	/// <summary>
	/// The rival's HitPara, compared with HitParam in the power test of UpdateX.
	/// </summary>
	public HitPara HitParamCC;
	/// <summary>
	/// The DummyCam object found in Start; its AB component becomes ABm.
	/// </summary>
	private GameObject DummyCamC;
	public Vector3 lookPos;
	/// <summary>
	/// Read for isGrounded before the combo's opening jump and before slow turning.
	/// </summary>
	public CharacterController controller;
	private bool blb1;
	/// <summary>
	/// Base forward ray length; Start adds 30 and Update lengthens it each frame by an amount drawn
	/// from mm.
	/// </summary>
	public float Dis = 10;
	/// <summary>
	/// Gates the AI part of Update; it is written through ActionHitNow.
	/// </summary>
	public bool ActionblbA = true;
	/// <summary>
	/// Shared match state read here for offline mode, Duration, blb_timer, blbEnd, blbEndEndX and
	/// the ringout-ready flags.
	/// </summary>
	public AB ABm;
	/// <summary>
	/// Decoded in Start; UpdateX uses it in bands (up to 10, 11 to 20, 21 to 30, above 30) to
	/// decide how often to attack when the rival is not in the close ray.
	/// </summary>
	public int mx;
	/// <summary>
	/// Busy flag: most move coroutines return at once while it is set, and each sets it on entry
	/// and clears it when done, so moves do not overlap.
	/// </summary>
	public bool actionblb;
	/// <summary>
	/// Second busy flag held during strikes; UpdatePXX, UpdateS1XX, UpdateS2XX and UpdateKXX return
	/// at once while either it or actionblb is set.
	/// </summary>
	public bool actionblbStrike;
	/// <summary>
	/// Lets UpdateS1S2XX start even while actionblb and actionblbStrike are set; UpdateS1S2XX
	/// clears it at the end.
	/// </summary>
	public bool actionblbAll;
	/// <summary>
	/// ABm.blb_timer as it was on the previous frame, so Update can notice the frame where that
	/// timer turns off.
	/// </summary>
	public bool blbswitchtimer = false;
	/// <summary>
	/// Random draws shared by every coroutine: x in 1..9 and y in 1..10. Several coroutines redraw
	/// them, so a coroutine that yields may read values drawn by another one afterwards.
	/// </summary>
	public float x;
	public float y;
	/// <summary>
	/// Set while an UpdateX decision is running, so the copies Update starts on later frames return
	/// without acting.
	/// </summary>
	public bool actionUpdateX;
	/// <summary>
	/// True when the close forward ray hits the rival.
	/// </summary>
	public bool hitRayblb = false;
	/// <summary>
	/// True when the long forward ray hits the rival.
	/// </summary>
	public bool hitRayblb1 = false;
	/// <summary>
	/// Set once an ElecObj has been seen ahead on consecutive frames; see the ff counter in Update.
	/// </summary>
	public bool hitRayblb2 = false;
	/// <summary>
	/// True when the down-and-back ray found Ringout while a ringout-ready flag was false.
	/// </summary>
	public bool hitRayblb3 = false;
	/// <summary>
	/// Last close-ray hit; UpdateX reads its distance, which may be from an earlier frame.
	/// </summary>
	public RaycastHit hit;
	public RaycastHit hit1;
	public RaycastHit hit2;
	public RaycastHit hit3;
	/// <summary>
	/// Root object name of whatever the close ray hit.
	/// </summary>
	public string FighterCast;
	/// <summary>
	/// The rival's object name; move coroutines test it to choose the input route and which
	/// mirrored button to press.
	/// </summary>
	public string FighterOpp;
	/// <summary>
	/// ElecObj counter: raised by 10 on each sighting, set back to 10 once hitRayblb2 is set, and
	/// lowered by 2 on each frame without one, down to 0.
	/// </summary>
	public int ff;

	/// <summary>
	/// Random 0..50 drawn each Update; it raises the ray origins and lengthens the forward rays.
	/// </summary>
	public float mm;
	/// <summary>
	/// Tag of the long forward ray's hit while standing over Ringout.
	/// </summary>
	public string hit2st;

	/// <summary>
	/// Switches the AI for this fighter on or off and copies the choice into ABm.AutoFightA or
	/// AutoFightB by object name; any name other than FighterA counts as B. Switching off first
	/// calls StopAction so the fighter is left in Idle.
	/// </summary>
	public virtual void ActionHitNow(bool blb)
	{
		ActionblbA = blb;
		if (!blb) StopAction();
		if (gameObject.name=="FighterA")
		{
			ABm.AutoFightA = blb;
		}
		else
		{
			ABm.AutoFightB = blb;
		}
	}

	/// <summary>
	/// Looks up a descendant by slash path, such as Body/Hip, with Transform.Find; the
	/// ReferenceEquals test only checks a C# null, so the result is the found transform or null.
	/// </summary>
	public virtual Transform FindChild(GameObject father, string part)
	{
		var t1 = null as Transform;

		t1 = father.transform.Find(part);
		return !ReferenceEquals(t1, null) ? t1 : null;
	}

	/// <summary>
	/// Binds this fighter to its rival: stores the rival's name and HitPara, takes its Body/Hip as
	/// the facing target and sets go so Update starts working. In offline mode only a fighter not
	/// named FighterA has its AI switched on; online the AI starts off.
	/// </summary>
	public virtual void StartLookAtOpp(GameObject opp)
	{
		FighterOpp = opp.name;
		HitParamCC = opp.GetComponent("HitPara") as HitPara;
		OppTarget = FindChild(opp, "Body/Hip");
		HitParam = gameObject.GetComponent("HitPara") as HitPara;
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		go = true;
		if (ABm.PhotonNetworkofflineMode)
		{
			if (gameObject.name=="FighterA")
			{
				ActionHitNow(false);
			}
			else
			{
				ActionHitNow(true);
			}
		}
		else
		{
			ActionHitNow(false);
		}
	}

	/// <summary>
	/// Looks up shared match state and decodes mx; ABm comes from the DummyCam object, so that
	/// object and its AB component are needed when Start runs.
	/// </summary>
	public virtual void Start()
	{
		// With the default Dis of 10 this gives 40, so the close ray reaches 40 to 65 units and
		// the long ray 40 to 5040 units as mm ranges over 0..50.
		Dis+= 30;
		DummyCamC = GameObject.Find("DummyCam");
		ABm = DummyCamC.GetComponent("AB") as AB;
		// The string stored under key 200 goes through DeEnCryp.DeMd5XXSum and is parsed as an
		// integer; int.Parse throws if the result is not a number.
		mx = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("200")));
		HitParam = gameObject.GetComponent("HitPara") as HitPara;
		// Starts in Idle, one of the states in which Update may turn the fighter toward the rival.
		HitParam.BtnIdle = true;
	}

	/// <summary>
	/// Sends Idle by the route this fighter uses for input: offline both fighters receive
	/// HitKeyAction, online XOnMouseDownX is sent and may go unanswered without Unity logging an
	/// error.
	/// </summary>
	public virtual void StopAction()
	{
		if (ABm.PhotonNetworkofflineMode && gameObject.name=="FighterB")
		{
			gameObject.SendMessage("HitKeyAction", "Idle");
		}
		else if (!ABm.PhotonNetworkofflineMode)
		{
			gameObject.SendMessage("XOnMouseDownX", "Idle", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			gameObject.SendMessage("HitKeyAction", "Idle");
		}
	}

	/// <summary>
	/// Main decision step, started by Update on each frame the fighter is free. It draws x and y,
	/// then passes through stages: an ElecObj retreat, a first stage that may idle or approach, an
	/// mx gate, a power comparison, low-power fallbacks and an attack table chosen by
	/// HitParam.Level. Each exit clears actionUpdateX, mostly after waiting about as long as the
	/// started move.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateX()
	{
		x = Random.Range(1f, 9f);
		y = Random.Range(1f, 10f);
		// Runs before the actionUpdateX guard, so it can start a move on any frame; with x in
		// 1..9, about 3 in 8 draws (x >= 6) sidestep and the rest back off.
		if (hitRayblb2)
		{
			if (ABm.Duration <= 0) yield break;
			if (actionblb) yield break;
			if (x >= 6f)
			{
				StartCoroutine_Auto(UpdateLR());
			}
			else
			{
				StartCoroutine_Auto(UpdateGoBack());
			}
			yield break;
		}
		// Copies started while a decision is running end here without acting.
		if (!actionUpdateX)
		{
			actionUpdateX = true;
			// The rival is in the long ray but not the close one: with own Power below 20 the
			// fighter idles on x >= 3 (3 in 4 draws), and at any Power on x >= 7.
			if ((!hitRayblb && hitRayblb1 && x >= 3f && HitParam.Power < 20))
			{
				StartCoroutine_Auto(UpdateIdleXX((0.5f)));
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
				actionUpdateX = false;
				yield break;
			}
			else
			{
				if ((!hitRayblb && hitRayblb1 && x >= 7f))
				{
					StartCoroutine_Auto(UpdateIdleXX((0.5f)));
					yield return new WaitForSeconds((0.5f) * Time.timeScale);
					actionUpdateX = false;
					yield break;
				}
				else
				{
					// Range(1,3) <= 2.5 holds on about 3 in 4 draws; the remaining quarter, and
					// every case with the rival in the close ray, go on to the later stages.
					if ((!hitRayblb && Random.Range(1f, 3f) <= 2.5f))
					{
						if (actionblb)
						{
							actionUpdateX = false;
							yield break;
						}
						else
						{
							// Approach when the rival is seen far off: y <= 8 (7 in 9 draws) goes
							// through UpdateGo, otherwise a sidestep.
							if (ABm.Duration >= 1 && x < 3f && hitRayblb1 && !hitRayblb2)
							{
								if (y <= 8f)
								{
									StartCoroutine_Auto(UpdateGo());
									yield return new WaitForSeconds((1f) * Time.timeScale);
									actionUpdateX = false;
								}
								else
								{
									StartCoroutine_Auto(UpdateLR());
									yield return new WaitForSeconds((0.7f) * Time.timeScale);
									actionUpdateX = false;
								}
								yield break;
							}
							else
							{
								// Only x <= 1.35 falls through to the later stages, after starting
								// S3 or an idle; every larger x up to 9 ends inside this block.
								if (x <= (1.35f))
								{
									actionUpdateX = false;
									if (HitParam.Level >= 3)
									{
										// actionblb is cleared first because UpdateS3XX and
										// UpdateIdleXX return at once while it is set.
										actionblb = false;
										StartCoroutine_Auto(UpdateS3XX());
										yield return new WaitForSeconds((0.7f) * Time.timeScale);
									}
									else
									{
										actionblb = false;
										StartCoroutine_Auto(UpdateIdleXX((0.5f)));
									}
								}
								else
								{
									if (x <= (4f))
									{
										actionblb = false;
										StartCoroutine_Auto(UpdateIdleXX((0.5f)));
										yield return new WaitForSeconds((0.5f) * Time.timeScale);
										actionblb = false;
										actionUpdateX = false;
										yield break;
									}
								else
									{
										if (x <= (9f))
										{
											// With Power below 10, y < 6 idles; otherwise H is
											// held for 0.9 s.
											if (y < 6 && HitParam.Power < 10)
											{
												actionblb = false;
												StartCoroutine_Auto(UpdateIdleXX((0.5f)));
												yield return new WaitForSeconds((0.5f) * Time.timeScale);
												actionblb = false;
												actionUpdateX = false;
												yield break;
											}
											else
											{
												actionblb = false;
												StartCoroutine_Auto(UpdateHXX());
												yield return new WaitForSeconds((0.9f) * Time.timeScale);
												actionUpdateX = false;
												yield break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Offset added to the thresholds of the mx gate below; both assignments give 0.
			var xt = 0f;
			if (!ABm.PhotonNetworkofflineMode)
				xt = 0f;
			// Set again because the x <= 1.35 path above cleared it.
			actionUpdateX = true;
		// Without the rival in the close ray, the chance to go on grows with mx: up to 10 it never
		// goes on, and even with the rival close it also needs x > 1; 11..20 goes on only for x <
		// 2, 21..30 for x < 4, above 30 for x < 5. Example: mx 25, x 3.5, rival not close gives
		// 3.5 < 4, so it continues.
		if (mx <= 10)
			{
				if (!hitRayblb)
				{
					actionUpdateX = false;
					yield break;
				}

				if (x <= (1f))
				{
					actionUpdateX = false;
					yield break;
				}
			}
		else if (mx > 30)
			{
				if (!hitRayblb && x >= (5f + xt))
				{
					actionUpdateX = false;
					yield break;
				}
			}
		else if (mx > 20)
			{
				if (!hitRayblb && x >= (4f + xt))
				{
					actionUpdateX = false;
					yield break;
				}
			}
		else
			{
			if (!hitRayblb && x >= (2f + xt))
				{
					actionUpdateX = false;
					yield break;
				}
			}

			// No attack once ABm.Duration is at or below 0.
			if (ABm.Duration <= 0)
			{
				actionUpdateX = false;
				yield break;
			}

			// Power advantage test. Own 60 against rival 50: 60 - 50 = 10 > 0.1 * 50 = 5, so it
			// holds; it also holds when own Power is above 5 and the rival has blbhit or
			// blbAngleVelo set. A fighter not mid-strike and within 80 of the close-ray hit is
			// then reset to Idle with its flags cleared.
			if (HitParam.Power - HitParamCC.Power > ((0.1f) * HitParamCC.Power) ||
				((HitParam.Power > (5)) &&
				 ((HitParamCC.blbhit) || (HitParamCC.blbAngleVelo))))
			{
				if ((!actionblbStrike) && (hit.distance < 80))
				{
					StopAction();
					actionblb = false;
					actionblbStrike = false;
					actionblbAll = false;
				}
			}
			else
			{
				// Without that advantage, a reset happens when own Power is over 60% of the
				// rival's and x < 5, e.g. 40 against 60, where 40 > 36.
				if (((HitParam.Power > HitParamCC.Power * (0.6f))) && (!(x >= 5f)) && (!actionblbStrike))
				{
					StopAction();
					actionblb = false;
					actionblbAll = false;
					actionblbStrike = false;
				}
			}

			// Low-power fallbacks: at Level 3 and above, Power above 0 and below 10 starts DownGo
			// on x <= 5, and Power at or below 0 with Blood above 7 starts DownGo. At any level,
			// Power at or below 0 with Blood at or below 7 idles on y >= 7 and backs off
			// otherwise. Power above 0 and below 10 with x above 5 goes on to attack.
			if (HitParam.Power > (0) && HitParam.Power < (10) && HitParam.Level >= 3)
			{
				if (x <= (5f))
				{
					actionblb = false;
					StartCoroutine_Auto(DownGo());
					yield return new WaitForSeconds((0.3f) * Time.timeScale);
					actionUpdateX = false;
					yield break;
				}
			}
			else
			{
				if (HitParam.Power <= (0) && HitParam.Blood > (7) && HitParam.Level >= 3)
				{
					actionblb = false;
					StartCoroutine_Auto(DownGo());
					yield return new WaitForSeconds((0.3f) * Time.timeScale);
					actionUpdateX = false;
					yield break;
				}
				else
				{
					if (HitParam.Power <= (0) && HitParam.Blood <= (7))
					{
						if (y >= 7)
						{
							actionblb = false;
							StartCoroutine_Auto(UpdateIdleXX((0.5f)));
							yield return new WaitForSeconds((0.5f) * Time.timeScale);
							actionUpdateX = false;
							yield break;
						}
						else
						{
							actionblb = false;
							StartCoroutine_Auto(UpdateBckXX((0.5f)));
							yield return new WaitForSeconds((0.5f) * Time.timeScale);
							actionUpdateX = false;
							yield break;
						}
					}
				}
			}
			// Both busy flags are set for the attack stage; each branch below clears them just
			// before starting a move, since those coroutines return at once while they are set.
			actionblb = true;
			actionblbStrike = true;
			// Attack table for Level 3 and above. The aggressive path runs on y >= 4 (2 in 3
			// draws) or within 50 with Power over 30; x then picks: up to 1.5 K, to 2 P, to 3 S1,
			// to 4 S2, to 5.5 H or a sidestep on y >= 9, to 7 the S1S2 combo, to 8.8 a jump with a
			// follow-up, above that a plain jump.
			if (HitParam.Level >= 3)
			{
				if ((y >= 4) || (hit.distance <= (50) && HitParam.Power > (30)))
				{
					if (x <= (1.5f))
					{
						actionblb = false;
						actionblbStrike = false;
						StartCoroutine_Auto(UpdateKXX());
						yield return new WaitForSeconds((0.5f) * Time.timeScale);
						actionblbStrike = false;
						actionblb = false;
						actionUpdateX = false;
						yield break;
					}
					else
					{
						if (x <= ((2)))
						{
							actionblb = false;
							actionblbStrike = false;
							StartCoroutine_Auto(UpdatePXX());
							yield return new WaitForSeconds((0.5f) * Time.timeScale);
							actionblbStrike = false;
							actionblb = false;
							actionUpdateX = false;
							yield break;
						}
						else
						{
							if (x <= ((3)))
							{
								actionblb = false;
								actionblbStrike = false;
								StartCoroutine_Auto(UpdateS1XX());
								yield return new WaitForSeconds((0.5f) * Time.timeScale);
								actionblbStrike = false;
								actionblb = false;
								actionUpdateX = false;
								yield break;
							}
							else
							{
								if (x <= ((4)))
								{
									actionblb = false;
									actionblbStrike = false;
									StartCoroutine_Auto(UpdateS2XX());
									yield return new WaitForSeconds((0.5f) * Time.timeScale);
									actionblbStrike = false;
									actionblb = false;
									actionUpdateX = false;
									yield break;
								}
								else
								{
									if (x <= (5.5f))
									{
										if (y < (9))
										{
											actionblb = false;
											actionblbStrike = false;
											StartCoroutine_Auto(UpdateHXX());
											yield return new WaitForSeconds((0.9f) * Time.timeScale);
											actionblbStrike = false;
											actionblb = false;
											actionUpdateX = false;
											yield break;
										}
										else
										{
											actionblb = false;
											actionblbStrike = false;
											StartCoroutine_Auto(UpdateLR());
											yield return new WaitForSeconds((0.45f) * Time.timeScale);
											actionblbStrike = false;
											actionblb = false;
											actionUpdateX = false;
											yield break;
										}
									}
									else
									{
										if (x <= (7))
										{
											// actionblbAll lets UpdateS1S2XX run even though both
											// busy flags are still set from above; the 1.2 s wait
											// is about the length of the combo.
											actionblbAll = true;
											StartCoroutine_Auto(UpdateS1S2XX());
											yield return new WaitForSeconds((1.2f) * Time.timeScale);
											actionblbStrike = false;
											actionblb = false;
											actionUpdateX = false;
											yield break;
										}
										else
										{
											if (x <= (8.8f))
											{
												// A forward jump when the close-ray hit is 15 or
												// more away, else a jump in place; after it a
												// follow-up is picked by y: below 5 S1, below 8.5
												// S2, otherwise K or P by x.
												if (hit.distance >= (15))
												{
													actionblbStrike = false;
													actionblb = false;
													StartCoroutine_Auto(UpdateFwdJ());
													yield return new WaitForSeconds((0.2f) * Time.timeScale);
												}
												else
												{
													actionblb = false;
													actionblbStrike = false;
													StartCoroutine_Auto(UpdateJXX());
													yield return new WaitForSeconds((0.15f) * Time.timeScale);
												}

												actionblbStrike = true;
												actionblb = true;
												if (y < 5)
												{
													actionblb = false;
													actionblbStrike = false;
													StartCoroutine_Auto(UpdateS1XX());
													yield return new WaitForSeconds((0.5f) * Time.timeScale);
													actionblbStrike = false;
													actionblb = false;
													actionUpdateX = false;
													yield break;
												}
												else
												{
													if (y < 8.5f)
													{
														actionblb = false;
														actionblbStrike = false;
														StartCoroutine_Auto(UpdateS2XX());
														yield return new WaitForSeconds((0.5f) * Time.timeScale);
														actionblbStrike = false;
														actionblb = false;
														actionUpdateX = false;
														yield break;
													}
													else
													{
														if (x < 5)
														{
															actionblb = false;
															actionblbStrike = false;
															StartCoroutine_Auto(UpdateKXX());
															yield return new WaitForSeconds((0.5f) * Time.timeScale);
															actionblbStrike = false;
															actionblb = false;
															actionUpdateX = false;
															yield break;
														}
														else
														{
															actionblb = false;
															actionblbStrike = false;
															StartCoroutine_Auto(UpdatePXX());
															yield return new WaitForSeconds((0.5f) * Time.timeScale);
															actionblbStrike = false;
															actionblb = false;
															actionUpdateX = false;
															yield break;
														}
													}
												}
											}
											else
											{
												actionblb = false;
												actionblbStrike = false;
												StartCoroutine_Auto(UpdateJXX());
												yield return new WaitForSeconds((0.15f) * Time.timeScale);
												actionblbStrike = false;
												actionblb = false;
												actionUpdateX = false;
												yield break;
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// Defensive path, when y is below 4 and the fighter is not both close and
					// strong: x up to 1.05 uses S3, up to 4 idles for 0.6 s, and above that holds
					// H.
					if (x <= (1.05f))
					{
						actionblb = false;
						StartCoroutine_Auto(UpdateS3XX());
						yield return new WaitForSeconds((0.7f) * Time.timeScale);
						StopAction();
						actionblbStrike = false;
						actionblb = false;
						actionUpdateX = false;
						yield break;
					}
					else
					{
						if (x <= (4f))
						{
							// Closer than 50 the decision slot is freed at once without waiting,
							// so the next frame may decide again while the idle still runs.
							if (hit.distance < (50))
							{
								actionblb = false;
								actionUpdateX = false;
								actionblbStrike = false;
								StartCoroutine_Auto(UpdateIdleXX((0.6f)));
								yield break;
							}
							else
							{
								actionblb = false;
								StartCoroutine_Auto(UpdateIdleXX((0.6f)));
								yield return new WaitForSeconds((0.6f) * Time.timeScale);
								actionblbStrike = false;
								actionUpdateX = false;
								yield break;
							}
						}
						else
						{
							if (x <= (9f))
							{
								actionblb = false;
								actionblbStrike = false;
								StartCoroutine_Auto(UpdateHXX());
								yield return new WaitForSeconds((0.9f) * Time.timeScale);
								actionblbStrike = false;
								actionblb = false;
								actionUpdateX = false;
								yield break;
							}
						}
					}
				}
			}
			else
			{
				// Level 2 uses the same shape with simpler moves: S1 where Level 3 uses S2 and the
				// S1S2 combo, and P as the middle follow-up after a jump.
				if (HitParam.Level == 2)
				{
					if ((y >= 4) || (hit.distance <= (50) && HitParam.Power > (30)))
					{
						if (x <= (1.5f))
						{
							actionblb = false;
							actionblbStrike = false;
							StartCoroutine_Auto(UpdateKXX());
							yield return new WaitForSeconds((0.5f) * Time.timeScale);
							actionblbStrike = false;
							actionblb = false;
							actionUpdateX = false;
							yield break;
						}
						else
						{
							if (x <= ((2)))
							{
								actionblb = false;
								actionblbStrike = false;
								StartCoroutine_Auto(UpdatePXX());
								yield return new WaitForSeconds((0.5f) * Time.timeScale);
								actionblbStrike = false;
								actionblb = false;
								actionUpdateX = false;
								yield break;
							}
							else
							{
								if (x <= ((3)))
								{
									actionblb = false;
									actionblbStrike = false;
									StartCoroutine_Auto(UpdateS1XX());
									yield return new WaitForSeconds((0.5f) * Time.timeScale);
									actionblbStrike = false;
									actionblb = false;
									actionUpdateX = false;
									yield break;
								}
								else
								{
									if (x <= ((4)))
									{
										actionblb = false;
										actionblbStrike = false;
										StartCoroutine_Auto(UpdateS1XX());
										yield return new WaitForSeconds((0.5f) * Time.timeScale);
										actionblbStrike = false;
										actionblb = false;
										actionUpdateX = false;
										yield break;
									}
									else
									{
										if (x <= (5.5f))
										{
											if (y < (9))
											{
												actionblb = false;
												actionblbStrike = false;
												StartCoroutine_Auto(UpdateHXX());
												yield return new WaitForSeconds((0.9f) * Time.timeScale);
												actionblbStrike = false;
												actionblb = false;
												actionUpdateX = false;
												yield break;
											}
											else
											{
												actionblb = false;
												actionblbStrike = false;
												StartCoroutine_Auto(UpdateLR());
												yield return new WaitForSeconds((0.45f) * Time.timeScale);
												actionblbStrike = false;
												actionblb = false;
												actionUpdateX = false;
												yield break;
											}
										}
										else
										{
											if (x <= (7))
											{
												actionblbAll = true;
												actionblb = false;
												actionblbStrike = false;
												StartCoroutine_Auto(UpdateS1XX());
												yield return new WaitForSeconds((1.2f) * Time.timeScale);
												actionblbAll = false;
												actionblbStrike = false;
												actionblb = false;
												actionUpdateX = false;
												yield break;
											}
											else
											{
												if (x <= (8.8f))
												{
													if (hit.distance >= (15))
													{
														actionblbStrike = false;
														actionblb = false;
														StartCoroutine_Auto(UpdateFwdJ());
														yield return new WaitForSeconds((0.2f) * Time.timeScale);
													}
													else
													{
														actionblb = false;
														actionblbStrike = false;
														StartCoroutine_Auto(UpdateJXX());
														yield return new WaitForSeconds((0.15f) * Time.timeScale);
													}

													actionblbStrike = true;
													actionblb = true;
													if (y < 5)
													{
														actionblb = false;
														actionblbStrike = false;
														StartCoroutine_Auto(UpdateS1XX());
														yield return new WaitForSeconds((0.5f) * Time.timeScale);
														actionblbStrike = false;
														actionblb = false;
														actionUpdateX = false;
														yield break;
													}
													else
													{
														if (y < 8.5f)
														{
															actionblb = false;
															actionblbStrike = false;
															StartCoroutine_Auto(UpdatePXX());
															yield return new WaitForSeconds((0.5f) * Time.timeScale);
															actionblbStrike = false;
															actionblb = false;
															actionUpdateX = false;
															yield break;
														}
														else
														{
															if (x < 5)
															{
																actionblb = false;
																actionblbStrike = false;
																StartCoroutine_Auto(UpdateKXX());
																yield return new WaitForSeconds((0.5f) * Time.timeScale);
																actionblbStrike = false;
																actionblb = false;
																actionUpdateX = false;
																yield break;
															}
															else
															{
																actionblb = false;
																actionblbStrike = false;
																StartCoroutine_Auto(UpdatePXX());
																yield return new WaitForSeconds((0.5f) * Time.timeScale);
																actionblbStrike = false;
																actionblb = false;
																actionUpdateX = false;
																yield break;
															}
														}
													}
												}
												else
												{
													actionblb = false;
													actionblbStrike = false;
													StartCoroutine_Auto(UpdateJXX());
													yield return new WaitForSeconds((0.15f) * Time.timeScale);
													actionblbStrike = false;
													actionblb = false;
													actionUpdateX = false;
													yield break;
												}
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// Level 2 has no S3 here; the lowest x draws only return to Idle.
						if (x <= (1.05f))
						{
							actionblb = false;
							StopAction();
							actionblbStrike = false;
							actionblb = false;
							actionUpdateX = false;
							yield break;
						}
						else
						{
							if (x <= (4f))
							{
								if (hit.distance < (50))
								{
									actionblb = false;
									actionUpdateX = false;
									actionblbStrike = false;
									StartCoroutine_Auto(UpdateIdleXX((0.6f)));
									yield break;
								}
								else
								{
									actionblb = false;
									StartCoroutine_Auto(UpdateIdleXX((0.6f)));
									yield return new WaitForSeconds((0.6f) * Time.timeScale);
									actionblbStrike = false;
									actionUpdateX = false;
									yield break;
								}
							}
							else
							{
								if (x <= (9f))
								{
									actionblb = false;
									actionblbStrike = false;
									StartCoroutine_Auto(UpdateHXX());
									yield return new WaitForSeconds((0.9f) * Time.timeScale);
									actionblbStrike = false;
									actionblb = false;
									actionUpdateX = false;
									yield break;
								}
							}
						}
					}
				}
				else
				{
					// Levels below 2 use only K, P, H, sidesteps and jumps: K for x up to 1.5,
					// from 2 to 3, and from 5.5 to 7; P from 1.5 to 2 and from 3 to 4.
					if ((y >= 4) || (hit.distance <= (50) && HitParam.Power > (30)))
					{
						if (x <= (1.5f))
						{
							actionblb = false;
							actionblbStrike = false;
							StartCoroutine_Auto(UpdateKXX());
							yield return new WaitForSeconds((0.5f) * Time.timeScale);
							actionblbStrike = false;
							actionblb = false;
							actionUpdateX = false;
							yield break;
						}
						else
						{
							if (x <= ((2)))
							{
								actionblb = false;
								actionblbStrike = false;
								StartCoroutine_Auto(UpdatePXX());
								yield return new WaitForSeconds((0.5f) * Time.timeScale);
								actionblbStrike = false;
								actionblb = false;
								actionUpdateX = false;
								yield break;
							}
							else
							{
								if (x <= ((3)))
								{
									actionblb = false;
									actionblbStrike = false;
									StartCoroutine_Auto(UpdateKXX());
									yield return new WaitForSeconds((0.5f) * Time.timeScale);
									actionblbStrike = false;
									actionblb = false;
									actionUpdateX = false;
									yield break;
								}
								else
								{
									if (x <= ((4)))
									{
										actionblb = false;
										actionblbStrike = false;
										StartCoroutine_Auto(UpdatePXX());
										yield return new WaitForSeconds((0.5f) * Time.timeScale);
										actionblbStrike = false;
										actionblb = false;
										actionUpdateX = false;
										yield break;
									}
									else
									{
										if (x <= (5.5f))
										{
											if (y < (9))
											{
												actionblb = false;
												actionblbStrike = false;
												StartCoroutine_Auto(UpdateHXX());
												yield return new WaitForSeconds((0.9f) * Time.timeScale);
												actionblbStrike = false;
												actionblb = false;
												actionUpdateX = false;
												yield break;
											}
											else
											{
												actionblb = false;
												actionblbStrike = false;
												StartCoroutine_Auto(UpdateLR());
												yield return new WaitForSeconds((0.45f) * Time.timeScale);
												actionblbStrike = false;
												actionblb = false;
												actionUpdateX = false;
												yield break;
											}
										}
										else
										{
											if (x <= (7))
											{
												actionblbAll = true;
												actionblb = false;
												actionblbStrike = false;
												// K takes 0.5 s, but the 1.2 s wait keeps
												// actionUpdateX set, so no new decision starts in
												// the meantime.
												StartCoroutine_Auto(UpdateKXX());
												yield return new WaitForSeconds((1.2f) * Time.timeScale);
												actionblbAll = false;
												actionblbStrike = false;
												actionblb = false;
												actionUpdateX = false;
												yield break;
											}
											else
											{
												if (x <= (8.8f))
												{
													if (hit.distance >= (15))
													{
														actionblbStrike = false;
														actionblb = false;
														StartCoroutine_Auto(UpdateFwdJ());
														yield return new WaitForSeconds((0.2f) * Time.timeScale);
													}
													else
													{
														actionblb = false;
														actionblbStrike = false;
														StartCoroutine_Auto(UpdateJXX());
														yield return new WaitForSeconds((0.15f) * Time.timeScale);
													}

													actionblbStrike = true;
													actionblb = true;
													if (y < 5)
													{
														actionblb = false;
														actionblbStrike = false;
														StartCoroutine_Auto(UpdatePXX());
														yield return new WaitForSeconds((0.5f) * Time.timeScale);
														actionblbStrike = false;
														actionblb = false;
														actionUpdateX = false;
														yield break;
													}
													else
													{
														if (y < 8.5f)
														{
															actionblb = false;
															actionblbStrike = false;
															StartCoroutine_Auto(UpdatePXX());
															yield return new WaitForSeconds((0.5f) * Time.timeScale);
															actionblbStrike = false;
															actionblb = false;
															actionUpdateX = false;
															yield break;
														}
														else
														{
															if (x < 5)
															{
																actionblb = false;
																actionblbStrike = false;
																StartCoroutine_Auto(UpdateKXX());
																yield return new WaitForSeconds((0.5f) * Time.timeScale);
																actionblbStrike = false;
																actionblb = false;
																actionUpdateX = false;
																yield break;
															}
															else
															{
																actionblb = false;
																actionblbStrike = false;
																StartCoroutine_Auto(UpdatePXX());
																yield return new WaitForSeconds((0.5f) * Time.timeScale);
																actionblbStrike = false;
																actionblb = false;
																actionUpdateX = false;
																yield break;
															}
														}
													}
												}
												else
												{
													actionblb = false;
													actionblbStrike = false;
													StartCoroutine_Auto(UpdateJXX());
													yield return new WaitForSeconds((0.15f) * Time.timeScale);
													actionblbStrike = false;
													actionblb = false;
													actionUpdateX = false;
													yield break;
												}
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// The lowest x draws only return to Idle.
						if (x <= (1.05f))
						{
							StopAction();
							actionblbStrike = false;
							actionblb = false;
							actionUpdateX = false;
							yield break;
						}
						else
						{
							if (x <= (4f))
							{
								if (hit.distance < (50))
								{
									actionblb = false;
									actionUpdateX = false;
									actionblbStrike = false;
									StartCoroutine_Auto(UpdateIdleXX((0.6f)));
									yield break;
								}
								else
								{
									actionblb = false;
									StartCoroutine_Auto(UpdateIdleXX((0.6f)));
									yield return new WaitForSeconds((0.6f) * Time.timeScale);
									actionblbStrike = false;
									actionUpdateX = false;
									yield break;
								}
							}
							else
							{
								if (x <= (9f))
								{
									actionblb = false;
									actionblbStrike = false;
									StartCoroutine_Auto(UpdateHXX());
									yield return new WaitForSeconds((0.9f) * Time.timeScale);
									actionblbStrike = false;
									actionblb = false;
									actionUpdateX = false;
									yield break;
								}
							}
						}
					}
				}
			}

			// Final cleanup for any path that reaches here: wait 1.2 s with BtnH set or 0.6 s
			// otherwise, 0.1 s more with BtnJ set, then send Idle and clear all three flags so the
			// next UpdateX can decide.
			if (HitParam.BtnH)
			{
				yield return new WaitForSeconds((1.2f) * Time.timeScale);
			}
			else
			{
				yield return new WaitForSeconds((0.6f) * Time.timeScale);
			}

			if (HitParam.BtnJ)
			{
				yield return new WaitForSeconds((0.1f) * Time.timeScale);
			}

			StopAction();
			actionblbStrike = false;
			actionblb = false;
			actionUpdateX = false;
			yield break;
		}
	}

	/// <summary>
	/// Thin wrapper for Update; it ends at once and leaves the jump running on its own.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateJ()
	{
		StartCoroutine_Auto(UpdateJXX());
		yield break;
	}

	/// <summary>
	/// Backs off for 0.9 s on x &lt; 5 (half of draws) or 0.5 s otherwise; it redraws the shared x.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateGoBack()
	{
		x = Random.Range(1f, 9f);
		if ((x < (5f)))
		{
			StartCoroutine_Auto(UpdateBckXX((0.9f)));
		}
		else
		{
			StartCoroutine_Auto(UpdateBckXX((0.5f)));
		}

		yield break;
	}

	/// <summary>
	/// Thin wrapper that starts the sidestep and ends at once.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateLR()
	{
		StartCoroutine_Auto(UpdateLRXX());
		yield break;
	}

	/// <summary>
	/// Thin wrapper that starts the H move and ends at once.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateH()
	{
		StartCoroutine_Auto(UpdateHXX());
		yield break;
	}

	public virtual System.Collections.IEnumerator UpdateS1S2()
	{
		StartCoroutine_Auto(UpdateS1S2XX());
		yield break;
	}

	/// <summary>
	/// Two-strike combo, allowed when both busy flags are clear or actionblbAll is set. On y &lt;=
	/// 4 (1 in 3 draws) while grounded it first jumps for 0.15 s. x &lt;= 5 presses S2 then S1,
	/// otherwise S1 then S2; about one second later it clears all three flags and sends Idle.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateS1S2XX()
	{
		var t5 = null as GameObject;
		var t6 = null as GameObject;
		x = Random.Range(1f, 9f);
		y = Random.Range(1f, 10f);
		if ((!actionblb && !actionblbStrike) || actionblbAll)
		{
			t5 = null;
			t6 = null;

			actionblb = true;
			actionblbStrike = true;
			if (((y <= (4f)) && controller.isGrounded))
			{
				// Offline, with FighterA as the rival, commands go straight to this object through
				// HitKeyAction; otherwise the named on-screen buttons are pressed. Every move
				// coroutine below uses this split.
				if ((FighterOpp == "FighterA" && ABm.PhotonNetworkofflineMode))
				{
					gameObject.SendMessage("HitKeyAction", "J");
					yield return new WaitForSeconds((0.15f) * Time.timeScale);
				}
				else
				{
					// Flags are cleared around UpdateJXX because it returns at once while
					// actionblb is set, then restored so the combo stays marked busy.
					actionblb = false;
					actionblbStrike = false;
					StartCoroutine_Auto(UpdateJXX());
					yield return new WaitForSeconds((0.15f) * Time.timeScale);
					actionblb = true;
					actionblbStrike = true;
				}
			}

			if ((x <= (5f)))
			{
				if ((FighterOpp == "FighterA" && ABm.PhotonNetworkofflineMode))
				{
					gameObject.SendMessage("HitKeyAction", "S2");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					gameObject.SendMessage("HitKeyAction", "S1");
					yield return new WaitForSeconds((0.6f) * Time.timeScale);
					// The HitParam flags BtnS2 and BtnS1 are cleared directly here, in the order
					// they were pressed.
					HitParam.BtnS2 = false;
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					HitParam.BtnS1 = false;
				}
				else
				{
					// The two buttons are pressed 0.2 s apart and released in the same order, so
					// for 0.2 s both are held at once.
					t5 = GameObject.Find("btn_S2");
					t5.SendMessage("OnMouseDownX");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					t6 = GameObject.Find("btn_S1");
					t6.SendMessage("OnMouseDownX");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					t5.SendMessage("OnMouseExitX");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					t6.SendMessage("OnMouseExitX");
				}
			}
			else
			{
				if ((FighterOpp == "FighterA" && ABm.PhotonNetworkofflineMode))
				{
					gameObject.SendMessage("HitKeyAction", "S1");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					gameObject.SendMessage("HitKeyAction", "S2");
					yield return new WaitForSeconds((0.6f) * Time.timeScale);
					HitParam.BtnS1 = false;
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					HitParam.BtnS2 = false;
				}
				else
				{
					t5 = GameObject.Find("btn_S1");
					t5.SendMessage("OnMouseDownX");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					t6 = GameObject.Find("btn_S2");
					t6.SendMessage("OnMouseDownX");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					t5.SendMessage("OnMouseExitX");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					t6.SendMessage("OnMouseExitX");
				}
			}

			actionblbAll = false;
			actionblbStrike = false;
			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Thin wrapper that starts UpdateFwdJXX and ends at once.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateFwdJ()
	{
		StartCoroutine_Auto(UpdateFwdJXX());
		yield break;
	}

	/// <summary>
	/// Performs the FwdJ move for 0.2 s: offline it sends BckJ; otherwise btn_BCKJ when the rival
	/// is FighterA and btn_FWDJ when it is FighterB. For any other rival name nothing is pressed
	/// and no wait happens.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateFwdJXX()
	{
		var t1 = null as GameObject;
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "BckJ");
				yield return new WaitForSeconds((0.2f) * Time.timeScale);
			}
			else
			{
				if (((FighterOpp == "FighterA")))
				{
					t1 = GameObject.Find("btn_BCKJ");
					t1.SendMessage("OnMouseDownX");
					yield return new WaitForSeconds((0.2f) * Time.timeScale);
					t1.SendMessage("OnMouseExitX");
				}
				else
				{
					if (((FighterOpp == "FighterB")))
					{
						t1 = GameObject.Find("btn_FWDJ");
						t1.SendMessage("OnMouseDownX");
						yield return new WaitForSeconds((0.2f) * Time.timeScale);
						t1.SendMessage("OnMouseExitX");
					}
				}
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Sidestep held 0.45 s; x &lt;= 5 (half of draws) picks L or R, with the two buttons swapped
	/// when the rival is FighterB.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateLRXX()
	{
		var t4 = null as GameObject;
		x = Random.Range(1f, 9f);
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				if (x <= (5f))
				{
					gameObject.SendMessage("HitKeyAction", "L");
				}
				else
				{
					gameObject.SendMessage("HitKeyAction", "R");
				}

				yield return new WaitForSeconds((0.45f) * Time.timeScale);
			}
			else
			{
				if (((FighterOpp == "FighterA")))
				{
					if (x <= (5f))
					{
						t4 = GameObject.Find("btn_L");
						t4.SendMessage("OnMouseDownX");
						yield return new WaitForSeconds((0.45f) * Time.timeScale);
						t4.SendMessage("OnMouseExitX");
					}
					else
					{
						t4 = GameObject.Find("btn_R");
						t4.SendMessage("OnMouseDownX");
						yield return new WaitForSeconds((0.45f) * Time.timeScale);
						t4.SendMessage("OnMouseExitX");
					}
				}
				else
				{
					if (((FighterOpp == "FighterB")))
					{
						if (x <= (5f))
						{
							t4 = GameObject.Find("btn_R");
							t4.SendMessage("OnMouseDownX");
							yield return new WaitForSeconds((0.45f) * Time.timeScale);
							t4.SendMessage("OnMouseExitX");
						}
						else
						{
							t4 = GameObject.Find("btn_L");
							t4.SendMessage("OnMouseDownX");
							yield return new WaitForSeconds((0.45f) * Time.timeScale);
							t4.SendMessage("OnMouseExitX");
						}
					}
				}
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Holds H for 0.9 s; besides Duration, only actionblb gates it.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateHXX()
	{
		if ((ABm.Duration <= 0))
		{
			yield break;
		}

		var t3 = null as GameObject;
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "H");
				yield return new WaitForSeconds((0.9f) * Time.timeScale);
			}
			else
			{
				t3 = GameObject.Find("btn_H");
				t3.SendMessage("OnMouseDownX");
				yield return new WaitForSeconds((0.9f) * Time.timeScale);
				t3.SendMessage("OnMouseExitX");
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Presses P for 0.5 s. It returns at once when ABm.Duration is at or below 0 or either busy
	/// flag is set, holds both flags while pressing, and clears them with an Idle at the end.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdatePXX()
	{
		if ((ABm.Duration <= 0))
		{
			yield break;
		}

		var t13 = null as GameObject;
		if ((actionblb || actionblbStrike))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			actionblbStrike = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "P");
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
			}
			else
			{
				t13 = GameObject.Find("btn_P");
				t13.SendMessage("OnMouseDownX");
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
				t13.SendMessage("OnMouseExitX");
			}

			actionblb = false;
			actionblbStrike = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Same pattern as UpdatePXX, pressing S1.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateS1XX()
	{
		if ((ABm.Duration <= 0))
		{
			yield break;
		}

		var t10 = null as GameObject;
		if ((actionblb || actionblbStrike))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			actionblbStrike = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "S1");
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
			}
			else
			{
				t10 = GameObject.Find("btn_S1");
				t10.SendMessage("OnMouseDownX");
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
				t10.SendMessage("OnMouseExitX");
			}

			actionblb = false;
			actionblbStrike = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// S3 held 0.7 s; it checks neither ABm.Duration nor actionblbStrike.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateS3XX()
	{
		var t9 = null as GameObject;
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "S3");
				yield return new WaitForSeconds((0.7f) * Time.timeScale);
			}
			else
			{
				t9 = GameObject.Find("btn_S3");
				t9.SendMessage("OnMouseDownX");
				yield return new WaitForSeconds((0.7f) * Time.timeScale);
				t9.SendMessage("OnMouseExitX");
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Same pattern as UpdatePXX, pressing S2.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateS2XX()
	{
		if ((ABm.Duration <= 0))
		{
			yield break;
		}

		var t8 = null as GameObject;
		if ((actionblb || actionblbStrike))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			actionblbStrike = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "S2");
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
			}
			else
			{
				t8 = GameObject.Find("btn_S2");
				t8.SendMessage("OnMouseDownX");
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
				t8.SendMessage("OnMouseExitX");
			}

			actionblb = false;
			actionblbStrike = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Same pattern as UpdatePXX, pressing K.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateKXX()
	{
		if ((ABm.Duration <= 0))
		{
			yield break;
		}

		var t2 = null as GameObject;
		if ((actionblb || actionblbStrike))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			actionblbStrike = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "K");
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
			}
			else
			{
				t2 = GameObject.Find("btn_K");
				t2.SendMessage("OnMouseDownX");
				yield return new WaitForSeconds((0.5f) * Time.timeScale);
				t2.SendMessage("OnMouseExitX");
			}

			actionblb = false;
			actionblbStrike = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// A 0.15 s tap of btn_UP, or J offline.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateJXX()
	{
		var t = null as GameObject;
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "J");
				yield return new WaitForSeconds((0.15f) * Time.timeScale);
			}
			else
			{
				t = GameObject.Find("btn_UP");
				t.SendMessage("OnMouseDownX");
				yield return new WaitForSeconds((0.15f) * Time.timeScale);
				t.SendMessage("OnMouseExitX");
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Occupies actionblb for xt seconds with the fighter in Idle, which blocks most other moves
	/// for that long; like every wait here, xt is multiplied by Time.timeScale.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateIdleXX(float xt)
	{
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			yield return new WaitForSeconds((xt) * Time.timeScale);
			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Down held 1.2 s on x &lt; 2 (1 in 8 draws) or 0.6 s otherwise; skipped while HitParam.blbhit
	/// or blbAngleVelo is set.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateDownXX()
	{
		var t17 = null as GameObject;
		x = Random.Range(1f, 9f);
		if ((actionblb || HitParam.blbhit || HitParam.blbAngleVelo))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "Down");
				if ((x < (2f)))
				{
					yield return new WaitForSeconds((1.2f) * Time.timeScale);
				}
				else
				{
					yield return new WaitForSeconds((0.6f) * Time.timeScale);
				}
			}
			else
			{
				t17 = GameObject.Find("btn_DWN");
				t17.SendMessage("OnMouseDownX");
				if ((x < (2f)))
				{
					yield return new WaitForSeconds((1.2f) * Time.timeScale);
				}
				else
				{
					yield return new WaitForSeconds((0.6f) * Time.timeScale);
				}

				t17.SendMessage("OnMouseExitX");
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// A 0.2 s jump on btn_UP, then the S1S2 combo once the flags are cleared; Update uses it at
	/// Level 3 and above where lower levels use UpdateFwdJ.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateFwdJFast()
	{
		var t11 = null as GameObject;
		x = Random.Range(1f, 9f);
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
			{
				gameObject.SendMessage("HitKeyAction", "J");
				yield return new WaitForSeconds((0.2f) * Time.timeScale);
			}
			else
			{
				t11 = GameObject.Find("btn_UP");
				t11.SendMessage("OnMouseDownX");
				yield return new WaitForSeconds((0.2f) * Time.timeScale);
				t11.SendMessage("OnMouseExitX");
			}

			actionblbStrike = false;
			actionblb = false;
			StartCoroutine_Auto(UpdateS1S2XX());
			yield break;
		}
	}

	/// <summary>
	/// Holds a direction for xt seconds: offline it sends Fwd; otherwise btn_FWD when the rival is
	/// FighterA and btn_BCK when it is FighterB. With Power at or below 0 it stands still for the
	/// same time instead.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateBckXX(float xt)
	{
		var t7 = null as GameObject;
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if ((HitParam.Power > (0)))
			{
				if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
				{
					gameObject.SendMessage("HitKeyAction", "Fwd");
					yield return new WaitForSeconds((xt) * Time.timeScale);
				}
				else
				{
					if (((FighterOpp == "FighterA")))
					{
						t7 = GameObject.Find("btn_FWD");
						t7.SendMessage("OnMouseDownX");
						yield return new WaitForSeconds((xt) * Time.timeScale);
						t7.SendMessage("OnMouseExitX");
					}
					else
					{
						if (((FighterOpp == "FighterB")))
						{
							t7 = GameObject.Find("btn_BCK");
							t7.SendMessage("OnMouseDownX");
							yield return new WaitForSeconds((xt) * Time.timeScale);
							t7.SendMessage("OnMouseExitX");
						}
					}
				}
			}
			else
			{
				yield return new WaitForSeconds((xt) * Time.timeScale);
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Mirror of UpdateBckXX: Bck offline, btn_BCK when the rival is FighterA, btn_FWD when it is
	/// FighterB.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateFwdXX(float xt)
	{
		var t16 = null as GameObject;
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if ((HitParam.Power > (0)))
			{
				if (((FighterOpp == "FighterA") && ABm.PhotonNetworkofflineMode))
				{
					gameObject.SendMessage("HitKeyAction", "Bck");
					yield return new WaitForSeconds((xt) * Time.timeScale);
				}
				else
				{
					if (((FighterOpp == "FighterA")))
					{
						t16 = GameObject.Find("btn_BCK");
						t16.SendMessage("OnMouseDownX");
						yield return new WaitForSeconds((xt) * Time.timeScale);
						t16.SendMessage("OnMouseExitX");
					}
					else
					{
						if (((FighterOpp == "FighterB")))
						{
							t16 = GameObject.Find("btn_FWD");
							t16.SendMessage("OnMouseDownX");
							yield return new WaitForSeconds((xt) * Time.timeScale);
							t16.SendMessage("OnMouseExitX");
						}
					}
				}
			}
			else
			{
				yield return new WaitForSeconds((xt) * Time.timeScale);
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	/// <summary>
	/// Approach step: at Level 3 and above with Power over 30 and x &lt;= 4 it goes straight into
	/// the S1S2 combo; otherwise y &lt;= 6 (5 in 9 draws) moves with UpdateFwdXX for 1 s or 0.6 s
	/// by x, and higher y jumps with UpdateFwdJXX.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateGo()
	{
		x = Random.Range(1f, 9f);
		y = Random.Range(1f, 10f);
		if ((actionblb))
		{
			yield break;
		}
		else
		{
			actionblb = true;
			StopAction();
			if (HitParam.Level >= (3) && x <= (4f) && HitParam.Power > (30))
			{
				actionblbStrike = false;
				actionblb = false;
				StartCoroutine_Auto(UpdateS1S2XX());
				yield break;
			}
			else
			{
				if ((y <= 6))
				{
					// actionblb is cleared before each child move because the child returns at
					// once while it is set; the waits run 0.05 s past the move so it ends first.
					actionblb = false;
					if ((x < (5f)))
					{
						StartCoroutine_Auto(UpdateFwdXX((1f)));
						yield return new WaitForSeconds((1.05f) * Time.timeScale);
					}
					else
					{
						StartCoroutine_Auto(UpdateFwdXX((0.6f)));
						yield return new WaitForSeconds((0.65f) * Time.timeScale);
					}
				}
				else
				{
					actionblb = false;
					StartCoroutine_Auto(UpdateFwdJXX());
					yield break;
				}
			}

			actionblb = false;
			StopAction();
			yield break;
		}
	}

	public virtual System.Collections.IEnumerator DownGo()
	{
		StartCoroutine_Auto(UpdateDownXX());
		yield break;
	}

	/// <summary>
	/// Per-frame AI and facing. Ray directions come from this fighter's local axes: forward,
	/// straight down, and down-and-back. FighterB and FighterA run the same AI steps and other
	/// names skip them; the facing code runs for any name once go is set.
	/// </summary>
	public virtual void Update()
	{
		var p12O = transform.TransformDirection(new Vector3(0, 0, 1));
		var p13O = transform.TransformDirection(new Vector3(0, -1, 0));
		var p9 = transform.TransformDirection(new Vector3(0, -1, (-0.6f)));
		mm = Random.Range(0, 50f);
		if ((go))
		{
			if (ActionblbA)
				if (gameObject.name=="FighterB")
				{
					// The AI acts only when ABm.blbEnd is false, ABm.blb_timer is set or Duration
					// is exactly 0, and HitParam.blbAngleVelo is false.
					if (!ABm.blbEnd)
						if ((ABm.blb_timer || ABm.Duration == 0))
							if (!HitParam.blbAngleVelo)
								if (!HitParam.blbhit)
								{
									// A 63-unit ray straight down from 5 above chooses the mode:
									// over a Ringout-tagged surface the fighter jumps or holds H
									// instead of deciding normally, over anything else it runs the
									// normal decision, and when the ray hits nothing neither
									// happens this frame.
									if (Physics.Raycast(transform.position + new Vector3(0, 5, 0), p13O, out hit1, (63)))
										if (hit1.collider.gameObject.tag == "Ringout")
											if (Physics.Raycast(transform.position + new Vector3(0, mm, 0), p12O, out hit2, Dis + mm / 0.01f))
											{
												hit2st = hit2.collider.gameObject.tag;
												if (hit2st == "Stage" || RootFather(hit2.collider.gameObject.transform) == FighterOpp)
												{
													if ((HitParam.Level >= 3))
													{
														StartCoroutine_Auto(UpdateFwdJFast());
													}
													else
													{
														StartCoroutine_Auto(UpdateFwdJ());
													}
												}
												else
												{
													if (Random.Range(0, 2f) > (1.5f))
													{
														StartCoroutine_Auto(UpdateJ());
													}
													else
													{
														StartCoroutine_Auto(UpdateH());
													}
												}
											}
											else
											{
												if (Random.Range(0, 2f) > (1.5f))
												{
													StartCoroutine_Auto(UpdateJ());
												}
												else
												{
													StartCoroutine_Auto(UpdateH());
												}
											}
									else
									{
										// A 280-unit ray from 50 above, angled down and back,
										// looks for Ringout; when found while either ABm
										// ringout-ready flag is false, 85% of frames jump forward
										// and the rest sidestep. The normal decision still follows
										// in the same frame.
										if (Physics.Raycast(transform.position + new Vector3(0, 50, 0), p9, out hit3, (280)))
										{
											if (hit3.collider.gameObject.tag == "Ringout" && (!ABm.Ready1RO || !ABm.Ready2RO))
											{
												hitRayblb3 = true;
												if (Random.Range(0, 10f) <= (8.5f))
												{
													if ((HitParam.Level >= 3))
													{
														StartCoroutine_Auto(UpdateFwdJFast());
													}
													else
													{
														StartCoroutine_Auto(UpdateFwdJ());
													}
												}
												else
												{
													StartCoroutine_Auto(UpdateLR());
												}
											}
											else
											{
												hitRayblb3 = false;
											}
										}
										else
										{
											hitRayblb3 = false;
										}

										// The long ray matches the rival by root object name
										// through RootFather.
										if (Physics.Raycast(transform.position + new Vector3(0, mm, 0), p12O, out hit2, Dis + mm / 0.01f))
											if (RootFather(hit2.collider.gameObject.transform) == FighterOpp)
												hitRayblb1 = true;
											else
												hitRayblb1 = false;
										else
											hitRayblb1 = false;
										// The close ray also feeds ff: from 0, one ElecObj
										// sighting raises ff to 10 and a second consecutive one
										// sets hitRayblb2. After that, six frames without one (10,
										// 8, 6, 4, 2, 0, then clear) pass before hitRayblb2 is
										// cleared.
										if (Physics.Raycast(transform.position + new Vector3(0, mm, 0), p12O, out hit, Dis + mm / 2))
										{
											if (hit.collider.gameObject.tag == "ElecObj")
											{
												if (ff >= 10)
												{
													hitRayblb2 = true;
													ff = 10;
												}
												else
												{
													ff += 10;
												}
											}
											else if (ff <= 0)
											{
												ff = 0;
												hitRayblb2 = false;
											}
											else
											{
												ff -= 2;
											}

											// hitRayblb is set only when the close ray hits the
											// rival, and is cleared otherwise.
											FighterCast = RootFather(hit.collider.gameObject.transform);
											if ((FighterCast == FighterOpp))
												hitRayblb = true;
											else
												hitRayblb = false;
										}
										else
										{
											if (ff <= 0)
											{
												ff = 0;
												hitRayblb2 = false;
											}
											else
											{
												ff -= 2;
											}
											hitRayblb = false;
										}
										// Started on every frame that gets here; actionUpdateX
										// makes copies return early while a decision runs, except
										// the hitRayblb2 branch at the top of UpdateX.
										StartCoroutine_Auto(UpdateX());
									}
								}
								else
								{
									// While HitParam.blbhit is set and blbAngleVelo is not, Level
									// 3 and above answer with H on about half the frames, clearing
									// actionblb so UpdateHXX is not blocked.
									if ((Random.Range(1f, 9f) < (5f)) && HitParam.Level >= 3)
									{
										actionblb = false;
										StartCoroutine_Auto(UpdateHXX());
									}
								}

					// While ABm.blbEnd is set and blbEndEndX is not, Idle is sent every frame.
					if (ABm.blbEnd && ABm.blbEndEndX == false)
						StopAction();
					// Sends Idle once, on the frame ABm.blb_timer turns from true to false while
					// Duration is above 0 and blbEnd is false.
					if (ABm.blbEnd == false && ABm.blb_timer == false && ABm.Duration > 0 && blbswitchtimer)
						StopAction();
					blbswitchtimer = ABm.blb_timer;
				}
				else if (gameObject.name=="FighterA")
				{
					// Same steps as the FighterB block above, for FighterA.
					if (!ABm.blbEnd)
						if ((ABm.blb_timer || ABm.Duration == 0))
							if (!HitParam.blbAngleVelo)
								if (!HitParam.blbhit)
								{
									if (Physics.Raycast(transform.position + new Vector3(0, 5, 0), p13O, out hit1, (63)))
										if (hit1.collider.gameObject.tag == "Ringout")
											if (Physics.Raycast(transform.position + new Vector3(0, mm, 0), p12O, out hit2, Dis + mm / 0.01f))
											{
												hit2st = hit2.collider.gameObject.tag;
												if (hit2st == "Stage" || RootFather(hit2.collider.gameObject.transform) == FighterOpp)
												{
													if ((HitParam.Level >= 3))
													{
														StartCoroutine_Auto(UpdateFwdJFast());
													}
													else
													{
														StartCoroutine_Auto(UpdateFwdJ());
													}
												}
												else
												{
													if (Random.Range(0, 2f) > (1.5f))
													{
														StartCoroutine_Auto(UpdateJ());
													}
													else
													{
														StartCoroutine_Auto(UpdateH());
													}
												}
											}
											else
											{
												if (Random.Range(0, 2f) > (1.5f))
												{
													StartCoroutine_Auto(UpdateJ());
												}
												else
												{
													StartCoroutine_Auto(UpdateH());
												}
											}
									else
									{
										if (Physics.Raycast(transform.position + new Vector3(0, 50, 0), p9, out hit3, (280)))
										{
											if (hit3.collider.gameObject.tag == "Ringout" && (!ABm.Ready1RO || !ABm.Ready2RO))
											{
												hitRayblb3 = true;
												if (Random.Range(0, 10f) <= (8.5f))
												{
													if ((HitParam.Level >= 3))
													{
														StartCoroutine_Auto(UpdateFwdJFast());
													}
													else
													{
														StartCoroutine_Auto(UpdateFwdJ());
													}
												}
												else
												{
													StartCoroutine_Auto(UpdateLR());
												}
											}
											else
											{
												hitRayblb3 = false;
											}
										}
										else
										{
											hitRayblb3 = false;
										}

										if (Physics.Raycast(transform.position + new Vector3(0, mm, 0), p12O, out hit2, Dis + mm / 0.01f))
											if (RootFather(hit2.collider.gameObject.transform) == FighterOpp)
												hitRayblb1 = true;
											else
												hitRayblb1 = false;
										else
											hitRayblb1 = false;
										if (Physics.Raycast(transform.position + new Vector3(0, mm, 0), p12O, out hit, Dis + mm / 2))
										{
											if (hit.collider.gameObject.tag == "ElecObj")
											{
												if (ff >= 10)
												{
													hitRayblb2 = true;
													ff = 10;
												}
												else
												{
													ff += 10;
												}
											}
											else if (ff <= 0)
											{
												ff = 0;
												hitRayblb2 = false;
											}
											else
											{
												ff -= 2;
											}

											FighterCast = RootFather(hit.collider.gameObject.transform);
											if ((FighterCast == FighterOpp))
												hitRayblb = true;
											else
												hitRayblb = false;
										}
										else
										{
											if (ff <= 0)
											{
												ff = 0;
												hitRayblb2 = false;
											}
											else
											{
												ff -= 2;
											}
											hitRayblb = false;
										}
										StartCoroutine_Auto(UpdateX());
									}
								}
								else
								{
									if ((Random.Range(1f, 9f) < (5)) && HitParam.Level >= 3)
									{
										actionblb = false;
										StartCoroutine_Auto(UpdateHXX());
									}
								}

					if (ABm.blbEnd && ABm.blbEndEndX == false)
						StopAction();
					if (ABm.blbEnd == false && ABm.blb_timer == false && ABm.Duration > 0 && blbswitchtimer)
						StopAction();
					blbswitchtimer = ABm.blb_timer;
				}

			// Facing step; an exception here, for example from a missing OppTarget or controller,
			// is caught and ignored for that frame.
			try
			{
				// While Pretended is set the fighter is not turned; the flag is remembered so the
				// first frame after it clears can snap.
				if ((HitParam.Pretended))
				{
					LastPretend = HitParam.Pretended;
					return;
				}

				lookPos = OppTarget.position - transform.position;
				// Zeroing y keeps the rotation about the vertical axis only.
				lookPos.y = 0;
				var localRotation = Quaternion.LookRotation(lookPos);
				// On the first frame after Pretended clears, the fighter faces the rival at once
				// unless HitParam.blbhit is set.
				if ((LastPretend))
				{
					LastPretend = false;
					if (!HitParam.blbhit)
					{
						transform.rotation = localRotation;
						return;
					}
				}

				// Otherwise it turns gradually, either when more than 25 units away horizontally,
				// grounded, with blbhit and blbAngleVelo clear, and in Idle, R or L, or whenever
				// BtnH is set with those two flags clear. Slerp by Time.deltaTime covers that
				// fraction of the remaining angle per frame, e.g. 0.02 s gives 2%.
				if (((lookPos.magnitude > (25)) &&
					 !HitParam.blbAngleVelo &&
					 !HitParam.blbhit &&
					 controller.isGrounded &&
					 (HitParam.BtnIdle ||
					  HitParam.BtnR ||
					  HitParam.BtnL)) ||
					(HitParam.BtnH && !HitParam.blbAngleVelo && !HitParam.blbhit))
					transform.rotation = Quaternion.Slerp(transform.rotation, localRotation, Time.deltaTime);
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Climbs parent links recursively and returns the name of the topmost ancestor, or of v itself
	/// when it has no parent; a ray hit counts as the rival only when this name equals FighterOpp.
	/// </summary>
	public virtual System.String RootFather(Transform v)
	{
		var t = null as Transform;
		t = v.parent;
		return !ReferenceEquals(t, null) ? RootFather(t) : v.name;
	}
}
