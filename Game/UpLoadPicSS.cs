/*
 * Uploads or deletes a selected screenshot for the social sharing screen. On every pass OnGUI
 * recomputes the screenshot path and a temporary copy path, then draws a Delete button.
 * UploadToSN, reached by message from the sharing component, copies the screenshot to the
 * temporary path and uploads it. UploadFileCo reports the result back with the blbUpLoadDONESN or
 * blbUpLoadErrSN message, and after a success the next OnGUI pass deletes the temporary copy.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class UpLoadPicSS : MonoBehaviour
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
	private string m_URL = "http://game.example/bb/ulpu_ss.php";
	private string RS1 = string.Empty;
	public string filename = string.Empty;
	    public float SR = 1;
			private bool blbrunoff = false;
	
	
	void Start () {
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
	}
	
	/// <summary>
	/// Builds the next picture name from the index and posts it with the user id. A reply that
	/// starts with OK after trimming counts as success.
	/// </summary>
	IEnumerator WWWUpdatePicField() 
	{
            Pic = userID + "_" + (picIndex + 1).ToString() + ".png";
			WWWForm form = new WWWForm();
			form.AddField("id", userID.Trim());
			form.AddField("pic", Pic);

		WWW w = new WWW("http://upload1.example/bb/loginEditPic.php",form);
			yield return w;

		if (!string.IsNullOrEmpty (w.error)) {
			print ("err:" + w.error);
			RS = "err:" + w.error;
		} else {
				print("w.text:" + w.text);
			
			   RS = w.text; 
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
	   
	    blbUpLoadDONE1 = true;
	}


    /// <summary>
    /// Re-encodes the file at m_LocalFileName as PNG into userID.png under the user picture folder.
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

        if(localFile.error == null)
            Debug.Log("Loaded file successfully");
        else {
            Debug.Log("Open file error: "+localFile.error);
            yield break; // stop the coroutine here
        }
        WWWForm postForm = new WWWForm();
        // Sent under theFile, with the full temporary path as its file name.
        postForm.AddBinaryData("theFile",localFile.bytes, localFileName, "text/plain");
        WWW upload = new WWW(uploadURL, postForm);        
        yield return upload;
        if (upload.error == null) 
		{
		    Debug.Log("upload done :" + upload.text);
		    blbUpLoadErr = false;
		    blbBtnUpLoad = true;
			
			// This reaches blbUpLoadDONESN on the sharing component, which then starts the
			// Facebook share.
			gameObject.SendMessage("blbUpLoadDONESN",SendMessageOptions.DontRequireReceiver);
        }
        else
        {

		    Debug.Log("Error during upload: " + upload.error);
			gameObject.SendMessage("blbUpLoadErrSN",SendMessageOptions.DontRequireReceiver);
		    blbUpLoadErr = true;
		    blbBtnUpLoad = false;
        }	
			
			blbUpLoadDONE = true;
    }
	
      public void TakePhotoVar(bool x) 
	  {
	  	 	 TakePhoto = x;
	  }
		public void UpLoadSSFileName(string xst)
		  {
	         filename = xst;
		  }
		/// <summary>
		/// Precondition: OnGUI must have run since filename was set, because both paths are
		/// computed there. Overwrite lets a repeated share replace an older temporary copy.
		/// </summary>
		public void UploadToSN()
		  {
				   File.Copy(m_LocalFileName1,m_LocalFileName, true);
		          UploadFile(m_LocalFileName, m_URL);
		  }
      void UploadFile(string localFileName, string uploadURL) {
            StartCoroutine(UploadFileCo(localFileName, uploadURL));
    }
	
	/// <summary>
	/// "1" hides the view and any other value shows it.
	/// </summary>
	void OffShowFileSS(string x)
	{  if(x == "1") blbrunoff = true;else blbrunoff = false;
	}
	
    public void OnGUI() {
		
	    GUI.skin = GUISkinWin;

          // An error only resets the flags and leaves the temporary copy in place.
          if(blbUpLoadErr == true) 
		    {
				print("ERROR UPLOAD");
				blbBtnUpLoad = false; 
				blbUpLoadErr = false;
			}
         // On success only the temporary copy is removed, and the screenshot itself stays.
         if(blbBtnUpLoad == true) 
		    {
				print(" UPLOAD OK");
				File.Delete(m_LocalFileName);
				blbUpLoadErr = false; blbBtnUpLoad = false;
			}

		// The temporary name is the hash of filename plus device id, followed by filename, which
		// matches the remote name UniShareTht builds.
		m_LocalFileName = Application.persistentDataPath + "/BBVS_temp/" + DeEnCryp.Md5Sum(filename + DeEnCryp.DeviceID()) + filename;
		m_LocalFileName1 = Application.persistentDataPath + "/BBVS_screenshots/" + filename;
       // The paths are refreshed before this check, so UploadToSN gets current names even while a
       // share has hidden the view.
       if(blbrunoff == true) return;
		  if(File.Exists(m_LocalFileName1)) 
		    { blbFileUpicExists = true;
	         }
	        else
	         { blbFileUpicExists = false;
	         }
		
				// With no filename nothing is drawn, so BeginArea and EndArea are both skipped.
				if(filename == string.Empty) return; else
		GUILayout.BeginArea(new Rect(Screen.width/4, 0, Screen.width, Screen.height));
		
			// The file is deleted only if it still exists. AssignselGridInt "1" is sent before the
			// delete, then ListFileX with the screenshot folder and AssignselGridInt "0" after it.
			if(GUILayout.Button("Delete", GUILayout.Width(80*SR), GUILayout.Height(30*SR))) if(File.Exists(m_LocalFileName1)) 
			  {
				    SendMessage("AssignselGridInt", "1", SendMessageOptions.DontRequireReceiver);
				  File.Delete(m_LocalFileName1); SendMessage("ListFileX", Application.persistentDataPath + "/BBVS_screenshots", SendMessageOptions.DontRequireReceiver);
				    SendMessage("AssignselGridInt", "0", SendMessageOptions.DontRequireReceiver);
			  }
				  
        GUILayout.EndArea();
    }	
}
