/*
 * Switches particle emission on or off for two firework objects, one method per emitter, driven by
 * the bool argument.
 */
using UnityEngine;

[System.Serializable]
public class EmiterDelay : MonoBehaviour
{
	public GameObject Firework1;
	public GameObject Firework2;
	public virtual void Start (){
	}
	public virtual void ActivateE1 ( bool x  ){
		Firework1.particleEmitter.emit = x;
	}
	public virtual void ActivateE2 ( bool x  ){
		Firework2.particleEmitter.emit = x;
	}
}
