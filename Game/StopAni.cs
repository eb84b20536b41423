/*
 * Clicking this object's collider stops all animation playing on Obj.
 */
using UnityEngine;

[System.Serializable]
public class StopAni : MonoBehaviour
{
	public GameObject Obj;

	public virtual void  OnMouseDown (){
		Obj.animation.Stop();
	}

	public virtual void  Main (){
	}
}
