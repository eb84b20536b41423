/*
 * Shows the player's coins and the current opponent's level and style count, and sells coin packs
 * and level or style unlocks for that opponent. Start reads the opponent from PlayerPrefs, decodes
 * that opponent's stored level and style list, and shows or hides this button's texture according
 * to NoX. A tap runs OnMouseDown. After a short tint it either collects pending bonus coins (NoX
 * -1, DoActionX) or asks the "Unibill" object for a purchase (DoAction). DoActionBackFromStore
 * then credits the purchase, saves the coins, reports to the server through WWWRecBuy and redraws
 * the text with ShowProp. Every stored value goes through a DeEnCryp encode/decode pair keyed by
 * its PlayerPrefs key.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BonusShop : MonoBehaviour
{
	/// <summary>
	/// Selects the button's role by the branches below: -1 collects bonus coins, 0 to 4 are coin
	/// packs, 5 and 6 are level or style unlocks.
	/// </summary>
	public int NoX;
	public GameObject prop;
	public string Opp;
	public int IntLevel;
	public int amt;
	public GameObject objfollow1;
	public GameObject objfollow2;
	public bool blbRunning;	
	public int StyleCntX;
	public GameObject guistatus;
	public string RS1A;
	public string RSA;
	/// <summary>
	/// Set while WWWRecBuy is waiting on the server, so only one report runs at a time.
	/// </summary>
	public bool blb_run2;
	/// <summary>
	/// Busy flag for the press tint and the purchase or collect coroutines; OnMouseDown ignores
	/// taps while it is true.
	/// </summary>
	public bool blbRunningM;
    	
	//CONSTRUCTOR	
	public BonusShop()
	{
		IntLevel = 1;
		RS1A = "";
		RSA = "";	
	}

	//FUNCTIONS
	
	public virtual string LevelOrg(string opp)
	{		
		// Each known opponent name has its own PlayerPrefs key for its level. An unknown name
		// leaves this empty, and int.Parse in Start and ShowProp throws a FormatException on an
		// empty string.
		string jtxtxxA = "";
		string strZz1 = opp;
		if (strZz1 == "Ms. J.")
		{
			jtxtxxA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("29").ToString());
		}
		else
			if (strZz1 == "Mr. M.")
			{
				jtxtxxA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("28").ToString());
			}
			else
				if (strZz1 == "Mr. T.")
				{
					jtxtxxA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("26").ToString());
				}
				else
					if (strZz1 == "Mr. B.")
					{
						jtxtxxA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("14").ToString());
					}
					else
						if (strZz1 == "Mr. R.")
						{
							jtxtxxA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("75").ToString());
						}
						else
							if (strZz1 == "Ms. A.")
							{
								jtxtxxA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("12").ToString());
							}
							else
								if (strZz1 == "Mr. D.")
								{
									jtxtxxA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("76").ToString());
								}
								else
									if (strZz1 == "Ms. I.")
									{
										jtxtxxA = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("97").ToString());
									}
									else
									{
									}
		return jtxtxxA;
	}
	
	public virtual string ShowStyleCnt(int x)
	{
		// The count appears only above 1: x = 3 gives "(3)", while 0 or 1 gives "".
		return x > 1 ? ("(" + x.ToString()) + ")" : "";
	}
	
	public virtual int StyleCnt()
	{
		string usrPK11 = DeEnCryp.DeMd5XXSum(DeEnCryp.DataOfFighterStyle(Opp));
		// The decoded list ends every entry with "~", so splitting leaves an empty last element;
		// "0~2~3~" splits into 4 parts and counts as 3.
		string[] usrArr11 = usrPK11.Split("~"[0]);
		return System.Linq.Enumerable.ToArray(usrArr11).Length - 1;
	}
	
	public virtual void  ShowProp()
	{
		// Key "23" holds the coin total; it is re-read here so the text matches what is stored.
		amt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString()));
		StyleCntX = StyleCnt();
		IntLevel = int.Parse(LevelOrg(Opp));
		prop.guiText.text = (((((((( Opp + " (") + LevelSt(IntLevel)) + ")") + ShowStyleCnt(StyleCntX)) + "\n") + "Coins (c.): ") + amt.ToString()) + ".");
	}
	
	public virtual void  Start()
	{
		guistatus = GameObject.Find("guistatus");
		guistatus.guiText.text = "";
		Opp = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("Opp"));
		prop = GameObject.Find("guiProperties");
		if (NoX == 6)
		{
			PlayerPrefs.SetString("803", DeEnCryp.Md5XSum("803", ""));
		}
		StyleCntX = StyleCnt();
		IntLevel = int.Parse(LevelOrg(Opp));
		// Visibility rules. NoX 6 is hidden for the "Ms. J." opponent. NoX 5 is shown only for
		// that opponent and only below level 3. NoX 6 is shown for the other opponents while the
		// level is below 3 or fewer than 8 styles are owned.
		if (NoX == 6 && Opp == "Ms. J.")
		{
			gameObject.guiTexture.active = false;
		}
		if (NoX == 5 && Opp == "Ms. J.")
		{
			if (IntLevel < 3)
				gameObject.guiTexture.active = true;
			else
				gameObject.guiTexture.active = false;
		}
		if (NoX == 5 && Opp != "Ms. J.")
		{
			gameObject.guiTexture.active = false;
		}
		if (NoX == 6 && Opp != "Ms. J.")
		{
			if (IntLevel < 3 || (IntLevel >= 3 && StyleCntX < 8))
				gameObject.guiTexture.active = true;
			else
				gameObject.guiTexture.active = false;
		}
		if (NoX == -1)
		{
			ShowProp();
		}
		// A positive pending bonus under key "16" starts the collect animation on this object.
		if (NoX == -1 && int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString())) > 0)
		{
			gameObject.SendMessage("blbrunAnistuffY", (bool)true);
		}
	}

	public virtual void  SaveStyleFull()
	{
		string strZz1 = Opp;
		// Writes a full style list for the opponent. Each list holds the indices 0 to 8 with one
		// left out, so StyleCnt returns 8, matching StyleCntX = 8 in the callers. The "Ms. J."
		// opponent is skipped.
		if (strZz1 == "Ms. J.")
		{
			return;
		}
		else
			if (strZz1 == "Mr. M.")
			{
				PlayerPrefs.SetString("778", DeEnCryp.Md5XSum("778", "0~2~3~4~5~6~7~8~"));
			}
			else
				if (strZz1 == "Mr. T.")
				{
					PlayerPrefs.SetString("779", DeEnCryp.Md5XSum("779", "0~1~2~3~5~6~7~8~"));
				}
				else
					if (strZz1 == "Mr. B.")
					{
						PlayerPrefs.SetString("780", DeEnCryp.Md5XSum("780", "0~1~2~4~5~6~7~8~"));
					}
					else
						if (strZz1 == "Mr. R.")
						{
							PlayerPrefs.SetString("781", DeEnCryp.Md5XSum("781", "0~1~2~3~4~6~7~8~"));
						}
						else
							if (strZz1 == "Ms. A.")
							{
								PlayerPrefs.SetString("782", DeEnCryp.Md5XSum("782", "0~1~2~3~4~5~7~8~"));
							}
							else
								if (strZz1 == "Mr. D.")
								{
									PlayerPrefs.SetString("783", DeEnCryp.Md5XSum("783", "0~1~2~3~4~5~6~8~"));
								}
								else
									if (strZz1 == "Ms. I.")
									{
										PlayerPrefs.SetString("784", DeEnCryp.Md5XSum("784", "0~1~2~3~4~5~6~7~"));
									}
									else
									{
									}
	}

	public virtual void  SaveLevel()
	{
		string strZz1 = Opp;
		// Writes under the same per-opponent keys that LevelOrg reads, so a saved IntLevel is what
		// Start and ShowProp parse back.
		if (strZz1 == "Ms. J.")
		{
			PlayerPrefs.SetString("29", DeEnCryp.Md5XSum("29", IntLevel.ToString()));
		}
		else
			if (strZz1 == "Mr. M.")
			{
				PlayerPrefs.SetString("28", DeEnCryp.Md5XSum("28", IntLevel.ToString()));
			}
			else
				if (strZz1 == "Mr. T.")
				{
					PlayerPrefs.SetString("26", DeEnCryp.Md5XSum("26", IntLevel.ToString()));
				}
				else
					if (strZz1 == "Mr. B.")
					{
						PlayerPrefs.SetString("14", DeEnCryp.Md5XSum("14", IntLevel.ToString()));
					}
					else
						if (strZz1 == "Mr. R.")
						{
							PlayerPrefs.SetString("75", DeEnCryp.Md5XSum("75", IntLevel.ToString()));
						}
						else
							if (strZz1 == "Ms. A.")
							{
								PlayerPrefs.SetString("12", DeEnCryp.Md5XSum("12", IntLevel.ToString()));
							}
							else
								if (strZz1 == "Mr. D.")
								{
									PlayerPrefs.SetString("76", DeEnCryp.Md5XSum("76", IntLevel.ToString()));
								}
								else
									if (strZz1 == "Ms. I.")
									{
										PlayerPrefs.SetString("97", DeEnCryp.Md5XSum("97", IntLevel.ToString()));
									}
									else
									{
									}
	}
	
	public virtual string LevelSt(int s)
	{
		string lvstr1 = "White";
		int cs1139 = s;
		// 1 is White, 2 Green and 3 Black. From 4 up the label is "B+" with s - 3, so 6 gives
		// "B+3". Values below 1 also reach the last branch: 0 gives "B+-3".
		if (cs1139 == 1)
		{
			lvstr1 = "White";
		}
		else
			if (cs1139 == 2)
			{
				lvstr1 = "Green";
			}
			else
				if (cs1139 == 3)
				{
					lvstr1 = "Black";
				}
				else
					if (cs1139 == 4)
					{
						lvstr1 = "B+1";
					}
					else
					{
						lvstr1 = "B+" + ((s - 3)).ToString();
					}
	return lvstr1;
	}
	
	public virtual void  Update()
	{
		// Only a single touch that begins inside this object's guiText counts as a press.
		if (Input.touchCount == 1)
		{	
			Touch touch1 = Input.touches[0];
			if (touch1.phase == TouchPhase.Began && guiText.HitTest(touch1.position))
			{
			StartCoroutine_Auto(OnMouseDown());	
			}
		}
	}
	
	public virtual IEnumerator OnMouseDown()
	{
		Color VarColor;
		VarColor = default(Color);
		if (!blbRunningM)
		{
			if (blbRunningM)
			yield break;;
			blbRunningM = true;
			VarColor = guiTexture.color;
			guiTexture.color = Color.black;
			yield return new WaitForSeconds(0.3f);
			Object.Instantiate(Resources.Load("SndTick"), transform.position, transform.rotation);
			guiTexture.color = VarColor;
			blbRunningM = false;
			// After the tint, the bonus button collects coins and every other button starts a
			// store purchase.
			if (NoX == -1)
				StartCoroutine_Auto(DoActionX());
			else
				StartCoroutine_Auto(DoAction());
		}
	}

	public virtual void  Buyfullcustom()
	{
		// Same unlock as the NoX 6 store branch: the level is raised to at least 3 and the full
		// style list is saved, but no coins are added and no server report is sent.
		if (IntLevel < 3)
		{
			IntLevel = 3;
			SaveLevel();
		}
		if (Opp != "Ms. J.")
		{
			SaveStyleFull();
			StyleCntX = 8;
		}
		ShowProp();
	}
	
	public virtual IEnumerator WWWRecBuy(int NoXX)
	{
		string ID = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21"));
		// A report already running, or a stored player ID of "0", skips the request.
		if (blb_run2 || ID == "0")
		yield break;;
		blb_run2 = true;
		WWWForm form = null;
		form = new WWWForm();
		form.AddField("playerid", ID);
		form.AddField("my", NoXX.ToString());
		form.AddField("kt", DeEnCryp.phpEn(ID));
		RS1A = "";
		WWW w = new WWW("http://game-server.example/shop/userm.php", form);
		yield return w;
		print("w.text:" + w.text);
		RSA = w.text.Replace("\n", "");
		RSA = w.text.TrimStart();
		print("RSAo" + RSA);
		// The first four characters are the status. On "OKAY", RSA keeps what follows minus its
		// final character; for example "OKAY12X" becomes "12". Replies shorter than 5 characters
		// set the status to "-1".
		if (RSA.Length >= 5)
		{
			print("dataO: " + RSA);
			string xdA = RSA.Substring(0, 4);
			if (xdA == "OKAY")
			{
				print("OK PASSED");
				RSA = RSA.Substring(4, RSA.Length - 5);
			}
			RS1A = xdA;
		}
		else
		RS1A = "-1";
		if (RS1A == "OKAY")
		{
			print("OK UM!!!");
		}
		blb_run2 = false;
	}

	public virtual void  DoActionBackFromStore(string msg)
	{
		// NoX 5 sets the level to exactly 3. NoX 6 raises it to at least 3 and saves the full
		// style list. Both add 60 coins and hide the button for this scene.
		if (NoX == 5 || NoX == 6)
		{
			if (NoX == 5)
			{
				IntLevel = 3;
				SaveLevel();
			}
			else
			{
				if (IntLevel < 3)
				{
					IntLevel = 3;
					SaveLevel();
				}
				SaveStyleFull();
				StyleCntX = 8;
			}
			amt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString()));
			amt = amt + 60;
			PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23", amt.ToString()));
			StartCoroutine_Auto(WWWRecBuy(NoX));
			ShowProp();
			gameObject.guiTexture.active = false;
		}
		else
		{
			int amtAdd = 0;
			int cs224 = NoX;
			// Pack sizes: 0 adds 120, 1 adds 260, 2 adds 530, 3 adds 1100 and 4 adds 2300. Any
			// other NoX adds 0. With 500 coins, NoX 2 leaves 1030.
			if (cs224 == 0)
			{
				amtAdd = 120;
			}
			else
				if (cs224 == 1)
				{
					amtAdd = 260;
				}
				else
					if (cs224 == 2)
					{
						amtAdd = 530;
					}
					else
						if (cs224 == 3)
						{
							amtAdd = 1100;
						}
						else
							if (cs224 == 4)
							{
								amtAdd = 2300;
							}
			amt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString()));
			amt = amt + amtAdd;
			PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23", amt.ToString()));
			StartCoroutine_Auto(WWWRecBuy(NoX));
			ShowProp();
		}
		guistatus.guiText.text = msg;
		// Shows the store's message and passes 2 to the properties object's blink handler.
		prop.SendMessage("ActivateBlinkInSec", 2f);
	}

	public virtual IEnumerator DoAction()
	{
		// The Unibill receiver is optional. The button stays busy for 6 seconds whether or not a
		// purchase follows.
		this.blbRunningM = true;
		GameObject.Find("Unibill").SendMessage("RequestBuyTHT", this.NoX, SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(6);
		this.blbRunningM = false;
	}
		
	public virtual IEnumerator DoActionX()
	{
		blbRunningM = true;
		if (NoX == -1)
		{
			// Key "16" holds pending bonus coins. The status shows the amount even when it is 0.
			amt = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString()));
			guistatus.guiText.text = " + " + amt.ToString() + " coin(s)";
			if (amt > 0)
			{
				// Pending coins are added to the total under "23", and "16" is reset to "0" so
				// they cannot be collected twice.
				amt = amt + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("23").ToString()));
				PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23", amt.ToString()));
				PlayerPrefs.SetString("16", DeEnCryp.Md5XSum("16", "0"));
			}
			else
			{
				// Every path keeps the button busy for 3 seconds before accepting another tap.
				yield return new WaitForSeconds(3);
				blbRunningM = false;
				yield break;
			}
			ShowProp();
			prop.SendMessage("ActivateBlinkInSec", 2f);
			gameObject.SendMessage("blbrunAnistuffY", (bool)false);
			yield return new WaitForSeconds(3);
			blbRunningM = false;
			yield break;
		}
		yield return new WaitForSeconds(3);
		blbRunningM = false;
		yield break;
	}
	
	public virtual void  Main()
	{
	}
}
