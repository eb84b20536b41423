/*
 * Plays the texFwd frames on this GUI texture from a timer that RunRunRun starts, firing every 3 ×
 * interval seconds. Each tick can also add runMoveLeftSpeed to x until runMoveLeftTo is reached.
 */
using UnityEngine;

[System.Serializable]
public class ani_film : MonoBehaviour {

	public Texture2D[] texFwd;//  sprite pic
	public bool LoopLoop = true;
	public float interval = 1;
	public float StartIn = 3f;
	public float Duration = 100f;
	public bool  Oneway ;
	private bool Loop = true;
	public bool  blbrun = true;
	public bool blbrunDesign;
	public bool  blbrunMoveLeft;
	public float runMoveLeftFr;
	public float runMoveLeftTo;
	public float runMoveLeftSpeed =0.001f;
	
	
	private int i; //  pick pic up
	
	public virtual  void  Start (){
		if(blbrunDesign) RunRunRun(true);
		}
	
	/// <summary>
	/// Sets only the flag: the timer keeps calling Ani, which then still slides but stops changing
	/// frames.
	/// </summary>
	public virtual void blbrun1(bool a ) {
		blbrun = a;
		}
		
	public virtual void  RunRunRun( bool a ) {
		blbrun = a ;
		if(blbrun )InvokeRepeating("Ani",0f,interval *3);
		else CancelInvoke("Ani");
		}

	public virtual void Ani (){
		if(blbrunMoveLeft ){
			float f;
			Vector3 u;
			if( guiTexture.transform.position.x < runMoveLeftTo ){
				f = guiTexture.transform.position.x +runMoveLeftSpeed;
				u =guiTexture.transform.position;
				u.x = f;
				guiTexture.transform.position = u;
				}
			}		
		if(blbrun) {
			if( !LoopLoop) {
				// Back-and-forth mode: with 3 frames, the shown indices run 1, 2, 1, 0, 1, and so
				// on.
				if( i >= texFwd.Length-1 ) {
					i = texFwd.Length-1 ; 
					Loop = true ;
					if( Oneway) CancelInvoke("Ani");
					}
				if(i <=0) {
					i = 0;
					Loop =false ; 
					}
				if(Loop)i--;
				else i++;
				
				guiTexture.texture = texFwd[i] ;
				}
			else {
				// Wrap mode: with 3 frames the shown indices run 1, 2, 0, 1. With Oneway set, the
				// animation stops on the last frame instead.
				if( i >= texFwd.Length-1 ) {
					i = 0 ;
					if( Oneway) {
						i = texFwd.Length-1 ;
						CancelInvoke("Ani");
						}
					}
				else i++;
				guiTexture.texture = texFwd[i] ;
				}

			}
		}

	}
