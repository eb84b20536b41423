/*
 * Nested coroutine generators on AB that fill the fighter comparison panel, animate the two
 * fighter pictures and switch the control pad off. Each enumerator is a hand-written state machine
 * over _state. Yield(n, value) hands value to the coroutine runner and resumes at case n on the
 * next MoveNext. YieldDefault(1) followed by return false ends the run, and case 1 then keeps
 * returning false. All reads and writes go through the shared owner, and ControlPadOff starts
 * ShowPicFighter(true) after its own three-second wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang;

public partial class AB : MonoBehaviour
{
	internal sealed partial class ShowInfoFighterGenerator : GenericGenerator<WWW>
	{
		internal sealed partial class ShowInfoFighterEnumerator : GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			/// <summary>
			/// Runs in two passes. The default case resets the fields and may post the stats
			/// request, then suspends in state 2. State 2 parses the reply, and both paths then
			/// fall through to the panel-building code after the switch.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						// After a request error replyPrefix keeps the empty value from the reset,
						// so the OKAY block below is skipped and the panel shows the placeholder
						// values.
						if (!string.IsNullOrEmpty(request.error))
						{
							replyText = "err:" + request.error;
						}
						else
						{
							MonoBehaviour.print("w.text:" + request.text);
							replyText = request.text;
							// TrimStart with an empty array strips leading whitespace, so the
							// prefix check sees the first visible characters.
							replyText = request.text.TrimStart(new char[0]);
							// The reply needs at least 5 characters: the 4-character prefix plus
							// some data. A bare "OKAY" is treated like a bad reply because replyPrefix
							// becomes "-1".
							if (replyText.Length >= 5)
							{
								replyPrefix = replyText.Substring(0, 4);
							}
							else
							{
								replyPrefix = "-1";
							}
							if (replyPrefix == "OKAY")
							{
								replyText = replyText.Substring(4, replyText.Length - 4);
								MonoBehaviour.print("data: " + replyText);
							}
							else
							{
								MonoBehaviour.print("Invalid daata! ");
							}
						}
						// An OKAY reply must split on '~' into at least 13 fields: index 0 through
						// 12, with index 12 holding the championship text.
						if (replyPrefix == "OKAY")
						{
							replyFields = replyText.Split("~"[0]);
							eb = replyFields[0];
							replyJoined = replyFields[1];
							replyOkays = replyFields[2];
							replyRank = replyFields[3];
							ef = replyFields[4];
							eg = replyFields[5];
							eh = replyFields[6];
							ei = replyFields[7];
							ej = replyFields[8];
							ek = replyFields[9];
							el = replyFields[10];
							em = replyFields[11];
							replyChampionship = replyFields[12];
						}
						break;
					default:
						// Every field is reset at the start of each run. When no reply arrives,
						// the opponent column shows these placeholders, for example "n/a" for the
						// rank, "0" for the counts and "none" for the championship.
						panelText = string.Empty;
						captionA = null;
						joinedA = null;
						rankA = null;
						okaysA = null;
						recordA = null;
						championshipA = null;
						df = null;
						dg = null;
						dh = null;
						styleA = null;
						dj = null;
						captionB = null;
						joinedB = null;
						rankB = null;
						okaysB = null;
						recordB = null;
						championshipB = null;
						dr = null;
						ds = null;
						dt = null;
						styleB = null;
						dv = null;
						replyFields = null;
						fighterData = null;
						form = null;
						replyText = string.Empty;
						replyPrefix = string.Empty;
						eb = "n/a";
						replyJoined = string.Empty;
						replyOkays = "0";
						replyRank = "n/a";
						ef = "0";
						eg = "0";
						eh = "0";
						ei = "0";
						ej = "0";
						ek = "0";
						el = "0";
						em = "n/a";
						replyChampionship = "none";
						form = new WWWForm();
						// When the trimmed opponent id is "0", no request is sent, and the break
						// leads straight to the panel code with the placeholders.
						if (owner.OppIDSt.Trim() != "0")
						{
							form.AddField("userid", owner.OppIDSt.Trim());
							form.AddField("kt", DeEnCryp.phpEn(owner.OppIDSt.Trim()));
							request = new WWW("http://game-server.example/stats/userinfo.php", form);
							// The WWW object is yielded, so the coroutine resumes at case 2 once
							// the download has finished.
							return Yield(2, request);
						}
						break;
				}
				captionA = owner.OrgFighterNameA + " (" + owner.LevelSt(owner.LevelA) + " - " + owner.OrgFighterPlaceA + ")";
				captionB = owner.OrgFighterNameB + " (" + owner.LevelSt(owner.LevelB) + " - " + owner.OrgFighterPlaceB + ")";
				// RightControl swaps sides. Without it, the saved local stats fill the left
				// column (…A) and the opponent's reply the right one (…B). With it, the columns
				// are reversed.
				if (!owner.RightControl)
				{
					joinedA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("173"));
					// The joined value keeps at most its first 10 characters, so a 19-character
					// value shrinks to 10 and an 8-character one is left as is.
					if (joinedA.Length > 10)
					{
						joinedA = joinedA.Substring(0, 10);
					}
					rankA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("172"));
					okaysA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("171"));
					recordA = "(" + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("170")) + ") " + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("169")) + "/" + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("164")) + " - " + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("162")) + " - " + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("168")) + "/" + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("166"));
					championshipA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("160"));
					joinedB = replyJoined;
					if (joinedB.Length > 10)
					{
						joinedB = joinedB.Substring(0, 10);
					}
					rankB = replyRank;
					okaysB = replyOkays;
					// The record reads "(a) b/c - d - e/f". With ef=3, eg=10, eh=5, ei=2, ej=1 and
					// ek=0 it becomes "(3) 10/5 - 2 - 1/0". With the placeholders it is "(0) 0/0 -
					// 0 - 0/0".
					recordB = "(" + ef + ") " + eg + "/" + eh + " - " + ei + " - " + ej + "/" + ek;
					championshipB = replyChampionship;
					// Each DataOfFighterX string must split into at least 5 '~' fields. Index 3 is
					// the style shown in the panel.
					fighterData = owner.DataOfFighterX(owner.MainCharacter).Split("~"[0]);
					df = fighterData[0];
					dg = fighterData[1];
					dh = fighterData[2];
					styleA = fighterData[3];
					dj = fighterData[4];
					fighterData = owner.DataOfFighterX(owner.OppFighterSt).Split("~"[0]);
					dr = fighterData[0];
					ds = fighterData[1];
					dt = fighterData[2];
					styleB = fighterData[3];
					dv = fighterData[4];
				}
				else
				{
					joinedB = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("173"));
					if (joinedB.Length > 10)
					{
						joinedB = joinedB.Substring(0, 10);
					}
					rankB = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("172"));
					okaysB = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("171"));
					recordB = "(" + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("170")) + ") " + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("169")) + "/" + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("164")) + " - " + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("162")) + " - " + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("168")) + "/" + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("166"));
					championshipB = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("160"));
					joinedA = replyJoined;
					if (joinedA.Length > 10)
					{
						joinedA = joinedA.Substring(0, 10);
					}
					rankA = replyRank;
					okaysA = replyOkays;
					recordA = "(" + ef + ") " + eg + "/" + eh + " - " + ei + " - " + ej + "/" + ek;
					championshipA = replyChampionship;
					// In the swapped layout the local fighter's data fills the B-side fields and
					// the opponent's fills the A side.
					fighterData = owner.DataOfFighterX(owner.MainCharacter).Split("~"[0]);
					dr = fighterData[0];
					ds = fighterData[1];
					dt = fighterData[2];
					styleB = fighterData[3];
					dv = fighterData[4];
					fighterData = owner.DataOfFighterX(owner.OppFighterSt).Split("~"[0]);
					df = fighterData[0];
					dg = fighterData[1];
					dh = fighterData[2];
					styleA = fighterData[3];
					dj = fighterData[4];
				}
				panelText = "\n" + ".: FIGHTER_PLAYER INFORMATION :.";
				panelText = panelText + "\n";
				// Each row pads the shorter side by the length difference so both columns match in
				// width. Example: recordA of length 18 and recordB of length 12 takes the first
				// branch with TXTaddspace(6) after B. Equal lengths take the else branch with
				// TXTaddspaceL(0).
				if (recordA.Length > recordB.Length)
				{
					panelText = panelText + "\n" + recordA + "   .RECORD *.   " + recordB + owner.TXTaddspace(recordA.Length - recordB.Length);
				}
				else
				{
					panelText = panelText + "\n" + owner.TXTaddspaceL(recordB.Length - recordA.Length) + recordA + "   .RECORD *.   " + recordB;
				}
				if (championshipA.Length > championshipB.Length)
				{
					panelText = panelText + "\n" + championshipA + "   .CHAMPIONSHIP *.   " + championshipB + owner.TXTaddspace(championshipA.Length - championshipB.Length);
				}
				else
				{
					panelText = panelText + "\n" + owner.TXTaddspaceL(championshipB.Length - championshipA.Length) + championshipA + "   .CHAMPIONSHIP *.   " + championshipB;
				}
				if (rankA.Length > rankB.Length)
				{
					panelText = panelText + "\n" + rankA + "   .RANK *.   " + rankB + owner.TXTaddspace(rankA.Length - rankB.Length);
				}
				else
				{
					panelText = panelText + "\n" + owner.TXTaddspaceL(rankB.Length - rankA.Length) + rankA + "   .RANK *.   " + rankB;
				}
				if (okaysA.Length > okaysB.Length)
				{
					panelText = panelText + "\n" + okaysA + "   .OKAYs.   " + okaysB + owner.TXTaddspace(okaysA.Length - okaysB.Length);
				}
				else
				{
					panelText = panelText + "\n" + owner.TXTaddspaceL(okaysB.Length - okaysA.Length) + okaysA + "   .OKAYs.   " + okaysB;
				}
				if (joinedA.Length > joinedB.Length)
				{
					panelText = panelText + "\n" + joinedA + "   .JOINED.   " + joinedB + owner.TXTaddspace(joinedA.Length - joinedB.Length);
				}
				else
				{
					panelText = panelText + "\n" + owner.TXTaddspaceL(joinedB.Length - joinedA.Length) + joinedA + "   .BBVS-JOINED.   " + joinedB;
				}
				if (styleA.Length > styleB.Length)
				{
					panelText = panelText + "\n" + styleA + "   .STYLE.   " + styleB + owner.TXTaddspace(styleA.Length - styleB.Length);
				}
				else
				{
					panelText = panelText + "\n" + owner.TXTaddspaceL(styleB.Length - styleA.Length) + styleA + "   .STYLE.   " + styleB;
				}
				panelText = panelText + "\n" + "\n" + "(*) Stat from tournament joined.";
				owner.TxtResultPoint.SendMessage(string.Empty, panelText, SendMessageOptions.DontRequireReceiver);
				owner.TxtResultPoint.alignment = TextAlignment.Center;
				// With Duration 0 the panel text is written at once. Otherwise WriteText gets an
				// empty string.
				if (owner.Duration == 0)
				{
					owner.TxtResultPoint.SendMessage("WriteText", panelText, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					owner.TxtResultPoint.SendMessage("WriteText", string.Empty, SendMessageOptions.DontRequireReceiver);
				}
				// The run ends here, and any later MoveNext hits case 1.
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Stores the arguments, and each GetEnumerator call builds a new enumerator that starts from
	/// the default state.
	/// </summary>
	[Serializable]
	internal sealed class ShowPicFighterGenerator : GenericGenerator<WaitForSeconds>
	{
		internal bool showAll;

		internal AB owner;

		public ShowPicFighterGenerator(bool b, AB self_)
		{
			showAll = b;
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new ShowPicFighterEnumerator(showAll, owner);
		}

		[Serializable]
		internal sealed class ShowPicFighterEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			/// <summary>
			/// Starts at 1 on each run and is multiplied by 1.2 on every slide step.
			/// </summary>
			internal float slideSpeed;

			internal int startHeightA;

			/// <summary>
			/// Rect is a struct, so each pixelInset change is made on a copy held in one of these
			/// fields and then assigned back.
			/// </summary>
			internal Rect startInsetA;

			internal int startHeightB;

			internal Rect startInsetB;

			internal float grownHeightA;

			internal Rect grownInsetA;

			internal float grownHeightB;

			internal Rect grownInsetB;

			internal float raisedYA;

			internal Rect raisedInsetA;

			internal float raisedYB;

			internal Rect raisedInsetB;

			internal int depthA;

			internal Vector3 positionA;

			internal int depthB;

			internal Vector3 positionB;

			internal float slideXA;

			internal Rect slideInsetA;

			internal float slideXB;

			internal Rect slideInsetB;

			internal bool showAll;

			internal AB owner;

			public ShowPicFighterEnumerator(bool b, AB self_)
			{
				showAll = b;
				owner = self_;
			}

			/// <summary>
			/// The default case decides whether to show or hide. State 2 keeps growing, state 3
			/// runs after the three-second pause, and state 4 keeps sliding.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						return GrowPictures();
					case 3:
						depthA = -5;
						positionA = owner.guiPICAX.transform.position;
						// Both pictures get z -5 before sliding starts.
						positionA.z = depthA;
						owner.guiPICAX.transform.position = positionA;
						depthB = -5;
						positionB = owner.guiPICBX.transform.position;
						positionB.z = depthB;
						owner.guiPICBX.transform.position = positionB;
						// If picture A has dropped below the target height during the pause, the
						// run ends without sliding.
						if (owner.guiPICAX.guiTexture.pixelInset.height < Screen.height / 7)
						{
							YieldDefault(1);
							return false;
						}
						return SlidePictures();
					case 4:
						return SlidePictures();
					default:
						// Nothing happens unless picture A exists and both Ready1A and Ready2B are
						// set.
						if (!owner.guiPICAX)
						{
							return false;
						}
						if (!owner.Ready1A || !owner.Ready2B)
						{
							return false;
						}
						// While ControlPadX is set, the pictures are always shown, whatever
						// argument was passed.
						if (owner.ControlPadX)
						{
							showAll = true;
						}
						slideSpeed = 1f;
						if (!showAll)
						{
							// Hiding collapses both pictures to height 0 and ends at once.
							startHeightA = 0;
							startInsetA = owner.guiPICAX.guiTexture.pixelInset;
							startInsetA.height = startHeightA;
							owner.guiPICAX.guiTexture.pixelInset = startInsetA;
							startHeightB = 0;
							startInsetB = owner.guiPICBX.guiTexture.pixelInset;
							startInsetB.height = startHeightB;
							owner.guiPICBX.guiTexture.pixelInset = startInsetB;
							owner.ShowOffAllPlayer();
							YieldDefault(1);
							return false;
						}
						owner.ShowAllPlayer();
						return GrowPictures();
				}
			}

			/// <summary>
			/// Grows A by 5 pixels per step until its height reaches Screen.height / 7 (integer
			/// division), and B copies A's height and y. Example: Screen.height 720 gives a target
			/// of 102, so a picture starting at 0 stops at 105 after 21 steps.
			/// </summary>
			private bool GrowPictures()
			{
				if (owner.guiPICAX.guiTexture.pixelInset.height < Screen.height / 7)
				{
					grownHeightA = owner.guiPICAX.guiTexture.pixelInset.height + 5f;
					grownInsetA = owner.guiPICAX.guiTexture.pixelInset;
					grownInsetA.height = grownHeightA;
					owner.guiPICAX.guiTexture.pixelInset = grownInsetA;
					grownHeightB = owner.guiPICAX.guiTexture.pixelInset.height;
					grownInsetB = owner.guiPICBX.guiTexture.pixelInset;
					grownInsetB.height = grownHeightB;
					owner.guiPICBX.guiTexture.pixelInset = grownInsetB;
					// Keeps y + height at Screen.height * 0.75 + Screen.height / 7. With
					// Screen.height 700 that sum is 625, so the first step from height 0 gives
					// height 5 and y 620.
					raisedYA = Screen.height * 0.75f + Screen.height / 7 - owner.guiPICAX.guiTexture.pixelInset.height;
					raisedInsetA = owner.guiPICAX.guiTexture.pixelInset;
					raisedInsetA.y = raisedYA;
					owner.guiPICAX.guiTexture.pixelInset = raisedInsetA;
					raisedYB = owner.guiPICAX.guiTexture.pixelInset.y;
					raisedInsetB = owner.guiPICBX.guiTexture.pixelInset;
					raisedInsetB.y = raisedYB;
					owner.guiPICBX.guiTexture.pixelInset = raisedInsetB;
					return Yield(2, new WaitForSeconds(0.01f * Time.timeScale));
				}
				// Without ControlPadX the run ends once the pictures are grown. With it, a
				// three-second wait leads to state 3.
				if (!owner.ControlPadX)
				{
					YieldDefault(1);
					return false;
				}
				return Yield(3, new WaitForSeconds(3f * Time.timeScale));
			}

			/// <summary>
			/// While A's x is above Screen.width / 9, A moves left and B moves right by the same
			/// growing step: 1.2, then 1.44, then 1.728 pixels.
			/// </summary>
			private bool SlidePictures()
			{
				if (owner.guiPICAX.guiTexture.pixelInset.x > Screen.width / 9)
				{
					slideSpeed *= 1.2f;
					slideXA = owner.guiPICAX.guiTexture.pixelInset.x - slideSpeed;
					slideInsetA = owner.guiPICAX.guiTexture.pixelInset;
					slideInsetA.x = slideXA;
					owner.guiPICAX.guiTexture.pixelInset = slideInsetA;
					slideXB = owner.guiPICBX.guiTexture.pixelInset.x + slideSpeed;
					slideInsetB = owner.guiPICBX.guiTexture.pixelInset;
					slideInsetB.x = slideXB;
					owner.guiPICBX.guiTexture.pixelInset = slideInsetB;
					// The wait between steps is 0.01 seconds times Time.timeScale.
					return Yield(4, new WaitForSeconds(0.01f * Time.timeScale));
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Holds the owner, and each enumeration gets its own two-step enumerator.
	/// </summary>
	[Serializable]
	internal sealed class ControlPadOffGenerator : GenericGenerator<WaitForSeconds>
	{
		internal AB owner;

		public ControlPadOffGenerator(AB self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new ControlPadOffEnumerator(owner);
		}

		[Serializable]
		internal sealed class ControlPadOffEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal AB owner;

			public ControlPadOffEnumerator(AB self_)
			{
				owner = self_;
			}

			/// <summary>
			/// The default case turns ControlPad off, hides GuiTextPretendSwitch when it exists,
			/// and waits 3 seconds times Time.timeScale. State 2 then finishes the hand-off.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						// When RingOutNo is set, ControlPadX is not set here. ShowPicFighter then
						// only grows the pictures and skips the slide, unless ControlPadX is
						// already true.
						if (!owner.RingOutNo)
						{
							owner.ControlPadX = true;
						}
						// The picture coroutine runs on its own, and this run ends right after
						// starting it.
						owner.StartCoroutine_Auto(owner.ShowPicFighter(true));
						YieldDefault(1);
						return false;
					default:
						owner.ControlPad = false;
						if (owner.GuiTextPretendSwitch)
						{
							owner.GuiTextPretendSwitch.active = false;
						}
						return Yield(2, new WaitForSeconds(3f * Time.timeScale));
				}
			}
		}
	}

	[Serializable]
	internal sealed partial class CongratulationWinnerGenerator : GenericGenerator<WaitForSeconds>
	{
		internal AB owner;

		public CongratulationWinnerGenerator(AB self_)
		{
			owner = self_;
		}

		/// <summary>
		/// Each enumeration gets a new CongratulationWinnerEnumerator bound to the same owner.
		/// </summary>
		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new CongratulationWinnerEnumerator(owner);
		}

		[Serializable]
		internal sealed partial class CongratulationWinnerEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GameObject fu;

			internal GameObject fv;

			internal string fw;

			internal bool fx;

			internal int fy;

			internal string[] fz;

			internal string[] ga;

			internal string gb;

			internal int gc;

			internal string gd;

			internal int ge;

			internal int gf;

			internal string gg;

			internal string gh;

			internal AB owner;

			public CongratulationWinnerEnumerator(AB self_)
			{
				owner = self_;
			}
		}
	}
}
