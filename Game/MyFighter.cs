/// <summary>
/// Shows one selectable opponent portrait and its profile, injury state and healing button, reading
/// and writing the player's progress through PlayerPrefs values passed through DeEnCryp. Start
/// scales the GUI, loads the injury thresholds and, after a delay, reselects this opponent if it
/// was the stored choice. A click or touch runs OnMouseDown, which swaps in the selected texture,
/// stores the choice and rebuilds every derived field before ShowInfo and Refresh write text to
/// other objects. While selected, OnGUI offers healing, which costs two coins and lowers the injury
/// level by one. The HealthPlus flag blocks input while a timed coroutine is running.
/// </summary>
[System.Serializable]
public class MyFighter : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject? ObjFighter;
	/// <summary>
	/// Texture that marks this portrait as selected; OnGUI and OnMouseDown compare the current
	/// texture against it.
	/// </summary>
	public UnityEngine.Texture2D? O1;
	/// <summary>
	/// Key used by every opponent lookup below; names outside the eight handled ones get empty,
	/// null or "0" results.
	/// </summary>
	public string NameOpp = "Mr. M.";
	public UnityEngine.GameObject? Cam;
	public UnityEngine.GameObject? prop;
	public string? Opp;
	public string? User;
	public int IntLevel = 1;
	public UnityEngine.GameObject? guiMain;
	public UnityEngine.Texture2D? Texfighter;
	public UnityEngine.GameObject? GUIResultX;
	public UnityEngine.GUISkin? GUISkinWin;
	/// <summary>
	/// GUI scale factor set in Start and used to multiply the heal button's rectangle.
	/// </summary>
	public float SR = 1.0F;
	/// <summary>
	/// Injury level 0 to 3 from LevelofKOinjured; 0 means healthy.
	/// </summary>
	public int InjuredCurrentLevel;
	public string StInjuredCurrent = string.Empty;
	/// <summary>
	/// Ascending thresholds loaded in Start; a stored injury value at or under each one maps to
	/// level 1, 2 or 3.
	/// </summary>
	public int Injured1;
	public int Injured2;
	public int Injured3;
	/// <summary>
	/// Style count from StyleCnt; Refresh and ShowInfo read it, so OnMouseDown sets it before
	/// calling them.
	/// </summary>
	public int StyleCntX;
	/// <summary>
	/// True while a heal or money-warning coroutine runs; Update ignores touches and OnGUI ignores
	/// the button while it is set.
	/// </summary>
	public bool HealthPlus;
	public string? HeightB;
	public string? WeightB;
	public string? ReachB;
	public string? StyleB;
	public string? TrickB;

	public virtual System.Collections.IEnumerator Start()
	{
		// Screen.height / 300 is integer division, so e.g. a height of 720 gives 2 and 1200 gives
		// 4.
		SR = UnityEngine.Mathf.RoundToInt(UnityEngine.Screen.height / 300);

		// Clamps to 1..3 so one of the three skins below is always loaded; 4 and above become 3.
		if (SR == 0)
			SR = 1;
		else if (SR >= 4)
			SR = 3;

		if (SR == 1)
			GUISkinWin = (UnityEngine.GUISkin?) UnityEngine.Resources.Load("GUISkinWin");

		if (SR == 2)
			GUISkinWin = (UnityEngine.GUISkin?) UnityEngine.Resources.Load("GUISkinWin2");

		if (SR == 3)
			GUISkinWin = (UnityEngine.GUISkin?) UnityEngine.Resources.Load("GUISkinWin3");

		// Turns the skin index into the final multiplier: 1 stays 1, 2 becomes 1.5, 3 becomes 2.1.
		if (SR == 1)
			SR += (float) 0.0;
		else if (SR == 2)
			SR -= (float) 0.5;
		else
			SR -= (float) 0.9;

		guiMain = UnityEngine.GameObject.Find("fmain");
		GUIResultX = UnityEngine.GameObject.Find("GUIResult");
		User = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("User"));
		prop = UnityEngine.GameObject.Find("guiProperties");
		// int.Parse throws if the stored value is not numeric, so these keys must already hold
		// numbers.
		Injured1 = int.Parse(DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("117")));
		Injured2 = int.Parse(DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("118")));
		Injured3 = int.Parse(DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("119")));
		Opp = NameOpp;
		// After the wait, a stored choice that matches this opponent is reselected, restoring the
		// selection when the scene opens.
		yield return new UnityEngine.WaitForSeconds(1.5F);

		if (NameOpp == DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("Opp")))
			OnMouseDown();
	}

	public virtual void Update()
	{
		UnityEngine.Touch j = default(UnityEngine.Touch);

		if (HealthPlus)
			return;

		// Each touch that begins over this portrait acts like a mouse click.
		foreach (object touch in UnityEngine.Input.touches)
		{
			j = (UnityEngine.Touch) touch;
			if ((j.phase == UnityEngine.TouchPhase.Began) && this.guiTexture.HitTest(j.position))
				OnMouseDown();
		}
	}

	/// <summary>
	/// Returns the stored level text for a known opponent, or an empty string otherwise;
	/// OnMouseDown parses the result, so it must be numeric.
	/// </summary>
	public virtual string LevelOrg(string? opp)
	{
		string LevelX = string.Empty;
		string? DataOpp = opp;

		if (DataOpp == "Ms. J.")
			LevelX = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("29".ToString()).ToString());
		else if (DataOpp == "Mr. M.")
			LevelX = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("28".ToString()).ToString());
		else if (DataOpp == "Mr. T.")
			LevelX = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("26".ToString()).ToString());
		else if (DataOpp == "Mr. B.")
			LevelX = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("14".ToString()).ToString());
		else if (DataOpp == "Mr. R.")
			LevelX = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("75".ToString()).ToString());
		else if (DataOpp == "Ms. A.")
			LevelX = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("12".ToString()).ToString());
		else if (DataOpp == "Mr. D.")
			LevelX = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("76".ToString()).ToString());
		else if (DataOpp == "Ms. I.")
			LevelX = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("97".ToString()).ToString());

		return LevelX;
	}

	/// <summary>
	/// Maps a level to a belt name: 1 White, 2 Green, 3 Black, 4 "B+1", and above that "B+" plus
	/// level minus 3, e.g. 6 gives "B+3".
	/// </summary>
	public virtual string LevelSt(int s)
	{
		string Level = "White";
		int x = s;

		if (x == 1)
			Level = "White";
		else if (x == 2)
			Level = "Green";
		else if (x == 3)
			Level = "Black";
		else if (x == 4)
			Level = "B+1";
		else
			Level = "B+" + (s - 3);
		return Level;
	}

	/// <summary>
	/// Levels 1 to 3 get an injury label with a health percentage; a nonzero level outside that
	/// range leaves the previous text unchanged.
	/// </summary>
	public virtual void ShowInjured()
	{
		if (InjuredCurrentLevel != 0)
		{
			if (InjuredCurrentLevel == 1)
				StInjuredCurrent = " injured#" + InjuredCurrentLevel + "! (Health 80%)";
			else if (InjuredCurrentLevel == 2)
				StInjuredCurrent = " injured#" + InjuredCurrentLevel + "! (Health 50%)";
			else if (InjuredCurrentLevel == 3)
				StInjuredCurrent = " injured#" + InjuredCurrentLevel + "! (Health 10%)";
		}
		else
			StInjuredCurrent = string.Empty;
	}

	/// <summary>
	/// Turns a stored injury value into a level. With thresholds 10, 20, 30: 0 gives 0, 7 gives 1,
	/// 15 gives 2, 25 gives 3, and 40 falls through to 0.
	/// </summary>
	public virtual int LevelofKOinjured(int x)
	{
		int InjuredLevel = 0;
		if (x == 0)
			InjuredLevel = 0;
		else if (x <= Injured1)
			InjuredLevel = 1;
		else if (x <= Injured2)
			InjuredLevel = 2;
		else if (x <= Injured3)
			InjuredLevel = 3;
		return InjuredLevel;
	}

	/// <summary>
	/// Returns "0" for unknown opponents, which LevelofKOinjured maps to healthy.
	/// </summary>
	public virtual string InjuredbyOpp(string? fighterOpp)
	{
		string FightInjuredLevel = "0";
		string? Fighter = fighterOpp;

		if (Fighter == "Ms. I.")
			FightInjuredLevel = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("01".ToString()).ToString()).ToString();
		else if (Fighter == "Mr. D.")
			FightInjuredLevel = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("02".ToString()).ToString()).ToString();
		else if (Fighter == "Ms. A.")
			FightInjuredLevel = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("03".ToString()).ToString()).ToString();
		else if (Fighter == "Mr. R.")
			FightInjuredLevel = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("04".ToString()).ToString()).ToString();
		else if (Fighter == "Mr. T.")
			FightInjuredLevel = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("05".ToString()).ToString()).ToString();
		else if (Fighter == "Mr. B.")
			FightInjuredLevel = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("06".ToString()).ToString()).ToString();
		else if (Fighter == "Ms. J.")
			FightInjuredLevel = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("07".ToString()).ToString()).ToString();
		else if (Fighter == "Mr. M.")
			FightInjuredLevel = DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("08".ToString()).ToString()).ToString();
		return FightInjuredLevel;
	}

	/// <summary>
	/// Coins are read fresh from storage, so the line reflects any deduction made by the heal
	/// coroutine.
	/// </summary>
	public virtual void Refresh()
	{
		int MoneyB = int.Parse(DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("23".ToString()).ToString()));

		// E.g. a Green opponent with three styles and 5 coins shows the name, injury text, "
		// (Green)(3)", a newline and "Coins (c.): 5.".
		prop.guiText.text = string.Concat(Opp, StInjuredCurrent, " (", LevelSt(IntLevel), ")", ShowStyleCnt(StyleCntX), "\n", "Coins (c.): ", MoneyB.ToString(), ".");
	}

	/// <summary>
	/// Flashes the warning four times for 1.5 seconds each, then restores the text saved at the
	/// start.
	/// </summary>
	public virtual System.Collections.IEnumerator NotEnoughMoney()
	{
		const string cx = "Not enough money!";
		const string cy = "NOT ENOUGH MONEY!";

		// Set first so a second click cannot start another coroutine while this one runs.
		HealthPlus = true;

		string previousText = prop.guiText.text;
		prop.guiText.text = cx;
		yield return new UnityEngine.WaitForSeconds(1.5F);
		prop.guiText.text = cy;
		yield return new UnityEngine.WaitForSeconds(1.5F);
		prop.guiText.text = cx;
		yield return new UnityEngine.WaitForSeconds(1.5F);
		prop.guiText.text = cy;
		yield return new UnityEngine.WaitForSeconds(1.5F);
		prop.guiText.text = previousText;

		HealthPlus = false;
	}

	public virtual string ShowStyleCnt(int x)
	{
		string cnt = string.Empty;

		if (x > 1)
			cnt = string.Concat("(", x, ")");
		return cnt;
	}

	/// <summary>
	/// Counts the style entries as the number of '~' separators, e.g. "a~b~c" splits into 3 pieces
	/// and gives 2.
	/// </summary>
	public virtual int StyleCnt()
	{
		string stList = DeEnCryp.DeMd5XXSum(DeEnCryp.DataOfFighterStyle(Opp));
		string[] allst = stList.Split('~');
		int stCntStudy = allst.Length - 1;
		return stCntStudy;
	}

	public virtual string StyleExSt()
	{
		string stList = DeEnCryp.DeMd5XXSum(DeEnCryp.DataOfFighterStyle(Opp));
		string? stY3 = string.Empty;
		string[] StyleOppX = stList.Split('~');

		// Only the inner pieces are named: the first and last are skipped, so 4 pieces list
		// indices 1 and 2.
		if (StyleOppX.Length >= 3)
		{
			for (int y3 = 1; y3 <= StyleOppX.Length - 2; y3++)
			{
				// Breaks the line before the fifth entry and indents it to line up under the
				// profile text.
				if (y3 == 5)
					stY3 += "\n" + "                      ";
				stY3 += StyleNameSt(StyleOppX[y3].ToString()) + "; ";
			}
		}

		return stY3;
	}

	/// <summary>
	/// Returns null for codes outside 1 to 8; concatenating null in StyleExSt leaves only "; ".
	/// </summary>
	public virtual string StyleNameSt(string? Stylest)
	{
		string? StyleName = null;
		string? Opency = Stylest;

		if (Opency == "2")
			StyleName = "Taekwondo";
		else if (Opency == "1")
			StyleName = "Mixed";
		else if (Opency == "4")
			StyleName = "Kung-fu";
		else if (Opency == "3")
			StyleName = "Boxing";
		else if (Opency == "5")
			StyleName = "Shotokan Karate";
		else if (Opency == "6")
			StyleName = "Muay Thai";
		else if (Opency == "7")
			StyleName = "Brazilian Jiu-Jitsu";
		else if (Opency == "8")
			StyleName = "Karate";

		return StyleName;
	}

	public virtual void OnGUI()
	{
		// The heal button appears only on the selected portrait.
		if (gameObject.guiTexture.texture != O1)
		{
			return;
		}

		UnityEngine.GUI.skin = GUISkinWin;

		// GUI.Button is evaluated only when the opponent is injured, so the button is not drawn
		// otherwise; a click while HealthPlus is set does nothing.
		if ((InjuredCurrentLevel > 0) && (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - (390 * SR), 60 * SR, 250 * SR, 40 * SR), "Heal injured fighter (-2 c.)") && !HealthPlus))
		{
			int MoneyX = default(int);
			MoneyX = int.Parse(DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("23")));

			// Healing needs at least 2 coins; with 1 coin the warning runs instead.
			if ((MoneyX - 2) < 0)
				StartCoroutine(NotEnoughMoney());
			else
				StartCoroutine(OppReadyShowBloodHeal());
		}
	}

	/// <summary>
	/// Lowers the injury by one level and stores the matching threshold, so a later
	/// LevelofKOinjured lookup gives the new level: level 2 stores Injured1, which maps back to 1.
	/// </summary>
	public virtual System.Collections.IEnumerator OppReadyShowBloodHeal()
	{
		int inj = 0;
		HealthPlus = true;

		if (InjuredCurrentLevel == 1)
		{
			InjuredCurrentLevel = 0;
			inj = 0;
		}
		else if (InjuredCurrentLevel == 2)
		{
			InjuredCurrentLevel = 1;
			inj = Injured1;
		}
		else
		{
			InjuredCurrentLevel = 2;
			inj = Injured2;
		}

		UpdateFighterInjuredValue(Opp, inj);
		UpdateMileStone();
		int CoinB = default(int);
		CoinB = int.Parse(DeEnCryp.DeMd5XXSum(UnityEngine.PlayerPrefs.GetString("23")));
		CoinB -= 2;
		// The coin total is written back under the same key it was read from, so Refresh shows the
		// reduced amount.
		UnityEngine.PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23", CoinB.ToString()));
		yield return new UnityEngine.WaitForSeconds(0.9F);
		// Reselecting reloads the level from storage and redraws the profile and coin text before
		// input is re-enabled.
		OnMouseDown();
		HealthPlus = false;
	}

	/// <summary>
	/// Resets one shared value to "0" and stores the current whole seconds since startup under a
	/// key chosen by the current opponent.
	/// </summary>
	public virtual void UpdateMileStone()
	{
		UnityEngine.PlayerPrefs.SetString("09", DeEnCryp.Md5XSum("09", "0"));
		string? x = Opp;

		if (x == "Ms. I.")
			UnityEngine.PlayerPrefs.SetString("131", DeEnCryp.Md5XSum("131", UnityEngine.Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup).ToString()));
		else if (x == "Mr. D.")
			UnityEngine.PlayerPrefs.SetString("132", DeEnCryp.Md5XSum("132", UnityEngine.Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup).ToString()));
		else if (x == "Ms. A.")
			UnityEngine.PlayerPrefs.SetString("133", DeEnCryp.Md5XSum("133", UnityEngine.Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup).ToString()));
		else if (x == "Mr. R.")
			UnityEngine.PlayerPrefs.SetString("134", DeEnCryp.Md5XSum("134", UnityEngine.Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup).ToString()));
		else if (x == "Mr. T.")
			UnityEngine.PlayerPrefs.SetString("135", DeEnCryp.Md5XSum("135", UnityEngine.Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup).ToString()));
		else if (x == "Mr. B.")
			UnityEngine.PlayerPrefs.SetString("136", DeEnCryp.Md5XSum("136", UnityEngine.Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup).ToString()));
		else if (x == "Ms. J.")
			UnityEngine.PlayerPrefs.SetString("137", DeEnCryp.Md5XSum("137", UnityEngine.Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup).ToString()));
		else if (x == "Mr. M.")
			UnityEngine.PlayerPrefs.SetString("138", DeEnCryp.Md5XSum("138", UnityEngine.Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup).ToString()));
	}

	public virtual void UpdateFighterInjuredValue(string? oppx, int Injured)
	{
		string? x = oppx;

		if (x == "Ms. I.")
			UnityEngine.PlayerPrefs.SetString("01", DeEnCryp.Md5XSum("01", Injured.ToString()));
		else if (x == "Mr. D.")
			UnityEngine.PlayerPrefs.SetString("02", DeEnCryp.Md5XSum("02", Injured.ToString()));
		else if (x == "Ms. A.")
			UnityEngine.PlayerPrefs.SetString("03", DeEnCryp.Md5XSum("03", Injured.ToString()));
		else if (x == "Mr. R.")
			UnityEngine.PlayerPrefs.SetString("04", DeEnCryp.Md5XSum("04", Injured.ToString()));
		else if (x == "Mr. T.")
			UnityEngine.PlayerPrefs.SetString("05", DeEnCryp.Md5XSum("05", Injured.ToString()));
		else if (x == "Mr. B.")
			UnityEngine.PlayerPrefs.SetString("06", DeEnCryp.Md5XSum("06", Injured.ToString()));
		else if (x == "Ms. J.")
			UnityEngine.PlayerPrefs.SetString("07", DeEnCryp.Md5XSum("07", Injured.ToString()));
		else if (x == "Mr. M.")
			UnityEngine.PlayerPrefs.SetString("08", DeEnCryp.Md5XSum("08", Injured.ToString()));
	}

	/// <summary>
	/// Returns the raw stored profile string without passing it through DeEnCryp, or null for names
	/// outside the list.
	/// </summary>
	public virtual string? DataOfFighterX(string? Chac)
	{
		string? Fighter = null;
		string? x = Chac;

		if (x == "Ms. J.")
			Fighter = UnityEngine.PlayerPrefs.GetString("182");
		else if (x == "Mr. M.")
			Fighter = UnityEngine.PlayerPrefs.GetString("181");
		else if (x == "Mr. T.")
			Fighter = UnityEngine.PlayerPrefs.GetString("184");
		else if (x == "Mr. B.")
			Fighter = UnityEngine.PlayerPrefs.GetString("183");
		else if (x == "Mr. R.")
			Fighter = UnityEngine.PlayerPrefs.GetString("185");
		else if (x == "Ms. A.")
			Fighter = UnityEngine.PlayerPrefs.GetString("186");
		else if (x == "Mr. D.")
			Fighter = UnityEngine.PlayerPrefs.GetString("187");
		else if (x == "Ms. I.")
			Fighter = UnityEngine.PlayerPrefs.GetString("188");

		return Fighter;
	}

	public virtual void OnMouseDown()
	{
		// SendMessage without options needs a receiver, so Cam must have an OffSelect handler.
		Cam.SendMessage("OffSelect");

		// The texture swap, resize and stored choice happen only on the first selection; repeat
		// clicks only refresh the data.
		if (gameObject.guiTexture.texture != O1)
		{
			guiMain.SendMessage("ShowSelectedFighter", UnityEngine.SendMessageOptions.DontRequireReceiver);
			gameObject.guiTexture.texture = O1;

			// Width and left edge each grow by 20%, e.g. width 100 becomes 120 and x 50 becomes
			// 60.
			float width = gameObject.guiTexture.pixelInset.width * 1.2F;
			UnityEngine.Rect inset = gameObject.guiTexture.pixelInset;
			inset.width = width;
			gameObject.guiTexture.pixelInset = inset;

			float left = gameObject.guiTexture.pixelInset.x * 1.2F;
			inset = gameObject.guiTexture.pixelInset;
			inset.x = left;
			gameObject.guiTexture.pixelInset = inset;

			UnityEngine.PlayerPrefs.SetString("Opp", DeEnCryp.Md5XSum("Opp", NameOpp));
			guiMain.guiTexture.texture = Texfighter;
		}

		// Order matters: StyleCntX and InjuredCurrentLevel, then StInjuredCurrent via ShowInjured,
		// must be set before ShowInfo and Refresh read them.
		Opp = NameOpp;
		StyleCntX = StyleCnt();
		IntLevel = int.Parse(LevelOrg(Opp));
		InjuredCurrentLevel = LevelofKOinjured(int.Parse(InjuredbyOpp(Opp)));
		ShowInjured();
		ShowInfo();
		Refresh();
	}

	public virtual void ShowInfo()
	{
		// The profile string needs at least five '~'-separated fields or indexing throws.
		string[] DataY = DataOfFighterX(Opp).Split('~');
		HeightB = DataY[0];
		WeightB = DataY[1];
		ReachB = DataY[2];
		StyleB = DataY[3];
		TrickB = DataY[4];
		string? TextF = string.Empty;
		TextF += "''" + Opp + "'' PROFILE";
		TextF += "\n" + "  .HEIGHT       : " + HeightB;
		TextF += "\n" + "  .WEIGHT      : " + WeightB;
		TextF += "\n" + "  .REACH        : " + ReachB;
		TextF += "\n" + "  .STYLE(s)    : " + ShowStyleCnt(StyleCntX) + " " + StyleB;

		// One opponent gets fixed text instead of the learnt-styles lines.
		if (Opp != "Ms. J.")
		{
			if (StyleCntX > 1)
			{
				TextF += "\n" + "              " + "Learnt from opponent: ";
				TextF += "\n" + "                      " + StyleExSt();
			}
			else
				TextF += "\n" + "              " + "Learnt from opponent: not yet! ";
		}
		else
			TextF += "\n" + "                  " + "(never learn, J loves Taekwondo only!)";

		TextF += "\n" + "  .LEVEL         : " + LevelSt(IntLevel) + " belt.";

		// An empty injury label means level 0, so full health is shown.
		if (StInjuredCurrent.Trim() == string.Empty)
			TextF += "\n" + "  .STATUS      : GOOD HEALTH (100%)" + StInjuredCurrent;
		else
			TextF += "\n" + "  .STATUS      : " + StInjuredCurrent;

		GUIResultX.SendMessage("WriteText", TextF, UnityEngine.SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main()
	{
	}
}
