/*
 * Picks one of three clips at random on Awake and plays it.
 */
using UnityEngine;

[System.Serializable]
public class PlaySndCycle : MonoBehaviour
{
public AudioClip myClip1;
public AudioClip myClip2;
public AudioClip myClip3;


void  Awake()
{

     // Clip 1 wins when the first draw is at least 2 (chance 1/3), and clip 2 wins when the second
     // draw is at least 1 (half of the rest). The last test always passes, so each clip gets about
     // one third.
     if(!(Random.Range (0f, 3f) < 2))
        {audio.clip = myClip1;}
     else if(!(Random.Range (0f, 2f) < 1))
        {audio.clip = myClip2;}
     else  if(!(Random.Range (0f, 1f) < 0))
        {audio.clip = myClip3;}


audio.Play(); 

} // end start

	
	}
