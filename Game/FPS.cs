/*
 * Shows the frame rate on this object's GUIText by averaging per-frame rates over each
 * updateInterval window. On the level named bb00 it also sends the running average to Main Camera
 * every 1.5 seconds, starting after 6 seconds.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class FPS : MonoBehaviour
{
	public  float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public GameObject bb00;
	public FPS (){
		updateInterval = 0.5f;
	}
	public virtual void Start (){
		// Without a GUIText the component switches itself off, so Update never runs.
		if (!guiText){
			enabled = false;
		}
		else{
			timeleft = updateInterval;
			if (Application.loadedLevelName == "bb00")
			{
				bb00 = GameObject.Find("Main Camera");
				InvokeRepeating("Sendbb00", 6f, 1.5f);
			}
		}
	}
	public virtual void Sendbb00 (){
		if (bb00) bb00.SendMessage("fpsfunc", Mathf.RoundToInt(accum / frames).ToString());
	}
	public virtual void Update (){
		timeleft -= Time.deltaTime;
		// Adds the rate for this frame, scaled by timeScale; for example, a 0.02 s frame at scale
		// 1 adds 50.
		accum += Time.timeScale / Time.deltaTime;
		frames += 1;
		if (timeleft <= 0){
			var _FPS = Mathf.RoundToInt(accum / frames).ToString();
			guiText.text = RuntimeServices.op_Addition("FPS: ", _FPS);
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
