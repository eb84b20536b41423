/*
 * Lays out a main button and three link buttons in screen pixels, and slides the links in and out
 * when the button is tapped. Start pins TellAFriend to the top-right corner and parks LinkGoogle,
 * LinkTwitter and LinkFB below the screen. A tap or click runs LoadLink, which flashes this
 * texture black, spawns osound, flips Ctrl and the texture, and starts one MoveY slide per link,
 * 0.2 s apart.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TellAfriendLink : MonoBehaviour
{
	public int Ctrl;
	public Texture2D T00;
	public Texture2D T01;
	public GameObject osound;
	private bool Running;

	public virtual void  Start (){
		GameObject aGame = null;
		aGame = GameObject.Find("TellAFriend");

		ResetPos(aGame);
		// Screen size minus texture size sets the inset's corner so the texture touches the right
		// and top edges.
		float a = Screen.width - aGame.guiTexture.pixelInset.width;
		Rect b = aGame.guiTexture.pixelInset;
		float d;
		Rect f;
		b.x = d = a;
		aGame.guiTexture.pixelInset = f = b;
		float g = Screen.height - aGame.guiTexture.pixelInset.height;
		Rect h = aGame.guiTexture.pixelInset;
		float i;
		h.y = i = g;
		aGame.guiTexture.pixelInset = h;


		aGame = GameObject.Find("LinkGoogle");
		ResetPos(aGame);

		// Integer halving centres a 50 pixel texture: on an 800 pixel wide screen Google sits at x
		// 375, Twitter at 340 and FB at 435, 10 pixels past Google's right edge.
		int o = (int)((Screen.width/ 2) - ((50/2)));
		Rect r = aGame.guiTexture.pixelInset;
		r.x = o;
		aGame.guiTexture.pixelInset = r;
		// Negative screen height minus texture height puts the link wholly below the screen, e.g.
		// -480 - 50 = -530.
		float s = - Screen.height - aGame.guiTexture.pixelInset.height;
		Rect t = aGame.guiTexture.pixelInset;
		t.y = s;
		aGame.guiTexture.pixelInset = t;
		
		aGame = GameObject.Find("LinkTwitter");
		ResetPos(aGame);

		var v = ((int)(Screen.width/ 2) - ((50/2))-25-10);
		Rect w = aGame.guiTexture.pixelInset;
		w.x = v;
		aGame.guiTexture.pixelInset = w;
		float x = - Screen.height - aGame.guiTexture.pixelInset.height;
		Rect y = aGame.guiTexture.pixelInset;
		y.y = x;
		aGame.guiTexture.pixelInset = y;

		aGame = GameObject.Find("LinkFB");
		ResetPos(aGame);
		var z = ((int)(Screen.width/ 2) + 25+10);
		Rect by = aGame.guiTexture.pixelInset;
		by.x = z;
		aGame.guiTexture.pixelInset = by;
		float bx = - Screen.height - aGame.guiTexture.pixelInset.height;
		Rect cb = aGame.guiTexture.pixelInset;
		cb.y = bx;
		aGame.guiTexture.pixelInset = cb;
 
	}

	/// <summary>
	/// Zeroes the transform's viewport x and y, so pixelInset alone sets where the texture appears
	/// in screen pixels.
	/// </summary>
	public virtual void  ResetPos (GameObject OgameX){
		var a = 0;
		Vector3 b = OgameX.guiTexture.transform.position;
		int c;
		Vector3 d;
		float f;
		b.x = f = a;
		Vector3 g;
		OgameX.guiTexture.transform.position = g = b;
		c = 0;
		d = OgameX.guiTexture.transform.position;
		float h;
		d.y = h = c;
		Vector3 i;
		OgameX.guiTexture.transform.position = i = d;
 
	}

	public virtual void  Update (){
		if(Input.touchCount == 1  ) {
			var touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began){
				if(guiTexture.HitTest(touch.position))
					OnMouseDown();
			}
		}	
	}

	public virtual void  OnMouseDown (){
 		StartCoroutine_Auto(LoadLink());
	}

	public virtual IEnumerator LoadLink (){
		GameObject oGame = null;
		Color VarColor;
		VarColor = default(Color);
		// Taps are ignored from the press until the MoveY slides end and clear Running.
		if(!Running){
			Running = true;
			VarColor = guiTexture.color;
			guiTexture.color = Color.black;
			yield return new WaitForSeconds(0.01F);
			Instantiate(osound, transform.position, transform.rotation);
			guiTexture.color = VarColor;
			yield return new WaitForSeconds(0.5F);
			// Ctrl 1 means the links are showing, so this tap hides them.
			if (Ctrl == 1){
				Ctrl = 0;
				guiTexture.texture = T00;
				oGame = GameObject.Find("LinkFB");
 				StartCoroutine_Auto(MoveY(oGame.guiTexture,0));  
				yield return new WaitForSeconds(0.2F);
				oGame = GameObject.Find("LinkGoogle");
 				StartCoroutine_Auto(MoveY(oGame.guiTexture,0));  
				yield return new WaitForSeconds(0.2F);
				oGame = GameObject.Find("LinkTwitter");
 				StartCoroutine_Auto(MoveY(oGame.guiTexture,0));  
			}else{
				Ctrl = 1;
				guiTexture.texture = T01;
				oGame = GameObject.Find("LinkFB");
 				StartCoroutine_Auto(MoveY(oGame.guiTexture,1));  
				yield return new WaitForSeconds(0.2F);
				oGame = GameObject.Find("LinkGoogle");
 				StartCoroutine_Auto(MoveY(oGame.guiTexture,1));  
				yield return new WaitForSeconds(0.2F);
				oGame = GameObject.Find("LinkTwitter");
 				StartCoroutine_Auto(MoveY(oGame.guiTexture,1));  
			}
		}
	}

	public virtual IEnumerator MoveY (GUITexture Curtain, int On){
		// Showing starts the link just above the top edge and lowers it 10 pixels a step until its
		// top is 50 pixels below the screen top: with height 480 and inset height 50, it runs from
		// 530 down to 380.
		if(On == 1){
			int a = Screen.height+50;
			Rect b = Curtain.pixelInset;
			float c;
			Rect d;
			b.y = c = a;
			Curtain.pixelInset = d = b;
			while( Curtain.pixelInset.y > Screen.height - Curtain.pixelInset.height - 50) {
				float e;
				Rect f;
				float g;
				Rect h;
				e = Curtain.pixelInset.y - 10;
				f = Curtain.pixelInset;
				g = e;
				b = f;
				b.y = g;
				h = b;
				Curtain.pixelInset = h;
					Running = true;
					yield return new WaitForSeconds(1 / Screen.height);
			}
		}else {
			float a;
			Rect b;
			float c;
			Rect d;
			// Hiding raises the link 10 pixels a step until it is back at Screen.height + 50.
			while( Curtain.pixelInset.y < Screen.height+50) {
				a = Curtain.pixelInset.y + 10;
				b = Curtain.pixelInset;
				c = a;
				Rect e = b;
				e.y = c;
				d = e;
				Curtain.pixelInset = d;
					Running = true;
				yield return new WaitForSeconds( 1 / Screen.height );
			}
		}
		Running = false;
 	}

	public virtual void  Main (){
	}
}
