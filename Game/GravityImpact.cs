/*
 * Pushes the rigidbody downward by forceValue on each physics step, adding to normal gravity.
 */
using UnityEngine;

[System.Serializable]
public class GravityImpact : MonoBehaviour
{
	public float forceValue;
	public GravityImpact (){
		forceValue = 10;
	}
	public virtual void FixedUpdate (){
		rigidbody.AddForce((Vector3.up * forceValue) * -1);
	}
}
