/*
 * Sets up a match scene and its on-screen panels. Start looks up scene objects by name, reads
 * stored values through DeEnCryp, sets Time.timeScale to 3 and schedules repeating calls such as
 * Finish, ShowTime and UpdateYY. SetPicZero sizes and places the two portrait textures, then
 * pushes them and the two loss overlays 5000 pixels to the left; guiPICXLossGo later scales a loss
 * overlay around its portrait and, online, starts its blink loop. The CamRec methods forward
 * commands to the replay object by SendMessage, the FX methods toggle particle emitters, and
 * GameCodeShow builds the fight information text. Finish sets the win flags once its readiness
 * conditions hold, and the OppReady methods set the per-side flags that feed those conditions.
 */
using UnityEngine;
using System.Collections;

public partial class AB: MonoBehaviour {
	/// <summary>
	/// Maps a level number to a label: 1, 2 and 3 have fixed names, and every other value becomes
	/// "B+" followed by s - 3. For example, 5 gives "B+2" and 0 gives "B+-3". Case 4 yields the
	/// same text the default branch would.
	/// </summary>
	public virtual string LevelSt(int s) {
		string strLevel; strLevel = "White";
                        switch (s) {
                                        case 1: strLevel = "White"; break;
                                        case 2: strLevel = "Green"; break;
                                        case 3: strLevel = "Black"; break;
                                        case 4: strLevel = "B+1"; break;
                                        default: strLevel = "B+" + (s - 3).ToString(); break;
                                    }
		return strLevel;
	}
	/// <summary>
	/// Returns the decoded stored value tied to one of eight fixed opponent labels, each with its
	/// own PlayerPrefs key. Any other label returns an empty string, and Start passes the result to
	/// int.Parse, which throws a FormatException on empty text.
	/// </summary>
	public virtual string LevelOrg(string opp) {
		string strName; strName = string.Empty;
                                    switch(opp) {
                                                    case "Ms. J.":
                                                                        strName = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("29").ToString());
                                                                        break;
                                                    case "Mr. M.":
                                                                        strName = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("28").ToString());
                                                                        break;
                                                    case "Mr. T.":
                                                                        strName = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("26").ToString());
                                                                        break;
                                                    case "Mr. B.":
                                                                        strName = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("14").ToString());
                                                                        break;
                                                    case "Mr. R.":
                                                                        strName = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("75").ToString());
                                                                        break;
                                                    case "Ms. A.":
                                                                        strName = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("12").ToString());
                                                                        break;
                                                    case "Mr. D.":
                                                                        strName = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("76").ToString());
                                                                        break;
                                                    case "Ms. I.":
                                                                        strName = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("97").ToString());
                                                                        break;
                                                    default:
                                                                        break;
                                                            }
		return strName;
	}
	/// <summary>
	/// Runs its main block only when guiPICAX was found. Transforms are zeroed so that pixelInset
	/// alone decides where each texture appears on screen.
	/// </summary>
	public virtual void SetPicZero() {
		Vector3 position;
		Rect inset;
		if (guiPICAX) {
			int pcX;
			pcX = 0;
			position = guiPICAX.transform.position;
			position.x = pcX;
			guiPICAX.transform.position = position;
			int pcY;
			pcY = 0;
			position = guiPICAX.transform.position;
			position.y = pcY;
			guiPICAX.transform.position = position;

			int pcXx;
			pcXx = 0;
			position = guiPICBX.transform.position;
			position.x = pcXx;
			guiPICBX.transform.position = position;
			int pcYx;
			pcYx = 0;
			position = guiPICBX.transform.position;
			position.y = pcYx;
			guiPICBX.transform.position = position;

			// Integer division comes before the 16:9 scaling. At a screen height of 720, the
			// height is 720 / 7 = 102 and the width is 102 * 16 / 9 = 181.
			int iY2 = Screen.height / 7;
			inset = guiPICAX.guiTexture.pixelInset;
			inset.height = iY2;
			guiPICAX.guiTexture.pixelInset = inset;
			int iX2 = Screen.height / 7 * 16 / 9;
			inset = guiPICAX.guiTexture.pixelInset;
			inset.width = iX2;
			guiPICAX.guiTexture.pixelInset = inset;

			int iY3 = Screen.height / 7;
			inset = guiPICBX.guiTexture.pixelInset;
			inset.height = iY3;
			guiPICBX.guiTexture.pixelInset = inset;
			int iX3 = Screen.height / 7 * 16 / 9;
			inset = guiPICBX.guiTexture.pixelInset;
			inset.width = iX3;
			guiPICBX.guiTexture.pixelInset = inset;

			// Portrait A ends 0.45 of the screen width from the left edge and portrait B starts at
			// 0.55, leaving a gap of a tenth of the width between them. At a width of 1280, A's x
			// is 576 - 181 = 395 and B's x is 704.
			float fposX1 = (float)Screen.width * 0.45f - (float)guiPICAX.guiTexture.pixelInset.width;
			inset = guiPICAX.guiTexture.pixelInset;
			inset.x = fposX1;
			guiPICAX.guiTexture.pixelInset = inset;

			float fposX2 = (float)Screen.width * 0.55f;
			inset = guiPICBX.guiTexture.pixelInset;
			inset.x = fposX2;
			guiPICBX.guiTexture.pixelInset = inset;

			// Both portraits share a baseline at three quarters of the screen height, for example
			// 540 at a height of 720.
			float fposY1 = (float)Screen.height * 0.75f;
			inset = guiPICAX.guiTexture.pixelInset;
			inset.y = fposY1;
			guiPICAX.guiTexture.pixelInset = inset;
			float fposY2 = (float)Screen.height * 0.75f;
			inset = guiPICBX.guiTexture.pixelInset;
			inset.y = fposY2;
			guiPICBX.guiTexture.pixelInset = inset;

			// Subtracting 5000 moves each portrait far off-screen while keeping its computed size
			// and y, so only x has to be raised again to show it.
			float fposX3 = (float)guiPICAX.guiTexture.pixelInset.x - 5000f;
			inset = guiPICAX.guiTexture.pixelInset;
			inset.x = fposX3;
			guiPICAX.guiTexture.pixelInset = inset;

			float fposX4 = (float)guiPICBX.guiTexture.pixelInset.x - 5000f;
			inset = guiPICBX.guiTexture.pixelInset;
			inset.x = fposX4;
			guiPICBX.guiTexture.pixelInset = inset;
		}

		if (guiPICAXLoss) {
			int pcX;
			pcX = 0;
			position = guiPICAXLoss.transform.position;
			position.x = pcX;
			guiPICAXLoss.transform.position = position;
			int pcY;
			pcY = 0;
			position = guiPICAXLoss.transform.position;
			position.y = pcY;
			guiPICAXLoss.transform.position = position;

			int pcXx;
			pcXx = 0;
			position = guiPICBXLoss.transform.position;
			position.x = pcXx;
			guiPICBXLoss.transform.position = position;
			int pcYx;
			pcYx = 0;
			position = guiPICBXLoss.transform.position;
			position.y = pcYx;
			guiPICBXLoss.transform.position = position;

			// The loss overlays are shifted from their current x rather than from a freshly
			// computed value, so every call to SetPicZero moves them another 5000 pixels left.
			float fposX3 = (float)guiPICAXLoss.guiTexture.pixelInset.x - 5000f;
			inset = guiPICAXLoss.guiTexture.pixelInset;
			inset.x = fposX3;
			guiPICAXLoss.guiTexture.pixelInset = inset;

			float fposX4 = (float)guiPICBXLoss.guiTexture.pixelInset.x - 5000f;
			inset = guiPICBXLoss.guiTexture.pixelInset;
			inset.x = fposX4;
			guiPICBXLoss.guiTexture.pixelInset = inset;
		}
	}
	/// <summary>
	/// Each call flips the overlay's y between its normal value and 2000 below it, for example 540
	/// to -1460 and back to 540. Called repeatedly, this makes the overlay blink. A y of exactly 0
	/// is treated as hidden and moves up to 2000.
	/// </summary>
	public virtual void BlinkguiPICXXLossA() {
		Rect inset;
		if (!guiPICAXLoss) return;
		if (guiPICAXLoss.guiTexture.pixelInset.y > 0) {
				float fposY2 = (float)guiPICAXLoss.guiTexture.pixelInset.y - 2000f;
				inset = guiPICAXLoss.guiTexture.pixelInset;
				inset.y = fposY2;
				guiPICAXLoss.guiTexture.pixelInset = inset;
		} else {
				float fposY2 = (float)guiPICAXLoss.guiTexture.pixelInset.y + 2000f;
				inset = guiPICAXLoss.guiTexture.pixelInset;
				inset.y = fposY2;
				guiPICAXLoss.guiTexture.pixelInset = inset;
		}
	}
	/// <summary>
	/// Mirrors BlinkguiPICXXLossA for the B-side overlay.
	/// </summary>
	public virtual void BlinkguiPICXXLossB() {
		Rect inset;
		if (!guiPICBXLoss) return;
		if (guiPICBXLoss.guiTexture.pixelInset.y > 0) {
				float fposY2 = (float)guiPICBXLoss.guiTexture.pixelInset.y - 2000f;
				inset = guiPICBXLoss.guiTexture.pixelInset;
				inset.y = fposY2;
				guiPICBXLoss.guiTexture.pixelInset = inset;
		} else {
				float fposY2 = (float)guiPICBXLoss.guiTexture.pixelInset.y + 2000f;
				inset = guiPICBXLoss.guiTexture.pixelInset;
				inset.y = fposY2;
				guiPICBXLoss.guiTexture.pixelInset = inset;
		}
	}
	/// <summary>
	/// An argument of 1 blinks the A overlay; any other value blinks B. InvokeRepeating runs in
	/// scaled time, so with Time.timeScale at 3 the 6-unit delay is 2 real seconds and the interval
	/// 0.15 * 3 = 0.45 scaled seconds is 0.15 real seconds. The interval is fixed at the timeScale
	/// current when this is called.
	/// </summary>
	public virtual void BlinkguiPICXXLossActivate(int i) {
		if (i == 1)
			InvokeRepeating("BlinkguiPICXXLossA", 6, 0.15f * Time.timeScale);
		else
			InvokeRepeating("BlinkguiPICXXLossB", 6, 0.15f * Time.timeScale);
	}
            /// <summary>
            /// Shows the loss overlay for side 1 or, for any other x, side 2, sized by Xratio and
            /// centred on that side's portrait. It stops at once if the A overlay was not found.
            /// </summary>
            public virtual IEnumerator guiPICXLossGo(int x) {
                    if(guiPICAXLoss == null)
			yield break;

                    var   Xratio = 0.0f;
                    // Xratio grows by 0.25 per injury level, so InjuredLoser 2 gives 1.40 + 0.50 =
                    // 1.90. Zero or a negative value keeps the base of 1.40.
                    if (InjuredLoser > 0) Xratio = (1.40f + (0.25f * InjuredLoser));
                                    else Xratio = 1.40f;

                                // WaitForSeconds counts scaled time, so multiplying by timeScale
                                // keeps this pause at 2.5 real seconds. If portrait A's x lies
                                // past a ninth of the screen width, meaning it is no longer at its
                                // -5000 position, a further 2 real seconds pass. This check reads
                                // portrait A for both sides.
                                yield return new WaitForSeconds(2.5f * Time.timeScale);
                                if (guiPICAX.guiTexture.pixelInset.x > Screen.width / 9)
                                    yield return new WaitForSeconds(2.0f * Time.timeScale);
                                
				if (x == 1) {
                                    guiPICAXLoss.active = true;

                                    var v0 =guiPICAXLoss.guiTexture.pixelInset;
                                     // Moving the overlay left and down by half of the extra size
                                     // keeps it centred on the portrait. With width 181 and Xratio
                                     // 1.40, x moves 0.2 * 181 = 36.2 left and the width becomes
                                     // 253.4.
                                     float fposX = guiPICAX.guiTexture.pixelInset.x - (Xratio - 1) / 2 * (float) guiPICAX.guiTexture.pixelInset.width;
                                     v0.x = fposX;
                                     guiPICAXLoss.guiTexture.pixelInset = v0;

                                    var v1 =guiPICAXLoss.guiTexture.pixelInset;
                                     float fposY = guiPICAX.guiTexture.pixelInset.y - (Xratio - 1) / 2 * (float) guiPICAX.guiTexture.pixelInset.height;
                                     v1.y = fposY;
                                     guiPICAXLoss.guiTexture.pixelInset = v1;

                                    var v2  =guiPICAXLoss.guiTexture.pixelInset;
                                     v2.height = guiPICAX.guiTexture.pixelInset.height * Xratio;
                                     guiPICAXLoss.guiTexture.pixelInset = v2;

                                    var v3  = guiPICAXLoss.guiTexture.pixelInset;
                                     v3.width = guiPICAX.guiTexture.pixelInset.width * Xratio;
                                     guiPICAXLoss.guiTexture.pixelInset = v3;
                                    // Without DontRequireReceiver, Unity reports an error if
                                    // nothing on this overlay handles RunRunRun; the B branch
                                    // passes that option.
                                    guiPICAXLoss.SendMessage("RunRunRun", true);
		} else {
                                    guiPICBXLoss.active = true;
                                    var v0  =guiPICBXLoss.guiTexture.pixelInset;
                                     float fposX = guiPICBX.guiTexture.pixelInset.x - (Xratio - 1) / 2 * (float) guiPICBX.guiTexture.pixelInset.width;
                                     v0.x = fposX;
                                     guiPICBXLoss.guiTexture.pixelInset = v0;

                                     var v1 =guiPICBXLoss.guiTexture.pixelInset;
                                      float fposY = guiPICBX.guiTexture.pixelInset.y - (Xratio - 1) / 2 * (float) guiPICBX.guiTexture.pixelInset.height;
                                     v1.y = fposY;
                                     guiPICBXLoss.guiTexture.pixelInset = v1;
                                     var v2 =guiPICBXLoss.guiTexture.pixelInset;
                                     v2.height = guiPICBX.guiTexture.pixelInset.height * Xratio;
                                     guiPICBXLoss.guiTexture.pixelInset = v2;
                                     var v3 =guiPICBXLoss.guiTexture.pixelInset;
                                     v3.width = guiPICBX.guiTexture.pixelInset.width * Xratio;
                                    guiPICBXLoss.guiTexture.pixelInset = v3;
                                    guiPICBXLoss.SendMessage("RunRunRun", true, SendMessageOptions.DontRequireReceiver);     
        }
		// The blink loop starts only when the network is not in offline mode.
		if (!PhotonNetworkofflineMode) BlinkguiPICXXLossActivate(x);
	}

// CamRec..
	public virtual void CamRecNow() {
                                // Each CamRec method forwards one command name to the replay
                                // object, and only if it was found. DontRequireReceiver keeps a
                                // missing handler silent.
                                if (EZReplayManagerX) EZReplayManagerX.SendMessage("recordX",         options: SendMessageOptions.DontRequireReceiver);
	}
	public virtual void CamRecStop() {
                                    if (EZReplayManagerX) EZReplayManagerX.SendMessage("stopX",         options: SendMessageOptions.DontRequireReceiver);
	}
	public virtual void CamRecReplay() {
		// The same message opens the replay view with true and closes it with false, as Start does
		// through CamRecReplayClose.
		if (EZReplayManagerX) EZReplayManagerX.SendMessage("OPENFROMABNOW", true, SendMessageOptions.DontRequireReceiver);
	}
	 public virtual void CamRecReplayClose() {
                                if (EZReplayManagerX) EZReplayManagerX.SendMessage("OPENFROMABNOW", false, SendMessageOptions.DontRequireReceiver);
        }
	public virtual void CamRecClose() {
                            // The 0 is boxed to object so it goes through SendMessage as the
                            // message argument.
                            if (EZReplayManagerX) EZReplayManagerX.SendMessage("switchModeTo", (object)0, options: SendMessageOptions.DontRequireReceiver);
        }

	//Weather switch
	public virtual void ActivateFX(float x) {
                                // A value of exactly 1.0 turns on light snow, except on stage
                                // "E08". Any other value turns on rain and spit instead. Nothing
                                // here turns off the emitters that are already running;
                                // DeActivateFX does that.
                                if (x == 1.0f) { if (StageSt != "E08") FXLightSnow.particleEmitter.emit = true; }
                                    else { FX_Rain.particleEmitter.emit = true; FX_Spit.particleEmitter.emit = true; }
	}
	public virtual void DeActivateFX() {
		FXLightSnow.particleEmitter.emit = false;
		FX_Rain.particleEmitter.emit = false;
		FX_Spit.particleEmitter.emit = false;
	}
	/// <summary>
	/// Only when RightControl is false does it wait 4.5 scaled seconds, 1.5 real seconds at
	/// timeScale 3, and then pass FXfloat to O1's FXWeatherX handler. Otherwise the coroutine ends
	/// at once.
	/// </summary>
	public virtual IEnumerator FXWeather() {
		if (!RightControl) {
				yield return new WaitForSeconds(4.5f);
                        O1.SendMessage("FXWeatherX", FXfloat, options: SendMessageOptions.DontRequireReceiver);
		}
	}
	public virtual void Start() {
		// int.Parse throws if the decoded value is not an integer, and that ends Start before any
		// later lookup or scheduling runs. The same holds for each stored number parsed below.
		mx = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("200")));
		StartCoroutine_Auto(WWWChamPic());
		StartCoroutine_Auto(WWWChamPic1());

                            // The chained draws give each style an equal chance. Style 1 takes
                            // 1/4, style 2 takes 3/4 * 1/3 = 1/4, style 3 takes 3/4 * 2/3 * 1/2 =
                            // 1/4, and style 4 takes the remaining 1/4. The wall texture below is
                            // loaded from resource "00" whatever style is drawn.
                            if (Random.Range(0f, 4f) > 3f) wallStyle = 1;
                                else if (Random.Range(0f, 3f) > 2f) wallStyle = 2;
                                    else if (Random.Range(0f, 2f) > 1f) wallStyle = 3;
                                    else wallStyle = 4;
		FXLightSnow = GameObject.Find("FXLightSnow");
		FX_Rain = GameObject.Find("FX_Rain");
		FX_Spit = GameObject.Find("FX_Spit");
		wall = GameObject.Find("wall");
		// Requires objects named "wall", "GUIResult", "GUItimer", "guiProperties", "GUIFIGHTERS"
		// and "GuiSpeed" to exist. GameObject.Find returns null otherwise, and the member access
		// throws.
		wall.renderer.material.mainTexture = Resources.Load("00", typeof(Texture2D)) as Texture2D;
		GuiTextPretendSwitch = GameObject.Find("GuiTextPretendSwitch");
		GameObject background = GameObject.Find("Background");
		if (background)
			Object.Destroy(background);
		StageCenter1 = GameObject.Find("CubeStageCF1");
		StageCenter2 = GameObject.Find("CubeStageCF2");
		StageCenter3 = GameObject.Find("CubeStageCF3");
		TxtResultPoint = GameObject.Find("GUIResult").guiText;
		// GUIText positions are in viewport units, so 0.015 is 1.5 percent of the screen height.
		var posYRP1 = TxtResultPoint.guiText.transform.position.y - 0.015f;
		var vRP0 = TxtResultPoint.guiText.transform.position;
			vRP0.y = posYRP1;
		TxtResultPoint.guiText.transform.position = vRP0;
		b_Like = GameObject.Find("b_Like");
		if (b_Like) {
			// For GUITexture elements, z sets drawing order, so a z of 10 draws the button above
			// lower-z GUI elements while it is shown.
			int zL = 10;
			Vector3 vLikeb = b_Like.guiTexture.transform.position;
			vLikeb.z = zL;
			b_Like.guiTexture.transform.position = vLikeb;
			b_Like.active = false;
		}
		b_Buddy = GameObject.Find("b_Buddy");
		if(b_Buddy)
			b_Buddy.active = false;

		EZReplayManagerX = GameObject.Find("EZReplayManager");
		// The replay view starts closed whenever the replay object is present.
		if(EZReplayManagerX)
			CamRecReplayClose();

		TxtGUItimer = GameObject.Find("GUItimer").guiText;
		Injured1 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("117")));
		Injured2 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("118")));
		Injured3 = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("119")));
		SecWait = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("111")));
		// Every timing measured in scaled time now passes three times faster in real time. The "*
		// Time.timeScale" factors elsewhere exist to offset this.
		Time.timeScale = 3;

		moneyfirst = false;
		prop = GameObject.Find("guiProperties");
		A = GameObject.Find("CubeA");
		B = GameObject.Find("CubeB");
		// Arguments are the first delay and the repeat interval, both in scaled time. Finish, for
		// example, runs immediately and then every 3 scaled seconds, which is once per real
		// second.
		InvokeRepeating("UpdateYY", 0.200f, 1.50f);
		InvokeRepeating("ShowTime", 2.00f, 3.00f);
		InvokeRepeating("CheckSlowMotionFunc", 3.00f, 0.90f);
		InvokeRepeating("AutoStyleControl", 1.0f, 12.0f);
		InvokeRepeating("Finish", 0, 3.0f);
		BoardObj = GameObject.Find("b_board");

		GUIFIGHTERSX = GameObject.Find("GUIFIGHTERS");
		Vector3 position = GUIFIGHTERSX.guiText.transform.position;
		position.y = GUIFIGHTERSX.guiText.transform.position.y - 0.018f;
		GUIFIGHTERSX.guiText.transform.position = position;

		GameObject guiSpeed = GameObject.Find("GuiSpeed");
		position = guiSpeed.guiText.transform.position;
		position.y = guiSpeed.guiText.transform.position.y + 0.006f;
		guiSpeed.guiText.transform.position = position;

		guiPICBX = GameObject.Find("guiPICB");
		guiPICAX = GameObject.Find("guiPICA");

		guiPICBXLoss = GameObject.Find("guiPICBLoss");
		guiPICAXLoss = GameObject.Find("guiPICALoss");
		// SetPicZero reads the four portrait fields, so it has to run after they are assigned
		// here. The loss overlays are then hidden until guiPICXLossGo activates one.
		SetPicZero();
		if (guiPICBXLoss) {
			guiPICBXLoss.active = false;
			guiPICAXLoss.active = false;
		}

		CoinB = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23")));
		// CoinA starts equal to CoinB, and Snoc is 17 times the coin count, for example 100 coins
		// give 1700.
		CoinA = CoinB;
		Snoc = CoinB * 17;
		User = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("User"));
		Opp = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));
		// An Opp value that LevelOrg does not recognise returns empty text, and this parse then
		// throws.
		IntLevel = int.Parse(LevelOrg(Opp));
		// For example, an opponent "X" at level 5 with 100 coins shows "X (B+2) / coins (c.):
		// 100".
		prop.guiText.text = Opp + " (" + LevelSt(IntLevel) + ") / coins (c.): " + CoinB.ToString() + string.Empty;
		MoneyRefresh(CoinB.ToString());
		BckUPDOWN(2);
	}
/////////// blb_END ////////////////
	public virtual void Finish() {
                                // Finish is repeated every 3 scaled seconds, but once any of Win1,
                                // Win2 or Draw is set, the guard fails. The settling block
                                // therefore runs at most once until those flags are cleared.
                                if (!Viewer && go && !blbEndEnd && Ready1 && Ready2 && cntplayers == 1 && !Win1 && !Win2 && !Draw) {
		blb_timer = false;

		// A positive Duration gives the win to side 1 when RightControl is false and to side 2
		// when it is true. Zero or a negative Duration sets both Win flags.
		if (Duration > 0) {
					if (!RightControl) { Win1 = true; Win2 = false; Draw = false; }
                                                else { Win1 = false; Win2 = true; Draw = false; }
                            }
                                else { Win1 = true; Win2 = true; Draw = false; }

	StartCoroutine_Auto(PlayClong());
	StartCoroutine_Auto(SayEnd());
					}
        }
	/// <summary>
	/// Rebuilds the GUICODE text from scratch, choosing between an online branch and an offline
	/// branch, then adds tournament details.
	/// </summary>
	public virtual void GameCodeShow() {
		var i = 0;
		int j = 0;
		GUICODEX = GameObject.Find("GUICODE");
		GUICODEX.guiText.text = string.Empty;
		j = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("17").ToString()));
		if (!PhotonNetworkofflineMode) {
					if (tournamentID > 0) gameCode = "...";
                                    // If gameCode is blank and no bonus line applies, the text
                                    // stays empty until the stage and site part is appended.
                                    if (gameCode.Trim()        != (string.Empty))
                                        GUICODEX.guiText.text = string.Empty + "FIGHT ID: " +
                                    gameCode;

                                    i = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("122").ToString()));
                                    // The else binds to the inner tournament test, so when both i
                                    // and j are zero no bonus line is written. For example,
                                    // gameCode "AB12" with j = 5, i = 3 and no tournament gives
                                    // "FIGHT ID: AB12\nBONUS: 5+3 c.".
                                    if (i > 0 || j > 0)
                                        if (TourFinalBonus       > 0 && tournamentID > 0) GUICODEX.guiText.text = string.Empty +
                                                "FIGHT ID: " + gameCode +
                                                "\n" + "BONUS: " + j +
                                                "+(" + TourFinalBonus +
                                                "*)" + "c.";
			else
				GUICODEX.guiText.text = string.Empty + "FIGHT ID: " + gameCode + "\n" + "BONUS: " + j + "+" + i
			+ " c.";
			GUICODEX.guiText.text = GUICODEX.guiText.text + string.Empty + "(" + StageSt + "/" + Site
			+ ")";
			GUICODEX.guiText.text = GUICODEX.guiText.text + "\n" + "(" + LevelSt(Level) + ")";

                                    if (FreetoFight       == "!")
                                        GUICODEX.guiText.text = GUICODEX.guiText.text + "(" + FreetoFight +
                                    ")";
                                    if (LevelUp)
                                        GUICODEX.guiText.text = GUICODEX.guiText.text + "(LEVEL-UP*)";
                            
                            }
                            else
                            {
                                    GUICODEX.guiText.text = GUICODEX.guiText.text + string.Empty + "\n" + "(" + StageSt + "/" +
                                Site + ")";
                                // The fight number counts up as k falls. With l = 5, a k of 5
                                // shows "FIGHT#1/5" and a k of 1 shows "FIGHT#5/5". l is read from
                                // a different key depending on LevelUpOff.
                                if (LevelUpOff || SeqFightOff) {
                                    
                                    var k = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("159")));
                                    int l; l = 0;
                                    if(LevelUpOff) l = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("126"))); else l = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("127")));
                                    GUICODEX.guiText.text = GUICODEX.guiText.text + "(FIGHT#" + (l -
                                k + 1).ToString() + "/" + l + ")";
                                    if (!LevelUpOff) {
                                        GUICODEX.guiText.text = GUICODEX.guiText.text + "\n";
                                        GUICODEX.guiText.text = GUICODEX.guiText.text + "(BONUS: " + j + " c.)";
                                    }
                                    else {
                                        GUICODEX.guiText.text = GUICODEX.guiText.text + "\n" + "(" + LevelSt(Level) + ")";
                                        GUICODEX.guiText.text = GUICODEX.guiText.text + "(LEVEL-UP*)";
                                         
                                    }
                                }
                            }
                            // Besides changing the text, this branch also updates the EndRoundTour
                            // and CurrentEndRoundTour fields. The stored name is wrapped in pairs
                            // of single quotes.
                            if (tournamentID > 0) {
			EndRoundTour = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("18")));
			CurrentEndRoundTour = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31")));
			GUICODEX.guiText.text = GUICODEX.guiText.text + " TOUR." + "'" + "'"
			+ DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("95")) + "'" + "'" + " FIGHT#"
			+ CurrentEndRoundTour.ToString() + "/" + EndRoundTour.ToString();
		}
		Watchface();
	}
	/// <summary>
	/// An argument of exactly 1.0 marks side 1; every other value marks side 2. The OppReady
	/// handlers below all follow this rule.
	/// </summary>
	public virtual void OppReadyNow(float x) {
		if (x == 1.0f) Ready1 = true; else Ready2 = true;
	}
	public virtual void InjuredLoserNow(int x) { InjuredLoser = x; }
	public virtual void OppReadyNowFight(float x) {
		if (x == 1.0f) Ready1A = true; else Ready2B = true;
		// Each call adds another repeating StageCenterBlink, every 0.3 scaled seconds, or 0.1 real
		// seconds at timeScale 3.
		InvokeRepeating("StageCenterBlink", 0, 0.1f * Time.timeScale);
	}
	public virtual void OppReadyShowBloodNow(float x) {
		if (x == 1.0f) blbShowBlood1 = true; else blbShowBlood2 = true;
	}
	public virtual void OppReadyShowInfoNow(float x) {
		if (x == 1.0f) blbShowInfo1 = true; else blbShowInfo2 = true;
	}
	public virtual void OppReadyShowLightNow(float x) {
		if (x == 1.0f) Ready1Light = true; else Ready2Light = true;
	}
	public virtual void OppReadyShowNoRingoutNow(float x) {
		if (x == 1.0f) Ready1RO = true; else Ready2RO = true;
		// ShowAllPlayer runs on every call, after the flag for that side is set.
		ShowAllPlayer();
	}
}
