/*
 * Swaps materials in the slots of this object's renderer when a string code arrives: a hit face
 * for codes "1" to "4", or a tattoo for "1".
 */
using UnityEngine;

[System.Serializable]
public class ChangeFaceBlood : MonoBehaviour {

	public Material BodyHitMat01;
	public Material BodyHitMat02;
	public Material BodyHitMat03;
	public Material BodyHitMat04;

	public Material BodyTatoo;

	public int BodyFaceIndex;
	public int BodyTatooIndex;


	public void ChangeBodyFace(string x){
		// renderer.materials returns a copy of the array, so the change takes effect only through
		// the assignment after the switch.
		Material[] mats = renderer.materials;
		
		// Any other code leaves the array as it was, but it is still assigned back.
		switch(x){
		case "1":
			mats[BodyFaceIndex] = BodyHitMat01;
			break;
		case "2":
			mats[BodyFaceIndex] = BodyHitMat02;
			break;
		case "3":
			mats[BodyFaceIndex] = BodyHitMat03;
			break;
		case "4":
			mats[BodyFaceIndex] = BodyHitMat04;
			break;
		}
		renderer.materials = mats;
		
	}

	public void ChangeBodyTattoo(string x){
		Material[] mats = renderer.materials;
		
		// Only "1" puts BodyTatoo into the BodyTatooIndex slot.
		switch(x){
		case "1":
			mats[BodyTatooIndex] = BodyTatoo;
			
			break;
		}
		renderer.materials = mats;
		
	}

}
