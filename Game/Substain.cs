using UnityEngine;

/// <summary>
/// All lifecycle methods are empty, so this component does nothing at run time.
/// </summary>
[System.Serializable]
public class Substain : MonoBehaviour {
	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
	public virtual void  Main (){
	}
}
