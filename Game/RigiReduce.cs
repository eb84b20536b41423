/*
 * Start climbs to the topmost ancestor, finds a scene object by that ancestor's name and caches
 * its HitPara. Update zeroes this rigidbody's drag and angular drag every frame.
 */
using UnityEngine;

[System.Serializable]
public class RigiReduce : MonoBehaviour
{
public HitPara HitParam;
public GameObject GObj;
public string RootName;

void   Start()
{
    RootName = RootFather(gameObject.transform);
    
    GObj = GameObject.Find(RootName);
    
    HitParam = GObj.GetComponent("HitPara") as HitPara;
    
}

void  Update()
{

this.gameObject.rigidbody.drag = 0; 
this.gameObject.rigidbody.angularDrag = 0; 


} // end update

/// <summary>
/// Recurses up the parent links. For Root/Arm/Hand, a call on Hand steps to Arm and then to Root,
/// whose parent is null, and returns "Root".
/// </summary>
public string  RootFather (Transform v)
{
Transform n  = null;
 n  = v.parent;

 if (n != null)
{
return RootFather(n);
} 
else 
{

	return v.name;
} 

} // end RootFather


}
