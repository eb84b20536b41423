/*
 * Captures what a chosen camera sees and saves it as a PNG in a folder under the app's persistent
 * data path, scaled down so the height is at most 500 pixels. Start works out the output size and
 * uses its own camera as the default. SwitchCam retargets the capture to one of four named
 * cameras. TakeHiResShot stores a file-name prefix and raises a flag, and the next Update does the
 * render, read-back, scaling, encoding and file write, then clears the flag.
 */
using UnityEngine;
using System.IO;
using System;

public class CamTakeShot : MonoBehaviour
{

	public int resWidth ;
	public int resHeight ;
   
	bool takeHiResShot = false;
	public bool takeHiResShotA;
	
	public GameObject Ob;
	public Camera cameraX;
	static string prefx = "ss";
	void Start()
	{
		// Screens 500 pixels tall or less keep their size. Taller screens are scaled to a height
		// of 500 with the aspect ratio kept: for 1920x1080, 500*1920/1080 is integer division,
		// giving 888, so the output is 888x500.
		if (Screen.height <= 500) {
			resWidth = Screen.width;
			resHeight = Screen.height;
		} else {
			resWidth = Mathf.RoundToInt (500 * Screen.width / Screen.height);
			resHeight = 500;
		}
		// Any camera other than the one named "Main Camera" passes its own name to the Btn_ShotPic
		// object. DontRequireReceiver keeps the call quiet if nothing there handles ChangeCamOnMe,
		// but Find returning null would throw here.
		if(gameObject.name!="Main Camera"){
			Ob=GameObject.Find("Btn_ShotPic");
			Ob.SendMessage("ChangeCamOnMe",gameObject.name,SendMessageOptions.DontRequireReceiver);
		}
		cameraX=camera;
             
	}
	/// <summary>
	/// Any other string leaves cameraX as it was. A disabled target falls back to this object's own
	/// camera.
	/// </summary>
	void SwitchCam(string camshift){
		if(camshift=="1") cameraX= GameObject.Find("CameraA").camera;
		if(camshift=="3") cameraX= GameObject.Find("CameraB").camera;
		if(camshift=="2")cameraX= GameObject.Find("CameraA1").camera;
		if(camshift=="4")cameraX= GameObject.Find("CameraB1").camera;
		if(!cameraX.enabled)
			cameraX=camera;
	}
	
	void Awake(){}
	public static string ScreenShotName(int width, int height)
	{
		return string.Format("{0}/BBVS_screenshots/"+prefx+"_{1}.png", 
		                     Application.persistentDataPath,
		                     System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
	}
	
	public void TakeHiResShot(string prex)
	{
		// The prefix is static, so it applies to every later file name from any instance.
		prefx=prex;
		// Whenever this object's own camera is enabled, it wins over a camera chosen by SwitchCam.
		if(!cameraX.enabled||camera.enabled){
			cameraX=camera;
		}
		takeHiResShot = true;
	}
	void Update()
	{
		if (takeHiResShot)
		{	try{
				// The capture runs only while takeHiResShotA is true. It is cleared during the
				// work and set back once the file is written.
				if(takeHiResShotA){
					
					takeHiResShotA=false;
					RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
					cameraX.targetTexture = rt;

					
					Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
					
					cameraX.Render();
					RenderTexture.active = rt;
					
					screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
					
					cameraX.targetTexture = null;
					RenderTexture.active = null;
					
					Destroy(rt);
					Texture2D screenShot2;
					if (Screen.height > 500) {
						screenShot2= ScaleTexture (screenShot, resWidth, resHeight);
					}else{
						screenShot2 = screenShot;
					}
					Destroy (screenShot);
					if (screenShot2 != null) {
						byte[] bytes = screenShot2.EncodeToPNG ();
						Destroy (screenShot2);
		
						string filename = ScreenShotName (resWidth, resHeight);
						File.WriteAllBytes (filename, bytes);
					}
					takeHiResShotA=true;
				}
			}catch(UnityException){}
		
			// Cleared even after a caught exception, so a failed shot is not retried until
			// TakeHiResShot is called again.
			takeHiResShot = false;
		}
	}
	private Texture2D ScaleTexture (Texture2D source, int targetWidth, int targetHeight) {
		try{
		Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);
		
		// The pixels of the new texture are fetched only to get an array of
		// targetWidth*targetHeight entries.
		Color[] rpixels = result.GetPixels (0);
		// The expression reduces to 1/targetWidth, and incY to 1/targetHeight. These turn pixel
		// indices into the 0..1 coordinates that GetPixelBilinear expects.
		float incX = (1.0f / (float)source.width) * ((float)source.width / targetWidth);
		float incY = (1.0f / (float)source.height) * ((float)source.height / targetHeight);
		for(int px = 0; px < rpixels.Length; px++)		{
			// The flat index is split into column (px % targetWidth) and row (px / targetWidth).
			// With targetWidth 888, px 1000 is column 112, row 1, sampled at u of about 0.126.
			rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * Mathf.Floor(px / targetWidth));
		}
		result.SetPixels (rpixels,0);
		result.Apply();
		return result;
		}catch(UnityException){
			return null;
		}
	}
	
}
