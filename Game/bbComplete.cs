/*
 * Its Start and Update bodies are both empty.
 */
using UnityEngine;

[System.Serializable]
public class bbComplete : MonoBehaviour {
		
	public virtual void  Start (){
		}
	
	public virtual void Update (){
		}			

	}
