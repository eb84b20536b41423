/*
 * Builds an in-game screenshot browser: after startup it lists the image files in the screenshots
 * folder under the persistent data path, newest first, and draws their names as a one-column
 * selection grid. Picking a different name loads that file into the GUITexture on this object and
 * sends the file name by message to the other components on it. When the folder is empty, a
 * placeholder texture and a prompt are shown instead. The blb1 flag keeps drawing off until the
 * list is built, blbrunoff lets other scripts hide the GUI through OffShowFile, and
 * AssignselGridInt saves and restores the selection around a reload.
 */
using System;
using System.Collections;

[System.Serializable]
public class Ani_stuff_screenshot : UnityEngine.MonoBehaviour
{
    public float ScreenSizePop = 1;
    public float speedN = 10;
    public float posX2 = 2;
    public float posY2 = 2;
    private float w;
    private float h;
    private float y;
    private bool blb;
    /// <summary>
    /// Set to true only when ListFileX has filled selStrings (or ListFile has loaded textures);
    /// OnGUI draws nothing until then.
    /// </summary>
    private bool blb1;
    /// <summary>
    /// After ListFileX this is the index of the last listed file (count minus one); ListFile also
    /// uses it as a running load counter.
    /// </summary>
    public int x;
    public int yy;
    public UnityEngine.GameObject c;
    /// <summary>
    /// Grid height before SR scaling: 45 per listed file, and at least 1.
    /// </summary>
    public int HX = 300;
    public UnityEngine.GUISkin GUISkinWin;
    /// <summary>
    /// UI scale worked out in Start from the screen height; it ends as 1, 1.5 or 2.1.
    /// </summary>
    public float SR = 1f;
    /// <summary>
    /// Name of the file currently shown; OnGUI compares it with the selected name to detect a new
    /// pick.
    /// </summary>
    public string filest = string.Empty;
    public UnityEngine.Texture2D textNoPhoto;
    /// <summary>
    /// Stops ShowPicNo from running again on every GUI frame while the list is empty.
    /// </summary>
    public bool blbShowPicNo;
    public UnityEngine.Vector2 scrollPos = UnityEngine.Vector2.zero;
    public int selGridInt;
    public int selGridIntSave;
    public string[] selStrings;
    /// <summary>
    /// While true, OnGUI returns at once and the list is hidden.
    /// </summary>
    public bool blbrunoff;
    public UnityEngine.Texture2D[] tex;
    public virtual System.Collections.IEnumerator Start()
    {
        // Screen.height / 300 is integer division, so there is no fraction to round; a 720-pixel
        // screen gives 2 and a 1080-pixel screen gives 3, and the result is then clamped to the
        // range 1..3.
        SR = UnityEngine.Mathf.RoundToInt(UnityEngine.Screen.height / 300);
        if (SR == 0)
            SR = 1;
        else if (!(SR < 4))
            SR = 3;
        // Each of the three steps loads a matching GUI skin from Resources.
        if (SR == 1)
            GUISkinWin = (UnityEngine.GUISkin)UnityEngine.Resources.Load("GUISkinWin");
        if (SR == 2)
            GUISkinWin = (UnityEngine.GUISkin)UnityEngine.Resources.Load("GUISkinWin2");
        if (SR == 3)
            GUISkinWin = (UnityEngine.GUISkin)UnityEngine.Resources.Load("GUISkinWin3");
        // Turns the step into the multiplier used for sizes: 1 stays 1, 2 becomes 1.5 and 3
        // becomes 2.1.
        if (SR == 1)
            SR = SR + 0;
        else if (SR == 2)
            SR = SR - 0.5f;
        else
            SR = SR - 0.9f;
        c = UnityEngine.GameObject.Find("DeviceID");
        w = guiTexture.pixelInset.width;
        h = guiTexture.pixelInset.height;
        y = guiTexture.pixelInset.y;
        ((UnityEngine.Component)(guiTexture)).transform.position = new UnityEngine.Vector3(0, 0, -0.1f);
        // Centres the inset on the screen; pixelInset is a struct property, so each Rect is
        // copied, edited and written back.
        float centerX = (UnityEngine.Screen.width - guiTexture.pixelInset.width) / 2;
        UnityEngine.Rect inset = guiTexture.pixelInset;
        inset.x = centerX;
        guiTexture.pixelInset = inset;
        float centerY = (UnityEngine.Screen.height - guiTexture.pixelInset.height) / 2;
        inset = guiTexture.pixelInset;
        inset.y = centerY;
        guiTexture.pixelInset = inset;
        // The wait is 1 multiplied by the timeScale read at this moment.
        yield return new UnityEngine.WaitForSeconds(1 * UnityEngine.Time.timeScale);
        // Building the name list sets blb1, which is what finally lets OnGUI draw.
        ListFileX(UnityEngine.Application.persistentDataPath + "/BBVS_screenshots");
    }
    /// <summary>
    /// Lays the GUITexture out as a large preview, then reads filest from the screenshots folder
    /// and shows it once the read finishes.
    /// </summary>
    public virtual System.Collections.IEnumerator ShowPic()
    {
        // The preview is the screen size divided by 1.3; on a 1280-wide screen the width is about
        // 984.6, and x becomes (1280 - 984.6) / 1.33 / 2, about 111.
        float width = UnityEngine.Screen.width / 1.3f;
        UnityEngine.Rect inset = guiTexture.pixelInset;
        inset.width = width;
        guiTexture.pixelInset = inset;
        float height = UnityEngine.Screen.height / 1.3f;
        inset = guiTexture.pixelInset;
        inset.height = height;
        guiTexture.pixelInset = inset;
        float posX = (UnityEngine.Screen.width - guiTexture.pixelInset.width) / 1.33f / 2;
        inset = guiTexture.pixelInset;
        inset.x = posX;
        guiTexture.pixelInset = inset;
        // The vertical position is lowered by 35 pixels per unit of SR, for example 52.5 at SR
        // 1.5.
        float posY = (UnityEngine.Screen.height - guiTexture.pixelInset.height) / 1.33f / 2 - 35 * SR;
        inset = guiTexture.pixelInset;
        inset.y = posY;
        guiTexture.pixelInset = inset;
        UnityEngine.Vector3 position = ((UnityEngine.Component)(guiTexture)).transform.position;
        // Moves the texture's transform to x 0.15, which shifts the whole preview sideways.
        position.x = 0.15f;
        ((UnityEngine.Component)(guiTexture)).transform.position = position;
        UnityEngine.WWW tWWW = null;
        tWWW = new UnityEngine.WWW("file:///" + UnityEngine.Application.persistentDataPath + "/BBVS_screenshots" + "/" + filest);
        // Yielding the WWW suspends the coroutine until the file is read, so its texture is ready
        // on the next line.
        yield return tWWW;
        gameObject.guiTexture.texture = (UnityEngine.Texture)tWWW.texture;
        yield break;
    }
    /// <summary>
    /// Uses the same layout as ShowPic but shows textNoPhoto, and sets blbShowPicNo so OnGUI calls
    /// this only once for each empty listing.
    /// </summary>
    public virtual void ShowPicNo()
    {
        float width = UnityEngine.Screen.width / 1.3f;
        UnityEngine.Rect inset = guiTexture.pixelInset;
        inset.width = width;
        guiTexture.pixelInset = inset;
        float height = UnityEngine.Screen.height / 1.3f;
        inset = guiTexture.pixelInset;
        inset.height = height;
        guiTexture.pixelInset = inset;
        float posX = (UnityEngine.Screen.width - guiTexture.pixelInset.width) / 1.33f / 2;
        inset = guiTexture.pixelInset;
        inset.x = posX;
        guiTexture.pixelInset = inset;
        float posY = (UnityEngine.Screen.height - guiTexture.pixelInset.height) / 1.33f / 2 - 35 * SR;
        inset = guiTexture.pixelInset;
        inset.y = posY;
        guiTexture.pixelInset = inset;
        UnityEngine.Vector3 position = ((UnityEngine.Component)(guiTexture)).transform.position;
        position.x = 0.15f;
        ((UnityEngine.Component)(guiTexture)).transform.position = position;
        blbShowPicNo = true;
        gameObject.guiTexture.texture = (UnityEngine.Texture)textNoPhoto;
    }
    public virtual void ScrollUpDown(float y)
    {
        // Adds the offset straight to the scroll position; dividing and multiplying by 1 leave it
        // unchanged.
        scrollPos.y = scrollPos.y + y / 1f * 1f;
    }
    public virtual void OffShowFile(string x)
    {
        // Only the string "1" hides the list; any other value shows it.
        if (x == "1")
            blbrunoff = true;
        else
            blbrunoff = false;
    }
    /// <summary>
    /// Called with "1" to remember the current selection and with any other value to restore it;
    /// does nothing while the list is empty.
    /// </summary>
    public virtual void AssignselGridInt(string x)
    {
        if (((System.Array)selStrings).LongLength > 0)
        {
            if (x == "1")
            {
                // A negative selection is stored as 0.
                if (selGridInt >= 0)
                    selGridIntSave = selGridInt;
                else
                    selGridIntSave = 0;
            }
            else
            {
                if (selGridIntSave > 0)
                {
                    // If the list has shrunk so that the saved index is past the end, this steps
                    // back by one only; for example, saved 3 with 3 names restores 2.
                    if (selGridIntSave >= ((System.Array)selStrings).LongLength)
                        selGridInt = selGridIntSave - 1;
                    else
                        selGridInt = selGridIntSave;
                }
                else
                    selGridInt = 0;
            }
        }
    }
    public virtual void OnGUI()
    {
        // Draws nothing until a listing has finished, or while another script has switched the
        // list off.
        if (!blb1 || blbrunoff)
            return;
        UnityEngine.GUI.skin = GUISkinWin;
        UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[] { });
        if (((System.Array)selStrings).LongLength > 0)
        {
            UnityEngine.GUILayout.Label("LIST OF FILE:", new UnityEngine.GUILayoutOption[] { });
            // A change of selection, including the first frame when filest is still empty, loads
            // the new picture and passes its name to the other components on this object.
            if (filest != selStrings[selGridInt].ToString())
            {
                filest = selStrings[selGridInt].ToString();
                StartCoroutine_Auto(ShowPic());
                SendMessage("UpLoadSSFileName", filest);
                SendMessage("UpLoadSSFileNameSocialNet", filest);
                // "0" tells the receivers that a file is available; with DontRequireReceiver, no
                // error is raised if nothing listens.
                gameObject.SendMessage("OffShowFileSS", "0", UnityEngine.SendMessageOptions.DontRequireReceiver);
                gameObject.SendMessage("OffShowFileUni", "0", UnityEngine.SendMessageOptions.DontRequireReceiver);
            }
            // Cleared so that the placeholder is shown again if the list later becomes empty.
            blbShowPicNo = false;
        }
        else
        {
            UnityEngine.GUILayout.Label("NO PHOTO OF SCENE! PLEASE TAKE PHOTO WHILE FIGHTING! \n" + " ...AND THEN SHARE IT ON FACEBOOK OR TWITTER!", new UnityEngine.GUILayoutOption[] {UnityEngine.GUILayout.Width(UnityEngine.Screen.width)});
            if (!blbShowPicNo)
            {
                ShowPicNo();
                // Sends "1" to the same receivers to signal that there is no file.
                gameObject.SendMessage("OffShowFileSS", "1", UnityEngine.SendMessageOptions.DontRequireReceiver);
                gameObject.SendMessage("OffShowFileUni", "1", UnityEngine.SendMessageOptions.DontRequireReceiver);
            }
        }
        UnityEngine.GUILayout.EndHorizontal();
        UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[] { });
        scrollPos = UnityEngine.GUILayout.BeginScrollView(scrollPos, new UnityEngine.GUILayoutOption[] { });
        // Draws one column, screen width / 4.3 wide and HX * SR high; for example, 4 files at SR
        // 1.5 give 4 * 45 * 1.5 = 270 pixels.
        selGridInt = UnityEngine.GUILayout.SelectionGrid(selGridInt, selStrings, 1, new UnityEngine.GUILayoutOption[]{UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 4.3f), UnityEngine.GUILayout.Height(HX * SR)});
        UnityEngine.GUILayout.EndScrollView();
        UnityEngine.GUILayout.EndHorizontal();
    }
    /// <summary>
    /// Fills selStrings with the file names in PathSt and sizes the grid; blb1 stays false while
    /// filling, so OnGUI skips a half-built list.
    /// </summary>
    public virtual void ListFileX(string PathSt)
    {
        blb1 = false;
        x = 0;
        System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(PathSt);
        // Sorting by CreationTime in descending order puts the latest screenshot at index 0.
        System.IO.FileInfo[] fileListing = System.Linq.Enumerable.ToArray<System.IO.FileInfo>(System.Linq.Enumerable.OrderByDescending<System.IO.FileInfo, System.DateTime>(info.GetFiles(), f => f.CreationTime));
        if (((System.Array)fileListing).Length > 0)
            tex = new UnityEngine.Texture2D[1];
        selStrings = new string[((System.Array)fileListing).Length];
        // Dividing by 1 changes nothing, so HX is 45 per file; 0 files would give 0, which is
        // raised to 1.
        HX = UnityEngine.Mathf.FloorToInt(((System.Array)fileListing).Length / 1) * 45;
        if (HX == 0)
            HX = 1;
        int index = 0;
        System.IO.FileInfo[] files = fileListing;
        for (int count = ((System.Array)files).Length; index < count; index++)
        {
            selStrings[x] = files[index].Name;
            x += 1;
        }
        if (((System.Array)fileListing).Length > 0)
        {
            // Leaves x as the last valid index; for example, 5 files give 4.
            x -= 1;
        }
        blb1 = true;
    }
    /// <summary>
    /// Coroutine that loads image files from PathSt into tex, newest first, then shows the first
    /// one. x counts the loads and the loop breaks when it reaches 5, so how many files load
    /// depends on the value x has on entry.
    /// </summary>
    public virtual System.Collections.IEnumerator ListFile(string PathSt)
    {
        UnityEngine.WWW tWWW = null;
        System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(PathSt);
        System.IO.FileInfo[] fileListing = System.Linq.Enumerable.ToArray<System.IO.FileInfo>(System.Linq.Enumerable.OrderByDescending<System.IO.FileInfo, System.DateTime>(info.GetFiles(), f => f.CreationTime));
        if (((System.Array)fileListing).Length > 0)
            tex = new UnityEngine.Texture2D[((System.Array)fileListing).Length];
        int index = 0;
        System.IO.FileInfo[] files = fileListing;
        int count = ((System.Array)files).Length;
        while (index < count)
        {
            x += 1;
            tWWW = new UnityEngine.WWW("file:///" + PathSt + "/" + files[index].Name);
            yield return tWWW;
            // Stores at x - 1 because x was already increased for this file.
            tex.SetValue(tWWW.texture, x - 1);
            if (x == 5)
            {
                break;
            }
            index++;
        }
        if (((System.Array)fileListing).Length > 0)
        {
            // Shows the newest loaded texture and enables OnGUI.
            x -= 1;
            gameObject.guiTexture.texture = (UnityEngine.Texture)tex[0];
            blb1 = true;
        }
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
