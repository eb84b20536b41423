/*
 * Plays myClip once on spawn, then destroys its own object after Len times Time.timeScale seconds.
 */
using UnityEngine;

[System.Serializable]
public class PlaySnd : MonoBehaviour
{
public AudioClip myClip;
public float  Len = 1;
 public float  Vol = 1;

void  Start()
{
audio.PlayOneShot(myClip);

audio.volume = Vol;

Destroy(this.gameObject, Len *  Time.timeScale);

} // end start

	
	}
