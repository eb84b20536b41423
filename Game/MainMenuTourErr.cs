/*
 * Shows one connection-failure label, drawn with one of three GUI skins chosen from the screen
 * height in Start.
 */
using UnityEngine;


public class MainMenuTourErr : MonoBehaviour
{
    public GUISkin GUISkinWin;
    public float SR = 1;
    // Use this for initialization
    void Start()
    {
        // Screen.height / 300 is integer division, so 720 gives 2 (skin GUISkinWin2), 299 gives 0
        // (raised to 1) and 1200 gives 4 (capped at 3).
        SR = Mathf.RoundToInt(Screen.height / 300);
        if (SR == 0)
        {
            SR = 1;
        }
        else
        {
            if (SR >= 4)
            {
                SR = 3;
            }
        }
        if (SR == 1)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");
        }
        if (SR == 2)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");
        }
        if (SR == 3)
        {
            GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");
        }

        // SR leaves Start as a layout factor: 1 stays 1, 2 becomes 1.5 and 3 becomes 2.1.
        if (SR == 1)
        {
            SR = SR;
        }
        else
        {
            if (SR == 2)
            {
                SR = SR - 0.5f;
            }
            else
            {
                SR = SR - 0.9f;
            }
        }
    }
	void Awake () {
	
	}
	
	void OnGUI()
    {
        GUI.skin = GUISkinWin;
        GUILayout.Label("CONNECTION FAILED! PLEASE GO BACK TO MAIN MENU!");
    }
}
