// Stand-in of the Popup script (a drop-down list drawn with UnityEngine.GUI): a button that opens the
// list, and a one-column grid of the entries; picking one closes it.
using System;
using UnityEngine;

public class Popup
{
    // True in the pass where an entry is picked (listEntry is then set).
    public static bool List(Rect r, ref bool showList, ref int listEntry, GUIContent buttonContent, GUIContent[] list, GUIStyle listStyle)
    {
        if (GUI.Button(r, buttonContent)) showList = !showList;
        if (!showList) return false;
        int n = GUI.SelectionGrid(new Rect(r.x, r.y + r.height, r.width, r.height * list.Length), -1, Array.ConvertAll(list, c => c.text), 1, listStyle);
        if (n < 0) return false;
        listEntry = n;
        showList = false;
        return true;
    }
}
