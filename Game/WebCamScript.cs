/*
 * Lets the player pick a device camera, preview it and take a profile photo. Start scales the GUI
 * as the other menus do, opens the preferred camera and loads any saved photo. Taking a photo
 * hides the controls, captures a screenshot of the live preview, then LoadTexture reads it back,
 * shrinks it to 120 pixels wide and writes it as the user's x-suffixed picture file.
 */
using UnityEngine;
using System.Collections;

public class WebCamScript : MonoBehaviour {
	
	public GameObject btnBack;
	public GUITexture 	myCameraTexture;
	public GUITexture 	myCameraTextureShow;
	
	public WebCamTexture webCameraTexture;
	public bool CamSwitchOn = false;
	public bool CamBack=false;
	public bool TakePhoto;
	private string[] nameWebCams;
		
	public int currentCam = 0;
    public int selectedCam = 0;

    public GUITexture myPic;
    public int picIndex;
    public string userID;
    public GameObject SndCam;
    public Texture2D guiTextureNoPic;
    public GUISkin GUISkinWin;
    public float SR = 1;

    Texture2D picMeXY;

    void Start()
    {
        // Integer division of height by 300 picks skin 1 to 3; factors 2 and 3 then become 1.5 and
        // 2.1.
        SR = Mathf.RoundToInt(Screen.height / 300);
        if (SR == 0)
        {
            SR = 1;
        }
        else
        {
            if (SR >= 4)
            {
                SR = 3;
            }
        }
        if (SR == 1)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");
        }
        if (SR == 2)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");
        }
        if (SR == 3)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");
        }

        if (SR == 1)
        {
            SR = SR;
        }
        else
        {
            if (SR == 2)
            {
                SR = SR - 0.5f;
            }
            else
            {
                SR = SR - 0.9f;
            }
        }

       int camCount = WebCamTexture.devices.Length;//how many devices camera on
          // With two or more devices the second camera, index 1, is the first choice.
          if (camCount>=2)
            {
                currentCam =1;
                selectedCam =1;
            }
        userID = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("21").ToString());
         // With no camera, StartCfg and ShowCamera are skipped and webCameraTexture stays null.
         if (camCount > 0) StartCfg(CamBack);
        
        nameWebCams = new string[camCount];
        for ( int i=0; i<camCount; i++) 
        {
            //prepare names of each camera
            nameWebCams[i] =WebCamTexture.devices[i].name;
        }
        if (camCount > 0) ShowCamera();

        picIndex = int.Parse(PlayerPrefs.GetString("101"));
        StartCoroutine(LoadTextureIni());
            
    }
    public string UserPicFileName()
    {
        // Photo path is persistentDataPath/BBVS_userpic/<userID>_<picIndex>.png; the X variant
        // adds an x before the extension, and Start loads the plain name while LoadTexture writes
        // the x name.
        return Application.persistentDataPath + "/BBVS_userpic/" + userID.ToString() + "_" + picIndex.ToString() + ".png";
    }
    public string UserPicFileNameX()
    {
        return Application.persistentDataPath + "/BBVS_userpic/" + userID.ToString() + "_" + picIndex.ToString() + "x.png";
    }
    void StartCfg(bool CameraBack)
    {
        
        CamSwitchOn =false;
        // Requests the screen resolution from the chosen device; any camera index other than 0 is
        // mirrored by a negative x scale.
        webCameraTexture = new WebCamTexture(WebCamTexture.devices[currentCam].name,Screen.width,Screen.height);

        
        	if (currentCam==0)
        	{            		
        		myCameraTexture.transform.localScale =new Vector3(1,1,1);
        	}
        	else
        	{
        		myCameraTexture.transform.localScale =new Vector3(-1,1,1);
        	}
        CamSwitchOn =true;
        
       
    	if (CamSwitchOn ==true)
    	{         	 
        myCameraTexture.guiTexture.texture =(Texture)webCameraTexture;
        myCameraTextureShow.guiTexture.texture =(Texture)webCameraTexture;
    	}
    	else
    	{
        	HideCamera();
    	}
    }
    public void ShowCamera()

    {
        myCameraTexture.guiTexture.enabled =true;
        myCameraTextureShow.guiTexture.enabled = true;
        webCameraTexture.Play();
    }
    public void HideCamera()
    {
     	print("HP cam");
        myCameraTexture.guiTexture.enabled =false;
        myCameraTextureShow.guiTexture.enabled = false;
        webCameraTexture.Stop();
    }
    void OnGUI()
    {
        GUI.skin = GUISkinWin;

        if (!TakePhoto)
        {
            GUILayout.Label("Select CAMERA to take a photo of your profile:", GUILayout.Width(600*SR), GUILayout.Height(30 * SR));
            selectedCam = GUI.SelectionGrid(new Rect(0, 40 * SR, 180 * SR, 140 * SR), currentCam, nameWebCams, 1);
           
        }

        // SelectionGrid returns the clicked index, so a new choice stops the old texture, builds
        // one for the new device and starts it.
        if (selectedCam != currentCam) {

            currentCam=selectedCam;
            HideCamera();
            StartCfg(false);
            ShowCamera();
        }

        
        if (!TakePhoto)
        {
            if (GUI.Button(new Rect(0, Screen.height - (100 * SR), 200 * SR, 60 * SR), "TAKE PHOTO!"))
            {
              
                // Capture starts only while a preview is playing; TakePhoto hides the selector and
                // this button, and the back button and old picture are hidden so they stay out of
                // the screenshot.
                if (CamSwitchOn && webCameraTexture.isPlaying)
                {
                    TakePhoto = true;
                    GameObject SndPop;
                    SndPop = Instantiate(SndCam, transform.position, transform.rotation) as GameObject;
                    gameObject.SendMessage("TakePhotoVar", TakePhoto);

                    btnBack.SetActive(false);
                    myPic.enabled = false;
                    // The preview stops right after the capture request; LoadTexture reads the
                    // screenshot back from persistentDataPath.
                    Application.CaptureScreenshot("userpic.png", 1);
                    webCameraTexture.Stop();

                    StartCoroutine(LoadTexture());
                }
            }
        }

    }
    IEnumerator LoadTexture()
    {
        // WaitForSeconds counts scaled time, so 2 * timeScale waits about two real seconds: at
        // timeScale 0.5 it waits 1 scaled second.
        yield return new WaitForSeconds(2 * Time.timeScale);
        webCameraTexture.Play();

        WWW localFile = new WWW("file:///" + Application.persistentDataPath + "/userpic.png");
        yield return localFile;

        // Height keeps the screen aspect with integer math, e.g. 1920x1080 gives 120 * 1080 / 1920
        // = 67.
        picMeXY = ScaleTexture(localFile.texture, 120, 120 * Screen.height / Screen.width);

        myPic.enabled = true;
        myPic.guiTexture.texture = picMeXY;

        byte[] bytes = picMeXY.EncodeToPNG();
        picIndex = picIndex;
        // picIndex is read again from PlayerPrefs so the file name uses the current stored index.
        picIndex= int.Parse(PlayerPrefs.GetString("101"));
       
        string filename = UserPicFileNameX();
           

        System.IO.File.WriteAllBytes(filename, bytes);
        TakePhoto = false;
        btnBack.SetActive(true);
        gameObject.SendMessage("TakePhotoVar", TakePhoto);
    }
    IEnumerator LoadTextureIni()
    {
        WWW localFile = new WWW("file:///" + UserPicFileName());
        yield return localFile;
        if (localFile.error ==null)
        {
            myPic.guiTexture.texture = localFile.texture;//our gui texture = previous photo
        }
        
    }
    Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight) 
    {

            Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
            Color[] rpixels = result.GetPixels(0);            
            // Both increments reduce to 1 over the target size, turning a pixel column or row into
            // a 0..1 coordinate.
            float incX = (((float)1 / source.width) * ((float)source.width / targetWidth));
            float incY = (((float)1 / source.height) * ((float)source.height / targetHeight));

            for (int px = 0; px < rpixels.Length; px++)
            {
                // Pixels are row-major: index 250 in a 120-wide target is column 10, row 2
                // (integer division), sampled at (10/120, 2/height) in the source.
                rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * Mathf.Floor((float)(px / targetWidth)));
            }
            result.SetPixels(rpixels, 0);
            // Apply uploads the pixels and, by default, rebuilds the mip levels the constructor
            // asked for.
            result.Apply();
            return result;
        
    }
}
