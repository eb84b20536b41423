/*
 * Shows Facebook and Twitter share buttons for a selected screenshot and reports their progress.
 * UpLoadSSFileNameSocialNet sets filename, which turns on both the status text and the buttons. A
 * Facebook share first asks a sibling component, through the UploadToSN message, to upload the
 * file, and calls ShareWithImage only when blbUpLoadDONESN comes back. Twitter shares the local
 * file directly. Both services report to onUpdateReturn, which clears the running state and
 * updates a stored share counter.
 */
using UnityEngine;
using System;

public class UniShareTht : MonoBehaviour
{	 
  public GUIText debugText;
	private int prc = 0;
	private bool shouldStopTimer = false;
	public GUISkin GUISkinWin;
	private bool blbrunning = false;
			private bool blbrunoff = false;
	string url = "http://page.example/BlackBeltVS";
	string imgUrl = "http://game.example/ss/2c468ba923287315684fbff0f912ecccss_2013-11-09_11-57-37.png";
	string imgPath = "cham0.jpg";
	string template;
	string st = string.Empty;
	public float SR = 1;
	public string m_LocalFileName = string.Empty;
	public string status_x = string.Empty;
	string text = string.Empty;
	public string filename = string.Empty;
	
	void Start ()
	{
		// Integer division picks a scale step. A height of 720 gives 2, loads GUISkinWin2 and ends
		// as SR 1.5, while 1080 gives 3 and SR 2.1. A height of 1500 gives 5, which is clamped to
		// 3, and anything under 300 gives 0, which is raised to 1.
		SR = Mathf.RoundToInt(Screen.height / 300);
		if(SR == 0) SR = 1; else if(SR >= 4) SR = 3;
		if(SR == 1) this.GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");
		if(SR == 2) this.GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");
		if(SR == 3) this.GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");	
		if(SR == 1) {
	    } else if(SR == 2) {
			SR = SR - 0.5F;
		} else {
			SR = SR - 0.9F;
		}		
		
		// prc holds the decoded share counter, and Update shows the bonus hint while it is below
		// 5.
		prc = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("245")));
			template = "My fight {0}on ''Black Belt VS''! \nPlay on iOS/Android/WinPhone8 \n:http://page.example/BlackBeltVS:";

		Facebook.instance.OnCallBack += this.onUpdateReturn;
		 Twitter.instance.OnCallBack += this.onUpdateReturn;
	}
	void Update()
	{
		// Nothing is shown until a screenshot is selected, or while OffShowFileUni has hidden this
		// view.
		if(filename == string.Empty || blbrunoff == true)
		  {
			debugText.text = string.Empty;
			return;
		  }
		
		
		debugText.text = status_x + "\n(!): Pls login first (tap ''Share''), and then tap again";
		if(prc < 5) debugText.text = debugText.text + "\n(successful share +5c./photo)";
	}
	
	void OffShowFileUni(string x)
	{  if(x == "1") blbrunoff = true; else blbrunoff = false;
	}
	/// <summary>
	/// Marks a share as running and tells sibling components, through OffShowFile and
	/// OffShowFileSS, to hide their views; false shows them again.
	/// </summary>
	void blbrunF(bool tf)
	{
		if(tf == true)
		  {
			gameObject.SendMessage("OffShowFile", "1", SendMessageOptions.DontRequireReceiver); gameObject.SendMessage("OffShowFileSS", "1", SendMessageOptions.DontRequireReceiver);
            blbrunning = true;
		  } else
          {
			gameObject.SendMessage("OffShowFile", "0", SendMessageOptions.DontRequireReceiver); gameObject.SendMessage("OffShowFileSS", "0", SendMessageOptions.DontRequireReceiver);
            blbrunning = false;
		  }

	}
	/// <summary>
	/// Called back after the screenshot upload succeeds, when m_LocalFileName already holds the
	/// remote address set in OnGUI.
	/// </summary>
	public void blbUpLoadDONESN() 
	{ 
		status_x = "Writting on FaceBook...";
		Facebook.instance.ShareWithImage(text,string.Empty,string.Empty,string.Empty, string.Empty, m_LocalFileName);
		
	}
	public void blbUpLoadErrSN() 
    { 
		status_x = "Error while uploading! No connection?"; blbrunF(false);
		
	}
	public void OnGUI()
	{
		GUI.skin = GUISkinWin;
        
           // Returning before BeginArea keeps the layout groups balanced, and each later early
           // return closes the area first.
           if(filename == string.Empty || blbrunoff == true) return;
		   
		      GUILayout.BeginArea(new Rect(Screen.width/4,2*SR,800*SR,300*SR));

	         if(Facebook.instance.IsBinded)
                 st = "Share on FaceBook";
             else
                 st = "Share on FaceBook(!)";

    if (GUI.Button(new Rect(130*SR,0, 50*SR+110*SR, 60*SR), st))
    {
		if(blbrunning == true) {GUILayout.EndArea(); return;}

		
		status_x = string.Empty;
        if (Facebook.instance.IsBinded)
		  {
			status_x = "Working, please wait a moment...";
			text = string.Format (template, string.Empty);
			// The UploadToSN handler in UpLoadPicSS starts a coroutine that first yields on
			// reading the file, so the remote name below is assigned before blbUpLoadDONESN can
			// arrive.
			gameObject.SendMessage ("UploadToSN",SendMessageOptions.DontRequireReceiver);
			
			// Uses the same hash-plus-filename form that UpLoadPicSS gives its temporary upload
			// copy.
			m_LocalFileName = "http://game.example/ss/" + DeEnCryp.Md5Sum(filename + DeEnCryp.DeviceID()) + filename; 
			blbrunF(true);
		  }
		else
          {
			status_x = "Authorizing, please wait a moment...";
			Facebook.instance.Authorize();
			status_x = string.Empty;
		  }
    }

	        if(Facebook.instance.IsBinded  && GUI.Button(new Rect(130*SR-100*SR,60*SR, 100*SR, 35*SR), "Logout FB"))
            {
			   if(blbrunning == true) {GUILayout.EndArea(); return;}
			   
               Facebook.instance.Logout();
            }
			
	         if(Twitter.instance.IsBinded)
			     st = "Share on Twitter";
		     else
		         st = "Share on Twitter(!)";


    if (GUI.Button(new Rect(130*SR+180*SR,0, 160*SR, 60*SR), st))
    {
		if(blbrunning == true) {GUILayout.EndArea(); return;}


		status_x = string.Empty;
        if (Twitter.instance.IsBinded)
		   {
			text = string.Format (template, string.Empty);
			status_x = "Working, please wait a moment...";
			// Twitter takes the local screenshot path directly, with no upload step.
			m_LocalFileName = Application.persistentDataPath + "/BBVS_screenshots/" + filename;
			Twitter.instance.ShareWithImage(text, m_LocalFileName);
			blbrunF(true);
		   }
		else
           {
			status_x = "Authorizing, please wait a moment...";
			Twitter.instance.Authorize();
			status_x = string.Empty;
		   }
		
    }

	         if(Twitter.instance.IsBinded && GUI.Button(new Rect(130*SR+180*SR+160*SR,60*SR , 100*SR, 35*SR), "Logout TW"))
                {
			   if(blbrunning == true) {GUILayout.EndArea(); return;}

                   Twitter.instance.Logout();
                }

			GUILayout.EndArea();
	}
	
	public void UpLoadSSFileNameSocialNet(string xst)
	{
	  filename = xst;
	}
	
	public void onUpdateReturn(UniShare.ResponseResult res) 
	{
		this.shouldStopTimer = true;
		// This local text hides the field, so the shared message stays unchanged; it joins the
		// result type with at most 100 characters of description.
		string text = res.returnType.ToString();
		
		if(!string.IsNullOrEmpty(res.description))
                if(res.description.Length > 100) 
		            text = text + res.description.Substring(0, 100);
					else
                    text = text + res.description;
					
		   blbrunF(false); 
		
		// The test is case-sensitive: any result containing SUCCESS and not lowercase error counts
		// as a success.
		if(text.Contains("SUCCESS") && !text.Contains("error"))
		  {
			  status_x = "DONE SUCCESSFULLY.";
			  
			  // Decodes, increments and re-stores the counter. If it was 4 it becomes 5 and earns
			  // the bonus; if it was 5 it becomes 6 and earns none.
			  PlayerPrefs.SetString("245", DeEnCryp.Md5XSum("245", (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("245"))) + 1).ToString()));
		      prc = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("245")));
			  if(prc <= 5)
			    {
				status_x = status_x + " (you have got a bonus +5 c.!)";
				  PlayerPrefs.SetString("16", DeEnCryp.Md5XSum("16", (5 + int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString()))).ToString()));
			  }
		  }
		else 
		  status_x = "FAILED, NO CONNECTION?";
	}
	  
}
