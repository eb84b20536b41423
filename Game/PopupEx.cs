/*
 * Shows a popup list of twenty labels through Popup.List and, once a choice is reported, prints
 * the picked label above the button.
 */
using UnityEngine;

[System.Serializable]
public class PopupEx : MonoBehaviour
{
bool showList = false;
 int listEntry = 0;
GUIContent[] list;
GUIStyle listStyle; 
bool picked = false; 
Popup r;

void  Start()
{
// C# requires exactly 20 initializers here, and listEntry indexes this array when the label is
// printed.
list = new GUIContent[20]
{
	new GUIContent("Foo"), 
	new GUIContent("Bar"), 
	new GUIContent("Thing1"),
	new GUIContent("Thing2"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing3"),
	new GUIContent("Thing16"),
	new GUIContent("Thing16"),
	new GUIContent("Thing16"),
	new GUIContent("Thing16")
};

listStyle = new GUIStyle();

listStyle.normal.textColor = Color.white;

// A 2×2 texture takes 4 pixels, and Apply uploads the white pixels so that hovered rows get a
// white background.
Texture2D tex = new Texture2D(2, 2);

Color[] pix = new Color[4] ;

for(int i = 0; i < pix.Length; i++)
{
	pix[i] = Color.white;
}

tex.SetPixels(pix);

tex.Apply();

listStyle.hover.background = tex;
listStyle.onHover.background = tex;
listStyle.padding.left = listStyle.padding.right = listStyle.padding.top = listStyle.padding.bottom = 4;

} // end start

void  OnGUI()
{


// showList and listEntry are passed by ref, so Popup.List can update them across OnGUI calls. Once
// it returns true, picked stays true for good.
if(Popup.List(new Rect(50, 100, 100, 20), ref showList, ref listEntry, new GUIContent("Click me!"), list, listStyle ) )
{
	picked = true;
}

if(picked)
{
GUI.Label(new Rect(50, 70, 400, 20), "You picked " + list[listEntry].text + "!" );
}
	
} // end ongui 

	
}
