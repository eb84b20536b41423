using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class TimeScaleInfo : MonoBehaviour {
	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Refreshes the label every frame with the current time scale.
		gameObject.guiText.text = RuntimeServices.op_Addition("TimeS:", Time.timeScale);
	}

	public virtual void  Main (){
	}
}
