using UnityEngine;

// Sits on "Main Camera" of the fight scenes: LoadPlay (ScnNo 4), AB.QuitFight and Chat send it
// "fadeOut" before they disconnect and load the menu. The screen darkens to black over fadeTime (scaled seconds).
[System.Serializable]
public class CameraFade : MonoBehaviour
{
	public float fadeTime = 2f;
	private float alpha;
	private bool fading;
	private Texture2D black;

	public void fadeOut(){
		black = new Texture2D(1,1);
		black.SetPixel(0,0,Color.black);
		black.Apply();
		alpha = 0;
		fading = true;
	}

	void Update(){
		if(fading) alpha = Mathf.Clamp01(alpha + Time.deltaTime / fadeTime);
	}

	void OnGUI(){
		if(!fading) return;
		GUI.depth = -1000;
		GUI.color = new Color(1,1,1,alpha);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), black);
	}
}
