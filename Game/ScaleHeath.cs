/*
 * Resizes a GUITexture to fractions of the screen size, can rescale its position by the same
 * ratio, and hides it by moving it far to the left. Start saves the original inset in x, y, w and
 * h before changing it. ShowMe later restores x and y from those saved values.
 */
using UnityEngine;

[System.Serializable]
public class ScaleHeath : MonoBehaviour
{

public float scaleY = 0.03f;
public float scaleX = 0.25f;
public float w;
public float h;
public float x;
public float y;

public bool blbShow = true; 
public bool blbAdjXY; 

void  Awake()
{

}

void  Start()
{
x = guiTexture.pixelInset.x; 
y = guiTexture.pixelInset.y; 
w = guiTexture.pixelInset.width;
h = guiTexture.pixelInset.height;
 
float val = Screen.height * scaleY;

// Rect is a struct, so each change is made on a copy and then assigned back to pixelInset.
Rect tempMat = guiTexture.pixelInset;

tempMat.height = val;

guiTexture.pixelInset = tempMat;

val = Screen.width * scaleX;

tempMat = guiTexture.pixelInset;

tempMat.width = val;

guiTexture.pixelInset = tempMat;

// ShowMe runs before the blbAdjXY step, so the scaled position survives Start. A later
// ShowMe(true) puts the unscaled x and y back.
ShowMe(blbShow);

if(blbAdjXY)
{
// For example, w 100, x 20 and a new width of 200 give x = 200×20/100 = 40. A w or h of 0 gives an
// infinite or NaN position.
float valX = guiTexture.pixelInset.width * x / w;

Rect tempMat1 = guiTexture.pixelInset;

tempMat1.x = valX;	

guiTexture.pixelInset = tempMat1;

valX = guiTexture.pixelInset.height * y / h;

tempMat1 = guiTexture.pixelInset;

tempMat1.y = valX;

guiTexture.pixelInset = tempMat1;
}
}

public  virtual void ShowMe(object blb)
{                      

// blb is an object, so it is converted to a bool with the Boo runtime's ToBool.
if(Boo.Lang.Runtime.RuntimeServices.ToBool(blb))
{
float val = x;
Rect tempMat = guiTexture.pixelInset;
tempMat.x = val;	
guiTexture.pixelInset = tempMat;
	val = y;
tempMat = guiTexture.pixelInset;
tempMat.y = val;
guiTexture.pixelInset = tempMat;
}
else
{
// Setting x to -5000 pixels pushes the texture off screen, while y keeps its saved value.
int val = -5000;
Rect tempMat = guiTexture.pixelInset;
tempMat.x = val;	
guiTexture.pixelInset = tempMat;
	float valY = y; 
tempMat = guiTexture.pixelInset;
tempMat.y = valY;
guiTexture.pixelInset = tempMat;
}
 	
}

} // end ScaleHeath
