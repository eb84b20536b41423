// The host's part: the profile-photo camera and the screenshot gallery.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // bbECam: "MyCameraPicture" shows the camera (WebCamScript) and saves/uploads the photo (UpLoadPic, which
        // hears TakePhotoVar on the same object); myPic shows the photo; btnBack (1010) hides the camera and goes back.
        static void PhotoCamera()
        {
            Build.Camera("Main Camera", "MainCamera");
            GameObject view = Build.Tex("MyCameraPicture", 0.5f, 0.5f, 480, 320);
            GameObject pic = Build.Tex("myPic", 0.85f, 0.6f, 120, 80);
            GameObject back = Build.Button("btnBack", 1010, 0.85f, 0.1f, "BACK");
            GameObject snd = Engine.Prefab("SndCamera", g => Build.Add<AudioSource>(g, a => a.clip = Build.Clip("SndCamera")));
            Build.Add<WebCamScript>(view, w => { w.btnBack = back; w.myCameraTexture = w.myCameraTextureShow = view.guiTexture; w.myPic = pic.guiTexture; w.SndCam = snd; });
            Build.Add<UpLoadPic>(view);
        }

        // bbEPic: one object lists, shows and deletes the shots (Ani_stuff_screenshot, UpLoadPicSS) and shares one
        // (UniShareTht, writing to "debugText"); back to the menu (2).
        static void Gallery()
        {
            Build.Camera("Main Camera", "MainCamera");
            GameObject debug = Build.Text("debugText", "", 0.02f, 0.3f);
            GameObject gallery = Build.Swipe(Build.Tex("Screenshots", 0.5f, 0.5f, 480, 320));
            Build.Add<Ani_stuff_screenshot>(gallery, a => a.textNoPhoto = Build.Blank("NoPhoto"));
            Build.Add<UpLoadPicSS>(gallery);
            Build.Add<UniShareTht>(gallery, u => u.debugText = debug.guiText);
            Build.Button("btnBack", 2, 0.85f, 0.1f, "BACK");
        }
    }
}
