/*
 * Keeps a fighter status line on screen and updates saved progress in PlayerPrefs, with every
 * value written through DeEnCryp.Md5XSum and read back through DeEnCryp.DeMd5XXSum. Start loads
 * the fighter, user, belt level, injury thresholds and coin balance into fields and builds the GUI
 * text. It then schedules FirstDownLoad every 0.9 seconds to pay out a pending gift once, and
 * UpdateInjuredHeal every 15 seconds to count injury timers down. The per-fighter methods map the
 * eight fighter names to their own storage keys, and the later calls reuse the fields that Start
 * filled.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;

[System.Serializable]
public class NewBonus : MonoBehaviour {
	
	/// <summary>
	/// Coin balance shown in the status text. Start sets it and FirstDownLoad raises it, and each
	/// change is written back under key "23".
	/// </summary>
	public int CoinB; 
	public string User;
	/// <summary>
	/// Name of the current fighter, loaded in Start. It decides which per-fighter key the level,
	/// injury and style lookups read.
	/// </summary>
	public string Opp; 
	/// <summary>
	/// Belt level number of Opp. LevelSt turns it into a label and SaveLevel stores it.
	/// </summary>
	public int LevelX;
	public GameObject prop ;
	public GameObject guiinfo;
	public int picIndex;
	public string userID ;
	public GameObject myPic;
	/// <summary>
	/// Banner text that guiinfoB swaps with an empty string to make it blink.
	/// </summary>
	private string guiinfoBonus ;
	/// <summary>
	/// Loaded from key "09" in Start. UpdateInjuredHeal checks it for "1" to restart the heal timer
	/// of Opp from the current time.
	/// </summary>
	public string milestone_clear ;
	public int StyleCntX  = 0;
	public int InjuredCurrentLevel ; 
	public string StInjuredCurrent  = "" ;
	/// <summary>
	/// Thresholds loaded from keys "117" to "119". LevelofKOinjured compares the remaining injury
	/// counter against them in this order.
	/// </summary>
	public int Injured1 ;
	public int Injured2 ;
	public int Injured3 ;
	public  string lovecnt ;
	public  string rank ;
	
	public  GameObject firefootage;
	
	
	/// <summary>
	/// Stores a fixed level of 3 under the level key of the named fighter, which is the same key
	/// that LevelOrg reads. A name outside the eight known ones writes nothing.
	/// </summary>
	public virtual void SaveLevelBlack(  string  OppM   )  {
		var saltkey1  = 3 ; 
		var fighter  =   OppM ; 
		if(fighter == "Ms. J." )
		PlayerPrefs.SetString("29" , DeEnCryp.Md5XSum("29" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. M." )
		PlayerPrefs.SetString("28" , DeEnCryp.Md5XSum("28" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. T." )
		PlayerPrefs.SetString("26" , DeEnCryp.Md5XSum("26" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. B." )
		PlayerPrefs.SetString("14" , DeEnCryp.Md5XSum("14" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. R." )
		PlayerPrefs.SetString("75" , DeEnCryp.Md5XSum("75" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Ms. A." )
		PlayerPrefs.SetString("12" , DeEnCryp.Md5XSum("12" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. D." )
		PlayerPrefs.SetString("76" , DeEnCryp.Md5XSum("76" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Ms. I." )
		PlayerPrefs.SetString("97" , DeEnCryp.Md5XSum("97" ,  ((saltkey1).ToString()) )) ; 
		else 
		{ 
		}
	} 
	
	
	
	
	/// <summary>
	/// Stores LevelX under the level key of Opp, using the same name-to-key mapping as
	/// SaveLevelBlack and LevelOrg.
	/// </summary>
	public virtual void SaveLevel(   )  {
		var saltkey1  = LevelX ; 
		var fighter  =   Opp ; 
		if(fighter == "Ms. J." )
		PlayerPrefs.SetString("29" , DeEnCryp.Md5XSum("29" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. M." )
		PlayerPrefs.SetString("28" , DeEnCryp.Md5XSum("28" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. T." )
		PlayerPrefs.SetString("26" , DeEnCryp.Md5XSum("26" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. B." )
		PlayerPrefs.SetString("14" , DeEnCryp.Md5XSum("14" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. R." )
		PlayerPrefs.SetString("75" , DeEnCryp.Md5XSum("75" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Ms. A." )
		PlayerPrefs.SetString("12" , DeEnCryp.Md5XSum("12" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Mr. D." )
		PlayerPrefs.SetString("76" , DeEnCryp.Md5XSum("76" ,  ((saltkey1).ToString()) )) ; 
		else 
		if(fighter == "Ms. I." )
		PlayerPrefs.SetString("97" , DeEnCryp.Md5XSum("97" ,  ((saltkey1).ToString()) )) ; 
		else 
		{ 
		}
	} 
	
	
	
	
	/// <summary>
	/// Turns a level number into a belt label. Levels 1 to 3 have fixed names, and any other value
	/// becomes "B+" followed by s minus 3, so 4 gives "B+1" and 6 gives "B+3".
	/// </summary>
	public virtual   string  LevelSt(   int  s   )  {
		string st  =  "White" ;
		var level  =   s ; 
		if(level == 1 )
		st = "White" ; 
		else 
		if(level == 2 )
		st = "Green" ; 
		else 
		if(level == 3 )
		st = "Black" ; 
		else 
		if(level == 4 )
		st = "B+1" ; 
		else 
		st = ( "B+" + String.Concat(((s-3).ToString()))); 
		return  st ; 
	}
	
	
	
	
	/// <summary>
	/// Reads back the stored level text for a fighter. An unknown name returns string.Empty, which
	/// Start then passes to int.Parse.
	/// </summary>
	public virtual   string  LevelOrg(   string   opp   )  {
		string st  =  string.Empty ;
		var fighter  =   opp ; 
		if(fighter == "Ms. J." )
		st = DeEnCryp.DeMd5XXSum( ((PlayerPrefs.GetString("29") ).ToString())) ; 
		else 
		if(fighter == "Mr. M." )
		st = DeEnCryp.DeMd5XXSum( ((PlayerPrefs.GetString("28") ).ToString())) ; 
		else 
		if(fighter == "Mr. T." )
		st = DeEnCryp.DeMd5XXSum( ((PlayerPrefs.GetString("26") ).ToString())) ; 
		else 
		if(fighter == "Mr. B." )
		st = DeEnCryp.DeMd5XXSum( ((PlayerPrefs.GetString("14") ).ToString())) ; 
		else 
		if(fighter == "Mr. R." )
		st = DeEnCryp.DeMd5XXSum( ((PlayerPrefs.GetString("75") ).ToString())) ; 
		else 
		if(fighter == "Ms. A." )
		st = DeEnCryp.DeMd5XXSum( ((PlayerPrefs.GetString("12") ).ToString())) ; 
		else 
		if(fighter == "Mr. D." )
		st = DeEnCryp.DeMd5XXSum( ((PlayerPrefs.GetString("76") ).ToString())) ; 
		else 
		if(fighter == "Ms. I." )
		st = DeEnCryp.DeMd5XXSum( ((PlayerPrefs.GetString("97") ).ToString())) ; 
		else 
		{ 
		}
		return  st ; 
	}
	 	
	
	
	/// <summary>
	/// Returns the timestamp that UpdateInjuredHeal last stored for this fighter, in whole seconds
	/// since startup. An unknown name gives 0.
	/// </summary>
	public virtual   int  GetMileStone(   string   fighterOpp   )  {
		int st  =  0 ;
		var fighter  =   fighterOpp ; 
		if(fighter == "Ms. I." )
		st = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("131")))) ; 
		else 
		if(fighter == "Mr. D." )
		st = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("132")))) ; 
		else 
		if(fighter == "Ms. A." )
		st = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("133")))) ; 
		else 
		if(fighter == "Mr. R." )
		st = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("134")))) ; 
		else 
		if(fighter == "Mr. T." )
		st = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("135")))) ; 
		else 
		if(fighter == "Mr. B." )
		st = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("136")))) ; 
		else 
		if(fighter == "Ms. J." )
		st = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("137")))) ; 
		else 
		if(fighter == "Mr. M." )
		st = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("138")))) ; 
		return  st ; 
	}	 	
	
	
	/// <summary>
	/// Shows the style count only when it is above 1, so 3 gives "(3)" while 0 and 1 give an empty
	/// string.
	/// </summary>
	public virtual   string  ShowStyleCnt(   int  x   )  {
		return  x > 1 ? "("+(x)+")" : string.Empty; 
	}
	 
	 
	
	
	/// <summary>
	/// Counts the '~' separators in the decoded style data of Opp. For example, "a~b~" splits into
	/// three pieces, which gives 2.
	/// </summary>
	public virtual   int  StyleCnt(   )  {
		string styleData  = DeEnCryp.DeMd5XXSum(   DeEnCryp.DataOfFighterStyle(  Opp  )  ) ; 
		string[] xt  =  styleData.Split(("~")[0]);
		return  xt.Length -1; 
	}
	 
	
	
	/// <summary>
	/// Runs the same step for each of the eight fighters. It reads the remaining injury counter,
	/// picks a start time, subtracts the seconds elapsed since then, floors the result at 0 and
	/// stores the current time as the new stamp. Afterwards it rebuilds the status text and reloads
	/// the player picture.
	/// </summary>
	public virtual   void  UpdateInjuredHeal(   )  {
		
		int startTm   =  0 ;
		int t_injured   =  0 ;
		// Seconds since the application started, rounded. The stamps under keys "131" to "138" are
		// compared against this clock.
		int currTm   =  Mathf.RoundToInt(Time.realtimeSinceStartup) ;
		int elapsed ;
		t_injured  = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("01")))) ;
		// A pending restart for Opp makes the start time equal to now, so this pass subtracts
		// nothing. The flag is cleared in the field and under key "09", which means the blocks
		// after this one take their stamp from GetMileStone.
		if(milestone_clear == "1"  && Opp  == "Ms. I." )
		{
			startTm  =  currTm ;
			milestone_clear = "0"  ;
			PlayerPrefs.SetString("09" , DeEnCryp.Md5XSum("09" ,  (("0").ToString()) )) ; 
		}
		else
		startTm = GetMileStone("Ms. I.");
		// Example: a counter of 100, a stamp of 30 and a current time of 45 give an elapsed time
		// of 15. The code then stores 85 and a new stamp of 45. If the stamp is not below the
		// current time, neither value changes.
		elapsed   =  currTm - startTm ;
		if(elapsed  > 0 ) {
			t_injured -= elapsed ; 
			if(t_injured > 0)
			PlayerPrefs.SetString("01" , DeEnCryp.Md5XSum("01" ,  ((t_injured).ToString()) )) ; 
			else 
			PlayerPrefs.SetString("01" , DeEnCryp.Md5XSum("01" ,  (("0").ToString()) )) ; 
			// Saving the new stamp makes the next call subtract only the seconds that have passed
			// since this one.
			PlayerPrefs.SetString("131" , DeEnCryp.Md5XSum("131" ,  ((currTm).ToString()) )) ; 
		}
		t_injured = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("02")))) ;
		if(milestone_clear == "1"  && Opp  == "Mr. D." )
		{
			startTm  =  currTm ;
			milestone_clear = "0"  ;
			PlayerPrefs.SetString("09" , DeEnCryp.Md5XSum("09" ,  (("0").ToString()) )) ; 
		}
		else
		startTm = GetMileStone("Mr. D.");
		elapsed   =  currTm - startTm ;
		if(elapsed  > 0 ) {
			t_injured -= elapsed ; 
			if(t_injured > 0)
			PlayerPrefs.SetString("02" , DeEnCryp.Md5XSum("02" ,  ((t_injured).ToString()) )) ; 
			else 
			PlayerPrefs.SetString("02" , DeEnCryp.Md5XSum("02" ,  (("0").ToString()) )) ; 
			PlayerPrefs.SetString("132" , DeEnCryp.Md5XSum("132" ,  ((currTm).ToString()) )) ; 
		}
		t_injured = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("03")))) ;
		if(milestone_clear == "1"  && Opp  == "Ms. A." )
		{
			startTm  =  currTm ;
			milestone_clear = "0"  ;
			PlayerPrefs.SetString("09" , DeEnCryp.Md5XSum("09" ,  (("0").ToString()) )) ; 
		}
		else
		startTm = GetMileStone("Ms. A.");
		elapsed   =  currTm - startTm ;
		if(elapsed  > 0 ) {
			t_injured -= elapsed ; 
			if(t_injured > 0)
			PlayerPrefs.SetString("03" , DeEnCryp.Md5XSum("03" ,  ((t_injured).ToString()) )) ; 
			else 
			PlayerPrefs.SetString("03" , DeEnCryp.Md5XSum("03" ,  (("0").ToString()) )) ; 
			PlayerPrefs.SetString("133" , DeEnCryp.Md5XSum("133" ,  ((currTm).ToString()) )) ; 
		}
		t_injured = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("04")))) ;
		if(milestone_clear == "1"  && Opp  == "Mr. R." )
		{
			startTm  =  currTm ;
			milestone_clear = "0"  ;
			PlayerPrefs.SetString("09" , DeEnCryp.Md5XSum("09" ,  (("0").ToString()) )) ; 
		}
		else
		startTm = GetMileStone("Mr. R.");
		elapsed   =  currTm - startTm ;
		if(elapsed  > 0 ) {
			t_injured -= elapsed ; 
			if(t_injured > 0)
			PlayerPrefs.SetString("04" , DeEnCryp.Md5XSum("04" ,  ((t_injured).ToString()) )) ; 
			else 
			PlayerPrefs.SetString("04" , DeEnCryp.Md5XSum("04" ,  (("0").ToString()) )) ; 
			PlayerPrefs.SetString("134" , DeEnCryp.Md5XSum("134" ,  ((currTm).ToString()) )) ; 
		}
		t_injured = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("05")))) ;
		if(milestone_clear == "1"  && Opp  == "Mr. T." )
		{
			startTm  =  currTm ;
			milestone_clear = "0"  ;
			PlayerPrefs.SetString("09" , DeEnCryp.Md5XSum("09" ,  (("0").ToString()) )) ; 
		}
		else
		startTm = GetMileStone("Mr. T.");
		elapsed   =  currTm - startTm ;
		if(elapsed  > 0 ) {
			t_injured -= elapsed ; 
			if(t_injured > 0)
			PlayerPrefs.SetString("05" , DeEnCryp.Md5XSum("05" ,  ((t_injured).ToString()) )) ; 
			else 
			PlayerPrefs.SetString("05" , DeEnCryp.Md5XSum("05" ,  (("0").ToString()) )) ; 
			PlayerPrefs.SetString("135" , DeEnCryp.Md5XSum("135" ,  ((currTm).ToString()) )) ; 
		}
		t_injured = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("06")))) ;
		if(milestone_clear == "1"  && Opp  == "Mr. B." )
		{
			startTm  =  currTm ;
			milestone_clear = "0"  ;
			PlayerPrefs.SetString("09" , DeEnCryp.Md5XSum("09" ,  (("0").ToString()) )) ; 
		}
		else
		startTm = GetMileStone("Mr. B.");
		elapsed   =  currTm - startTm ;
		if(elapsed  > 0 ) {
			t_injured -= elapsed ; 
			if(t_injured > 0)
			PlayerPrefs.SetString("06" , DeEnCryp.Md5XSum("06" ,  ((t_injured).ToString()) )) ; 
			else 
			PlayerPrefs.SetString("06" , DeEnCryp.Md5XSum("06" ,  (("0").ToString()) )) ; 
			PlayerPrefs.SetString("136" , DeEnCryp.Md5XSum("136" ,  ((currTm).ToString()) )) ; 
		}
		t_injured = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("07")))) ;
		if(milestone_clear == "1"  && Opp  == "Ms. J." )
		{
			startTm  =  currTm ;
			milestone_clear = "0"  ;
			PlayerPrefs.SetString("09" , DeEnCryp.Md5XSum("09" ,  (("0").ToString()) )) ; 
		}
		else
		startTm = GetMileStone("Ms. J.");
		elapsed   =  currTm - startTm ;
		if(elapsed  > 0 ) {
			t_injured -= elapsed ; 
			if(t_injured > 0)
			PlayerPrefs.SetString("07" , DeEnCryp.Md5XSum("07" ,  ((t_injured).ToString()) )) ; 
			else 
			PlayerPrefs.SetString("07" , DeEnCryp.Md5XSum("07" ,  (("0").ToString()) )) ; 
			PlayerPrefs.SetString("137" , DeEnCryp.Md5XSum("137" ,  ((currTm).ToString()) )) ; 
		}
		t_injured = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("08")))) ;
		if(milestone_clear == "1"  && Opp  == "Mr. M." )
		{
			startTm  =  currTm ;
			milestone_clear = "0"  ;
			PlayerPrefs.SetString("09" , DeEnCryp.Md5XSum("09" ,  (("0").ToString()) )) ; 
		}
		else
		startTm = GetMileStone("Mr. M.");
		elapsed   =  currTm - startTm ;
		if(elapsed  > 0 ) {
			t_injured -= elapsed ; 
			if(t_injured > 0)
			PlayerPrefs.SetString("08" , DeEnCryp.Md5XSum("08" ,  ((t_injured).ToString()) )) ; 
			else 
			PlayerPrefs.SetString("08" , DeEnCryp.Md5XSum("08" ,  (("0").ToString()) )) ; 
			PlayerPrefs.SetString("138" , DeEnCryp.Md5XSum("138" ,  ((currTm).ToString()) )) ; 
		}
		
		
		
		// Reloads the values shown in the status suffix, then recomputes the injury label of Opp
		// from the counter that was just updated.
		lovecnt = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("171")));
		rank = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("172")));
		InjuredCurrentLevel =   LevelofKOinjured(  int.Parse(InjuredbyOpp(Opp))  )  ;
		ShowInjured();
		prop.guiText.text = Opp+" "+User+StInjuredCurrent+" ("+LevelSt( LevelX )+")"+ShowStyleCnt(StyleCntX)+"\n"+"Coins (c.): "+CoinB.ToString()+string.Empty;
		// Key "1001" receives the status text before the "Okay/Rank" line is appended, the same as
		// in Start and FirstDownLoad.
		PlayerPrefs.SetString("1001" , DeEnCryp.Md5XSum("1001" ,  ((prop.guiText.text).ToString()) )) ; 
		prop.guiText.text += "\nOkay("+lovecnt+") Rank(#"+rank+")";
		// Unlike the other keys, the picture index is parsed straight from PlayerPrefs without
		// DeMd5XXSum.
		picIndex =    System.Int32.Parse(PlayerPrefs.GetString("101").ToString());
		myPic = GameObject.Find("MyPic");
		StartCoroutine(LoadTextureIni());
		
	}
	
	
	
	/// <summary>
	/// Loads the picture file named after userID and picIndex from persistentDataPath into the
	/// guiTexture of myPic. A userID of "0" stops before anything is loaded.
	/// </summary>
	public virtual IEnumerator  LoadTextureIni(   )  {
		WWW localFile =  null;
		if(userID  == "0" )
		yield break;
		localFile = new WWW("file:///"+Application.persistentDataPath+"/BBVS_userpic/"+userID.ToString()+"_"+picIndex.ToString()+".png");
		if(File.Exists(Application.persistentDataPath+"/BBVS_userpic/"+userID.ToString()+"_"+picIndex.ToString()+".png"))
		{
			// The coroutine waits for the download only when the file exists, and it assigns the
			// texture only if the request reports no error.
			yield return localFile;
			if (localFile.error == null)
			myPic.guiTexture.texture = localFile.texture;
		}
		
		yield break;
		
	}
	
	
	
	
	/// <summary>
	/// Builds the injury part of the status line, for example " injured#2!", and leaves it empty at
	/// level 0.
	/// </summary>
	public virtual   void  ShowInjured(   )  {
		if(InjuredCurrentLevel != 0 )
		StInjuredCurrent = " injured#"+(InjuredCurrentLevel)+"!" ; 
		else 
		StInjuredCurrent = string.Empty; 
	}
	
	
	
	
	/// <summary>
	/// Maps a remaining injury counter to a level. A counter of 0 gives level 0. Otherwise the
	/// first threshold the counter does not exceed sets the level, and a counter above all three
	/// gives 0. With thresholds 10, 20 and 30, a counter of 15 gives 2 and a counter of 35 gives 0.
	/// </summary>
	public virtual   int  LevelofKOinjured(    int  x   )  {
		int i_level  =  0 ; 
		if(x!=0)
		{
			if(x>Injured1)
			{
				if(x>Injured2)
				{
					if(x>Injured3)
					i_level=0; 
					else 
					i_level=3; 
				}
				else 
				i_level=2; 
			}
			else 
			i_level=1; 
		}
		else 
		i_level=0; 
		return i_level ; 
	}
	
	
	
	
	/// <summary>
	/// Returns the decoded injury counter of a fighter from keys "01" to "08". Names outside the
	/// list return "0", which makes the injury level 0.
	/// </summary>
	public virtual   string  InjuredbyOpp(   string   fighterOpp   )  {
		string st  = "0" ;
		var fighter  =   fighterOpp ; 
		if(fighter == "Ms. I." )
		st = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("01").ToString())).ToString() ; 
		else 
		if(fighter == "Mr. D." )
		st = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("02").ToString())).ToString() ; 
		else 
		if(fighter == "Ms. A." )
		st = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("03").ToString())).ToString() ; 
		else 
		if(fighter == "Mr. R." )
		st = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("04").ToString())).ToString() ; 
		else 
		if(fighter == "Mr. T." )
		st = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("05").ToString())).ToString() ; 
		else 
		if(fighter == "Mr. B." )
		st = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("06").ToString())).ToString() ; 
		else 
		if(fighter == "Ms. J." )
		st = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("07").ToString())).ToString() ; 
		else 
		if(fighter == "Mr. M." )
		st = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("08").ToString())).ToString() ; 
		return  st ; 
	}
	

	
	
	/// <summary>
	/// This ordering matters because Opp, the thresholds and LevelX must be loaded before the
	/// status text is built, and the coin keys are rewritten only after the balance has been
	/// computed from them.
	/// </summary>
	public virtual   void  Start(   )  {
		
		
		
		

		

		// Resets keys "159", "126" and "127" to "0" at every start.
		PlayerPrefs.SetString("159" , DeEnCryp.Md5XSum("159" ,  (("0").ToString()) )) ; 
		PlayerPrefs.SetString("126" , DeEnCryp.Md5XSum("126" ,  (("0").ToString()) )) ; 
		PlayerPrefs.SetString("127" , DeEnCryp.Md5XSum("127" ,  (("0").ToString()) )) ; 
		
		
		lovecnt = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("171")));
		rank = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("172")));
		
		
		milestone_clear = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("09")));
		
		userID = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("21").ToString()));
		
		Injured1 = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("117")))) ;
		Injured2 = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("118")))) ;
		Injured3 = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("119")))) ;
		// The first repeat comes after 3 seconds and the rest every 15 seconds. The direct call at
		// the end of Start also runs it once straight away.
		InvokeRepeating("UpdateInjuredHeal", 3, 15);
		
		
		
		prop = GameObject.Find("guiProperties");
		User = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("User"))) ;
		Opp = DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("Opp"))) ;
		StyleCntX = StyleCnt();
		InjuredCurrentLevel =   LevelofKOinjured(  int.Parse(InjuredbyOpp(Opp))  )  ;
		ShowInjured();
		LevelX = int.Parse( LevelOrg(Opp) );
		// The balance is the value under "23" minus the value under "22". For example, 500 and 40
		// give 460. Afterwards "22" is set to "0" and "23" to 460, so the deduction is applied
		// only once.
		CoinB = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("23")))) ;
		CoinB -= int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("22").ToString()))) ;
		prop.guiText.text = Opp+" "+User+StInjuredCurrent+" ("+LevelSt( LevelX )+")"+ShowStyleCnt(StyleCntX)+"\n"+"Coins (c.): "+CoinB.ToString()+string.Empty;
		PlayerPrefs.SetString("1001" , DeEnCryp.Md5XSum("1001" ,  ((prop.guiText.text).ToString()) )) ; 
		prop.guiText.text += "\nOkay("+lovecnt+") Rank(#"+rank+")" ;
		PlayerPrefs.SetString("22" , DeEnCryp.Md5XSum("22" ,  (("0").ToString()) )) ; 
		PlayerPrefs.SetString("23" , DeEnCryp.Md5XSum("23" ,  ((CoinB).ToString()) )) ; 
		PlayerPrefs.SetString("122" , DeEnCryp.Md5XSum("122" ,  (("0").ToString()) )) ; 

		
		
		PlayerPrefs.SetString("19" , DeEnCryp.Md5XSum("19" ,  (("0").ToString()) )) ; 
		PlayerPrefs.SetString("17" , DeEnCryp.Md5XSum("17" ,  (("0").ToString()) )) ; 
		// ShowinfoB starts or stops the blinking bonus banner. FirstDownLoad then polls every 0.9
		// seconds until one of its branches cancels the repeat.
		ShowinfoB();
		InvokeRepeating("FirstDownLoad",  0,  00.90F);
		UpdateInjuredHeal();
	}
	
	
	
	/// <summary>
	/// When key "16" holds a positive amount, this method triggers the animation message, starts
	/// the banner blinking and enables firefootage. Otherwise it clears the banner, stops the
	/// blinking and disables firefootage.
	/// </summary>
	public virtual   void  ShowinfoB(   )  {
		if(int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("16").ToString()))) > 0 )
		{
			
			// SendMessage calls a blbrunAnistuffY method, with the argument true, on the
			// components of this same GameObject.
			gameObject.SendMessage("blbrunAnistuffY" , true ) ; 
			
			guiinfoBonus = "You have a bonus : "+DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("16").ToString()))+" coins(c.) >>";
			InvokeRepeating("guiinfoB",0,00.90F); 
			firefootage.active = true;
			
			
			
		}else
		{
			guiinfoBonus = string.Empty;
			guiinfo.guiText.text =guiinfoBonus;
			CancelInvoke("guiinfoB") ;
			firefootage.active = false;
			
			
			
		}
		
		
		
		
	}
	
	
	
	
	
	/// <summary>
	/// Maps the numbers 1 to 8 to fighter names. Any other number falls back to the same name as 1.
	/// </summary>
	public virtual   string  oppST(   int   oppInt   )  {
		string f_s = null;
		var index  =   oppInt ; 
		if(index == 1 )
		f_s = "Mr. M." ; 
		else 
		if(index == 2 )
		f_s = "Ms. J." ; 
		else 
		if(index == 3 )
		f_s = "Mr. T." ; 
		else 
		if(index == 4 )
		f_s = "Mr. B." ; 
		else 
		if(index == 5 )
		f_s = "Mr. R." ; 
		else 
		if(index == 6 )
		f_s = "Ms. A." ; 
		else 
		if(index == 7 )
		f_s = "Mr. D." ; 
		else 
		if(index == 8 )
		f_s = "Ms. I." ; 
		else 
		f_s = "Mr. M." ; 
		return  f_s ; 
	}
	
	
	
	
	
	
	
	
	

	
	
	
	/// <summary>
	/// Flag that stops FirstDownLoad from running while a previous call is still inside the method.
	/// It is cleared again at the end of each call.
	/// </summary>
	private bool blb_runFirstDownLoad =  false ;
	
	
	
	
	/// <summary>
	/// Pays out a pending gift once. It credits the coins stored under "41", may award black belts,
	/// appends messages to the log under "803", and then zeroes "20" and "204" so the gift is not
	/// paid again.
	/// </summary>
	public virtual   void  FirstDownLoad(   )  {
		int t_coins;
		if(blb_runFirstDownLoad) return   ;
		blb_runFirstDownLoad = true ; 
		// An empty or non-"1" key "20" cancels the polling. A "1" under "20" with key "60" not yet
		// "1" leaves the repeat running, so the check comes back 0.9 seconds later.
		if(PlayerPrefs.GetString("20").Trim() != string.Empty  )
		{	
			if(DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("20").ToString())) == "1" )
			{
				
				
				if(DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("60").ToString())) == "1" )
				{
					t_coins = int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("41").ToString())));
					if(t_coins  > 0 )    
					{
						
						
						// The log under key "803" grows by appending a line to its decoded current
						// content and storing it again.
						PlayerPrefs.SetString("803" , DeEnCryp.Md5XSum("803" , DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("803").ToString()))+"\n"+"BBVS gifts you "+t_coins +" coin(s)!!!" )) ; 
						
						
						// The stored gift amount is added to the coin balance.
						CoinB += t_coins;
						
						PlayerPrefs.SetString("23" , DeEnCryp.Md5XSum("23" ,  ((CoinB).ToString()) )) ; 
						prop.guiText.text = Opp+" "+User+StInjuredCurrent+" ("+LevelSt( LevelX )+")"+ShowStyleCnt(StyleCntX)+"\n"+"Coins (c.): "+CoinB.ToString()+string.Empty;
						// After the coin change, the status text and its copy under "1001" are
						// refreshed the same way as in Start.
						PlayerPrefs.SetString("1001" , DeEnCryp.Md5XSum("1001" ,  ((prop.guiText.text).ToString()) )) ; 
						prop.guiText.text += "\nOkay("+lovecnt+") Rank(#"+rank+")";
					}

					
					var BLb  =   int.Parse( DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("605").ToString())));
					// Random.Range with integers returns 1 to 10, so a value of 3 gives a 30%
					// chance and any value from 10 up always awards the belt.
					if(UnityEngine.Random.Range(1,11) <= BLb)
					{
						
						
						PlayerPrefs.SetString("803" , DeEnCryp.Md5XSum("803" , DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("803").ToString()))+"\n"+"BBVS gifts a ''BLACK BELT'' to your fighter ''"+Opp+"'' !!!" )) ; 
						// The award only raises a level below 3 and never lowers a higher one.
						if(LevelX < 3 )
						{
							LevelX = 3  ;					
							SaveLevel();
						}
					}
					
					
					
					if(BLb > 19) 
					{
						// Integer division truncates, so the count of extra black belts is (BLb -
						// 10) / 10. For example, BLb 25 gives 15 / 10 = 1 and BLb 47 gives 3. The
						// count is capped at 7, the number of other fighters, on the next lines.
						int scBL    =    Mathf.RoundToInt((BLb-10) / 10);
						int scBLrand =    0;
						string oppst   =  null;
						UnityScript.Lang.Array ary     =   new UnityScript.Lang.Array() ;
						if(scBL > 7 )scBL = 7;
						scBLrand = scBL ;					
						// Putting Opp in the list first means the current fighter is never chosen
						// again as one of the extra fighters.
						ary.Push(Opp);
						var skip =  false ;
						// The loop draws random fighters and skips names already in the list, so
						// it ends only after scBL different fighters have each been given level 3
						// by SaveLevelBlack.
						while(scBL>0)
						{
							var z_oppInt   =  UnityEngine.Random.Range(1,9);
							if(z_oppInt  == 9 )z_oppInt = 8  ;
							var z_opp   =   oppST(   z_oppInt   );

							foreach(string z_newOpp  in  ary) 
							{
								
								if(z_newOpp  == z_opp ) skip=true  ; 
								
							}
							if(!skip) {
								scBL--;
								SaveLevelBlack(  z_opp   );
								ary.Push(z_opp);
								// oppst starts as null, which concatenates as empty, so the names
								// collect with a leading space that Trim removes below.
								oppst = oppst +" "+z_opp;
								
							}else
							skip=false  ; 
							
							
						}
						PlayerPrefs.SetString("803" , DeEnCryp.Md5XSum("803" , DeEnCryp.DeMd5XXSum( (PlayerPrefs.GetString("803").ToString()))+"\n"+"  and ''BLACK BELT'' to "+(scBLrand)+" guy(s) else ("+oppst.Trim()+")"+"\n"+"  pls check in ''My Fighter'' !!!" )) ; 
					}
					
	
					
					// Zeroing "20" makes the next poll find no pending gift, and CancelInvoke
					// stops the repeat.
					PlayerPrefs.SetString("20" , DeEnCryp.Md5XSum("20" ,  (("0").ToString()) )) ; 
					PlayerPrefs.SetString("204" , DeEnCryp.Md5XSum("204" ,  (("0").ToString()) )) ; 
					CancelInvoke("FirstDownLoad");
				}
				

				
			}else
			{
				CancelInvoke("FirstDownLoad");
			}
			
		}else
		{
			CancelInvoke("FirstDownLoad");
		}
		
		
		// The guard is cleared on every path, including the paths that cancel the repeat.
		blb_runFirstDownLoad = false ;
		
	}	

	
	



	
	/// <summary>
	/// Called every 0.9 seconds by ShowinfoB. Switching between guiinfoBonus and empty text makes
	/// the banner blink.
	/// </summary>
	public virtual   void  guiinfoB(   )  {
		if( guiinfo.guiText.text == string.Empty)
		guiinfo.guiText.text = guiinfoBonus;
		else 
		guiinfo.guiText.text = string.Empty;
	}
	 

	
	public virtual   void  Main(   )  {
	}
        
}
