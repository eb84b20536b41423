/*
 * Lets the player save a draft picture as a numbered user picture on a server. Start reads the
 * user id and the current picture index and deletes any leftover draft. OnGUI shows a Save button
 * while a draft exists, and pressing it copies the draft to the next index and starts two steps in
 * turn. UploadFileCo posts the file, and WWWUpdatePicField then records the new picture name. Each
 * step sets its own flags, which OnGUI reconciles on every pass, raising the index when both
 * succeed.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class UpLoadPic : MonoBehaviour
{
	private string m_LocalFileName;
	private string m_LocalFileName1;
	public bool blbUpLoadErr = false;
	public  bool blbUpLoadErr1 = false;
	public  bool blbBtnUpLoad = false;	
	public  bool blbBtnUpLoad1 = false;	
	public  bool blbUpLoadDONE = true;	 
	public  bool blbUpLoadDONE1 = true;
	public  bool blbFileUpicExists = false;
	public string Pic;
	public string userID;
	public int picIndex;
    public GUISkin GUISkinWin;
    private  bool TakePhoto = false;
	private string RS = string.Empty;
	private  bool msgerr = false;
	public  bool msgok = false;
	private bool msgrunning = false;
	private string m_URL = "http://upload.example/bb/ulpu.php";
	private string RS1 = string.Empty;
	    public float SR = 1;
	
	
	void Start () {
	        // This is the same scale step as the other GUI components: Screen.height / 300 clamped
	        // to 1–3, after which 2 becomes 1.5 and 3 becomes 2.1.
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
	
		userID = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21").ToString());
		picIndex = int.Parse(PlayerPrefs.GetString("101"));
		
		
	    string mFileName = string.Empty;
		// A draft for the current index, such as U_3x.png for index 3, is removed at start.
		mFileName = Application.persistentDataPath + "/BBVS_userpic/" + userID.ToString() + "_" + picIndex.ToString() + "x" + ".png";
		 
		if (File.Exists (mFileName)) File.Delete (mFileName);
	}
	
	/// <summary>
	/// The second step, started only after the file upload succeeds. With index 3 it sends pic
	/// U_4.png, which matches the file name copied before the upload.
	/// </summary>
	IEnumerator WWWUpdatePicField() 
	{
            Pic = userID + "_" + (picIndex+1).ToString() + ".png";
			WWWForm form = new WWWForm();
			form.AddField("id", userID.Trim());
			form.AddField("pic", Pic);
			form.AddField("kt", DeEnCryp.phpEn(userID.Trim()));
		WWW w = new WWW("http://upload1.example/bb/loginEditPic.php",form);
			yield return w;

		if (!string.IsNullOrEmpty (w.error)) {
			print ("err:" + w.error);
			RS = "err:" + w.error;
		} else {
				print("w.text:" + w.text);
			
			   RS = w.text; 
                // Leading whitespace is trimmed and only the first two characters are tested. A
                // reply of "  OK saved" passes, while a one-character reply or any other prefix
                // sets blbUpLoadErr1.
                RS = w.text.TrimStart();
                print("dataO: " + RS);
			    int RSLength = RS.Length;	
			    if(RSLength >= 2) 
	              { String RSLeft = RS.Substring( 0, 2) ;
				   if(RSLeft == "OK") 
				     { RS1 = RS.Substring( 0, 2 );
                       print("RS1:" + RS1); }
				   else
				     { RS1 = RS; }
				  } else
                     {RS1 = RS;}
				   if(RS1 == "OK") 
					   {
                         print("OK PASSED");
						 blbBtnUpLoad1 = true;
						 blbUpLoadErr1 = false;
					   }  
				   else 
					   {
					     print("Invalid user! " + RS);
						 blbUpLoadErr1 = true;
						 blbBtnUpLoad1 = false;
					   }
			
		}
	   
	    // Done is set on success and on failure alike, so OnGUI can offer Save again once the
	    // first step is also done.
	    blbUpLoadDONE1 = true;
	}


    /// <summary>
    /// Reads m_LocalFileName through a file URL, re-encodes its texture as PNG and writes it to
    /// userID.png in the same folder.
    /// </summary>
    IEnumerator SavePicLocal() 
    { 
	    WWW localFile = new WWW("file:///" + m_LocalFileName); 
	  
        yield return localFile;


        Texture2D picMe = localFile.texture;
        byte[] bytes = picMe.EncodeToPNG ( );

        string filename = Application.persistentDataPath + "/BBVS_userpic/" + userID + ".png";
        File.WriteAllBytes ( filename, bytes );
		    print("Luu file xuong local OK"); 
    }
	
		  IEnumerator UploadFileCo(string localFileName, string uploadURL) {
	         WWW localFile = new WWW("file:///" + localFileName); 


        yield return localFile;

        // On a read error the coroutine ends here, before any upload flag changes.
        if(localFile.error == null)
            Debug.Log("Loaded file successfully");
        else {
            Debug.Log("Open file error: "+localFile.error);
            yield break; // stop the coroutine here
        }
        WWWForm postForm = new WWWForm();
        // The whole file goes in the theFile field, named by its full local path.
        postForm.AddBinaryData("theFile",localFile.bytes, localFileName, "text/plain");
        WWW upload = new WWW(uploadURL, postForm);        
        yield return upload;
        if (upload.error == null) 
		{
		    // The record update runs only after a successful upload, and its own flags decide the
		    // final result.
		    StartCoroutine(WWWUpdatePicField());
		    Debug.Log("upload done :" + upload.text);
		    blbUpLoadErr = false;
		    blbBtnUpLoad = true;
        }
        else
        {
		    Debug.Log("Error during upload: " + upload.error);
		    blbUpLoadErr = true;
		    blbBtnUpLoad = false;
        }	
			
			blbUpLoadDONE = true;
    }
	
      /// <summary>
      /// Sets whether a photo is being taken, which hides the Save button, and clears any stale
      /// error flags.
      /// </summary>
      public void TakePhotoVar(bool x) 
	  {
	  	 	 TakePhoto = x;
			 blbUpLoadErr = false; 
			 blbUpLoadErr1 = false;
	  }

    void UploadFile(string localFileName, string uploadURL) {
            StartCoroutine(UploadFileCo(localFileName, uploadURL));
    }
	
	/// <summary>
	/// Clears both messages nine seconds after it starts. OnGUI starts one on every pass while a
	/// message shows, so the earliest one to finish clears it.
	/// </summary>
	IEnumerator ShowInSec() {
    yield return new WaitForSeconds(9);
	    msgerr = false; msgok = false;
	}
	
    public void OnGUI() {
		
	    GUI.skin = GUISkinWin;
        GUILayout.BeginArea(new Rect(0,Screen.height/2-40*SR, Screen.width,Screen.height));



          // An error from either step resets every step flag at once, which re-enables Save and
          // leaves the index unchanged.
          if(blbUpLoadErr == true || blbUpLoadErr1 == true) 
		    {
				print("ERROR UPLOAD");
				msgerr = true;
				blbBtnUpLoad = false; blbBtnUpLoad1 = false; blbUpLoadErr = false; blbUpLoadErr1 = false; blbUpLoadDONE = true; blbUpLoadDONE1 = true;msgrunning = false;
				
			}
         // blbBtnUpLoad is already true from the Save press, so this waits on blbBtnUpLoad1 from
         // the record update. Success moves the draft and target names up by one.
         if(blbBtnUpLoad == true && blbBtnUpLoad1 == true) 
		    {
				print(" UPLOAD OKccc");
				msgok = true; 
				blbUpLoadErr = false; blbUpLoadErr1 = false; blbBtnUpLoad = false; blbBtnUpLoad1 = false;
				picIndex = picIndex + 1; PlayerPrefs.SetString("101", picIndex.ToString());
				msgrunning = false;
			}
	
	
	            GUILayout.BeginHorizontal();
	
		        if(msgrunning == true) GUILayout.Label("Saving & uploading...", GUILayout.Width(400*SR), GUILayout.Height(30*SR));
                if(msgerr == true) {GUILayout.Label("Saving error! Pls check your connection!?", GUILayout.Width(400*SR), GUILayout.Height(30*SR)); StartCoroutine(ShowInSec());}
                if(msgok == true) {GUILayout.Label("Saving successful!", GUILayout.Width(400*SR), GUILayout.Height(30*SR)); StartCoroutine(ShowInSec());}
				
				GUILayout.EndHorizontal();
				
				
				
		// With index 3 the target is U_4.png and the draft is U_3x.png; both are recomputed on
		// every pass so they follow index changes.
		m_LocalFileName = Application.persistentDataPath + "/BBVS_userpic/" + userID + "_" + (picIndex+1).ToString() + ".png";
		m_LocalFileName1 = Application.persistentDataPath + "/BBVS_userpic/" + userID + "_" + picIndex.ToString() + "x" + ".png";

		  if(File.Exists(m_LocalFileName1)) 
		    { blbFileUpicExists = true;
	         }
	        else
	         { blbFileUpicExists = false;
	         }
		
		
		  // The Save row is drawn only while a draft exists and no photo is being taken.
		  if(!blbFileUpicExists) {GUILayout.EndArea(); return;}
	    if (TakePhoto) {GUILayout.EndArea(); return;} 
		
		
			GUILayout.Space(30*SR);


	            GUILayout.BeginHorizontal();
			    if(blbUpLoadDONE == true && blbUpLoadDONE1 == true) 
					{if (GUILayout.Button(": SAVE :", GUILayout.Width(200*SR), GUILayout.Height(40*SR))) {
							msgerr = false; msgok = false;
							blbUpLoadDONE = false; blbUpLoadDONE1 = false; blbBtnUpLoad = true; blbUpLoadErr = false; blbUpLoadErr1 = false; msgrunning = true;
				            File.Copy(m_LocalFileName1,m_LocalFileName, true);
					         UploadFile(m_LocalFileName, m_URL);
							 }
					}


				   	GUILayout.EndHorizontal();
	            GUILayout.EndArea();
    }	
}
