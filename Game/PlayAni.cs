/*
 * Plays the default animation on Obj when this object is clicked.
 */
using UnityEngine;

[System.Serializable]
public class PlayAni : MonoBehaviour
{

public GameObject Obj;

public virtual void  OnMouseDown()
{
Obj.animation.Play(); 

} // end OnMouseDown

}
