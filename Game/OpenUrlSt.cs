/*
 * Each touch that begins on this GUITexture starts its own coroutine. The coroutine briefly turns
 * the texture black, spawns osound, restores the saved color and then opens the URL held in StrX.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OpenUrlSt : MonoBehaviour
{
public string StrX = string.Empty;
public GameObject osound;
void Update()
{
foreach (UnityEngine.Touch a in Input.touches)
if (a.phase == TouchPhase.Began)
if (guiTexture.HitTest(a.position))
 StartCoroutine(this.OnMouseDown()); 
} // end Update 
 
 
IEnumerator OnMouseDown()
{
Color VarColor;

VarColor = guiTexture.color; 

guiTexture.color = Color.black;

yield return new WaitForSeconds(0.01f); 
Instantiate(osound, transform.position, transform.rotation);

guiTexture.color = VarColor;
Application.OpenURL(StrX); 

}
}
