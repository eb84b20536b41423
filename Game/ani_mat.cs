/*
 * Animates this GUI texture from the Horizontal input axis, polled every 0.03 s. Positive input
 * moves the texture right by input × speed pixels and plays texFwd back and forth. Negative input
 * moves it left and cycles texBck. With no input, texS[0] or texS[1] is shown, depending on the
 * last direction.
 */
using UnityEngine;

[System.Serializable]
public class ani_mat : MonoBehaviour {
	
	public Texture2D[] texFwd;//  sprite pic
	public Texture2D[] texBck;
	public Texture2D[] texIdle;
	public Texture2D[] texS;
	public Texture2D[] texJmp;
	public float speed = 10;
	
	/// <summary>
	/// i is shared by the forward and backward sequences, so changing direction continues from the
	/// other sequence's index.
	/// </summary>
	private int i; //  pick pic up
	private bool Fwd;
	private bool Idle = true;
	private bool Bck;	
	private bool BlbStopFB = true ;
	private float X;
	
	private bool Loop;
	
	public virtual void  Start (){
		guiTexture.texture = texFwd[ 0 ] ;
		InvokeRepeating("Move", 0.1f,0.03f);//(함수명, 시작초대기, 반복시간)
		X = Time.time - 0.5f;
		}	
	
	public virtual void Move (){
		float xy ;
		float xy2;
		Rect xy4 ;
		xy = Input.GetAxis("Horizontal")  * speed;
		if(xy > 0  || xy <0 ){
			xy2 = guiTexture.pixelInset.x +xy ;
			xy4 = guiTexture.pixelInset;
			xy4.x = xy2;
			guiTexture.pixelInset = xy4;
			Idle = false ;
			X = Time.time + 5f ;
			if(xy>0) {
				BlbStopFB =true;
				Fwd = true;
				Bck = false;
				}
			else {
				BlbStopFB =false;
				Fwd = false;
				Bck = true;				
				}
			}
		else {
			Fwd = false ;
			Bck = false ;
			Idle = true ;
			}
		if( Fwd ){
			if(i >= texFwd.Length-1 )  {
				i = texFwd.Length -1;
				Loop = true;				
				}
			if(i <=0 ) {
				i = 0;
				Loop = false;
				}
			if(Loop) i--;
			else i++;
			
			guiTexture.texture = texFwd[i];
			}
		if( Idle ){
			if(BlbStopFB) guiTexture.texture = texS[0];
			else guiTexture.texture = texS[1];
			}
		if( Bck  ){
			// At the last index, i resets to 0 and is incremented before use, so texBck[0] is
			// never shown.
			if(i >= texBck.Length -1){
				i = 0 ;
				}
			i++;
			guiTexture.texture = texBck[i];
			}
		}	
	
	}
