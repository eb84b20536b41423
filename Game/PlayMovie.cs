/*
 * Its Start method is empty, so the component does nothing at runtime.
 */
using UnityEngine;

[System.Serializable]
public class PlayMovie : MonoBehaviour
{
void  Start()
{

} // end Start


}
