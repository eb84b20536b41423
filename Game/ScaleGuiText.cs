/*
 * Picks one of three font sizes for the GUIText from the screen height.
 */
using UnityEngine;

[System.Serializable]
public class ScaleGuiText : MonoBehaviour
{

public int s1 =16;
public int s2 = 25;
public int s3 = 30;

public int ScaleRatio =1; 

void  Start()
{

// Screen.height / 300 is integer division, so a height of 599 gives 1 and 1280 gives 4, which the
// clamp below lowers to 3 (font s3).
ScaleRatio = Mathf.RoundToInt( Screen.height / 300);

if(ScaleRatio == 0)
{ScaleRatio = 1; }
else if(ScaleRatio >= 4)
{ScaleRatio = 3; }

if(ScaleRatio == 1)
{guiText.fontSize = s1; }

if(ScaleRatio == 2)
{guiText.fontSize = s2; }

if(ScaleRatio == 3)
{guiText.fontSize = s3; }

}

}
