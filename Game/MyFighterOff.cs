/*
 * Restores eight GUITexture slots to a default look and plays a sound. Start waits 0.9 seconds,
 * then records each slot's pixel-inset width and height and sets go. OffSelect does nothing until
 * go is set. After that it puts textures O1 to O8 back on the slots and restores the recorded
 * sizes. It then shifts the first four slots left by their own width and spawns the osound object.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class MyFighterOff : MonoBehaviour {
	public GameObject osound; 
	public GameObject O1x;	
	public Texture2D O1;
	public GameObject ObjFighter1;
	public GameObject O2x;	
	public Texture2D O2;
	public GameObject ObjFighter2;

	public Texture2D O3;
	public GameObject O3x;

	public GameObject O4x;	
	public Texture2D O4;

	public GameObject O5x;	
	public Texture2D O5;

	public GameObject O6x;	
	public Texture2D O6;

	public GameObject O7x;	
	public Texture2D O7;

	public GameObject O8x;	
	public Texture2D O8;

	public GameObject ObjFighter3;

	public float O1p;
	public float O2p;
	public float O3p;
	public float O4p;
	public float O5p;
	public float O6p;
	public float O7p;
	public float O8p;

	public float O1ph;
	public float O2ph;
	public float O3ph;
	public float O4ph;
	public float O5ph;
	public float O6ph;
	public float O7ph;
	public float O8ph;

	public bool go;

	/// <summary>
	/// Start runs as a coroutine. The 0.9 second wait means any OffSelect call made before then
	/// returns without changing anything.
	/// </summary>
	public virtual IEnumerator Start (){	
		yield return new WaitForSeconds (0.9f);
		// Whatever size each inset has at the moment of sampling becomes the size OffSelect
		// restores on every later call.
		O1p = O1x.guiTexture.pixelInset.width;
		O2p = O2x.guiTexture.pixelInset.width;
		O3p = O3x.guiTexture.pixelInset.width;
		O4p = O4x.guiTexture.pixelInset.width ;	
		O5p = O5x.guiTexture.pixelInset.width ;	
		O6p = O6x.guiTexture.pixelInset.width ;
		O8p = O8x.guiTexture.pixelInset.width ;
		O7p = O7x.guiTexture.pixelInset.width ;
		O1ph = O1x.guiTexture.pixelInset.height;
		O2ph = O2x.guiTexture.pixelInset.height;
		O3ph = O3x.guiTexture.pixelInset.height;
		O4ph = O4x.guiTexture.pixelInset.height ;	
		O5ph = O5x.guiTexture.pixelInset.height ;	
		O6ph = O6x.guiTexture.pixelInset.height ;
		O8ph = O8x.guiTexture.pixelInset.height ;
		O7ph = O7x.guiTexture.pixelInset.height ;
		go = true;
	}
	public virtual void  OffSelect (){
		// The go guard keeps OffSelect from writing zero sizes before Start has sampled them.
		if (!go)
			return;

		O1x.guiTexture.texture = O1;
		O2x.guiTexture.texture = O2;
		O3x.guiTexture.texture = O3;
		O4x.guiTexture.texture = O4;
		O5x.guiTexture.texture = O5;
		O6x.guiTexture.texture = O6;
		O8x.guiTexture.texture = O8;
		O7x.guiTexture.texture = O7;
		
		// Rect is a struct, so each pixelInset is copied, edited and assigned back; writing a
		// field of the property in place would not compile.
		Rect inset;
		inset = O1x.guiTexture.pixelInset; inset.width =O1p; O1x.guiTexture.pixelInset = inset;
		inset = O2x.guiTexture.pixelInset; inset.width =O2p; O2x.guiTexture.pixelInset = inset;
		inset = O3x.guiTexture.pixelInset; inset.width =O3p ; O3x.guiTexture.pixelInset = inset;
		inset = O4x.guiTexture.pixelInset; inset.width =O4p ; O4x.guiTexture.pixelInset = inset;
		inset = O5x.guiTexture.pixelInset; inset.width =O5p ; O5x.guiTexture.pixelInset = inset;
		inset = O6x.guiTexture.pixelInset; inset.width =O6p ; O6x.guiTexture.pixelInset = inset;
		inset = O8x.guiTexture.pixelInset; inset.width =O8p ; O8x.guiTexture.pixelInset = inset;
		inset = O7x.guiTexture.pixelInset; inset.width =O7p ; O7x.guiTexture.pixelInset = inset;

		inset = O1x.guiTexture.pixelInset; inset.height =O1ph; O1x.guiTexture.pixelInset = inset;
		inset = O2x.guiTexture.pixelInset; inset.height =O2ph; O2x.guiTexture.pixelInset = inset;
		inset = O3x.guiTexture.pixelInset; inset.height =O3ph ; O3x.guiTexture.pixelInset = inset;
		inset = O4x.guiTexture.pixelInset; inset.height =O4ph ; O4x.guiTexture.pixelInset = inset;
		inset = O5x.guiTexture.pixelInset; inset.height =O5ph ; O5x.guiTexture.pixelInset = inset;
		inset = O6x.guiTexture.pixelInset; inset.height =O6ph ; O6x.guiTexture.pixelInset = inset;
		inset = O8x.guiTexture.pixelInset; inset.height =O8ph ; O8x.guiTexture.pixelInset = inset;
		inset = O7x.guiTexture.pixelInset; inset.height =O7ph ; O7x.guiTexture.pixelInset = inset;

		// Setting x to minus the width puts the right edge at the anchor. For example, a width of
		// 64 gives x = -64, spanning -64 to 0. Only slots one to four are shifted.
		inset = O1x.guiTexture.pixelInset; inset.x =-O1p; O1x.guiTexture.pixelInset = inset;
		inset = O2x.guiTexture.pixelInset; inset.x =-O2p; O2x.guiTexture.pixelInset = inset;
		inset = O3x.guiTexture.pixelInset; inset.x =-O3p ; O3x.guiTexture.pixelInset = inset;
		inset = O4x.guiTexture.pixelInset; inset.x =-O4p; O4x.guiTexture.pixelInset = inset;

		// A new sound object is created at this transform on every successful call, and nothing
		// here removes it.
		Instantiate (osound, transform.position, transform.rotation);
	}

	public virtual void  Main (){

	}
}
