// The host's part: the stage scenes bbE01…bbE11 (loaded additively on a lobby scene) and the fighter prefabs.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // The stages differ only by name and art. Units: a fighter stands about 60 tall, its root at its feet;
        // the ring ("Ground") is 300 wide with its top at y 0, the ring-out floor ("Ringout") lies 1 lower around it.
        static void Stage(string stage)
        {
            // Build.Text has already put a GUIText on Code_game by the time this init runs, so
            // code.guiText is that text and GameManager writes the player list into the top-left
            // corner.
            GameObject code = Build.Text("Code_game", "", 0.02f, 0.97f);
            Build.Add<PhotonView>(code);
            Build.Add<GameManager>(code, g => g.guiPlayers = code.guiText);
            Build.Add<Chat>(code);

            // CubeA and CubeB stand 100 apart on the z axis, 1 above the ring top; CubeA is turned
            // 180 degrees so the two face each other, and DummyCam gets them as ObjHip1 and
            // ObjHip2.
            GameObject cubeA = Build.Obj("CubeA"), cubeB = Build.Obj("CubeB");
            cubeA.transform.position = new Vector3(0, 1, 50);
            cubeA.transform.rotation = Quaternion.Euler(0, 180, 0);
            cubeB.transform.position = new Vector3(0, 1, -50);
            foreach (string n in new[] { "CubeStage0x", "CubeStageCF1", "CubeStageCF2", "CubeStageCF3", "wall" }) Build.Add<MeshRenderer>(Build.Obj(n));
            // Find works here because the loop above has just made "wall"; it lands 60 up at the
            // back, 250 from the centre.
            GameObject.Find("wall").transform.position = new Vector3(0, 60, -250);
            // DM marks the ring centre at half a fighter's height (60 / 2 = 30); the camera below
            // aims at it.
            Build.Obj("DM").transform.position = new Vector3(0, 30, 0);
            Floor("Ground", 300, 0);
            // The ring-out floor is much wider than the ring, so it also lies under everything
            // outside the ring.
            Floor("Ringout", 2000, -1);

            GameObject cam = Build.Camera("Main Camera", "MainCamera");
            // The camera stands 150 to the side of the centre and 30 above DM, so LookAt tilts it
            // slightly down.
            cam.transform.position = new Vector3(150, 60, 0);
            cam.transform.LookAt(GameObject.Find("DM").transform);
            // Each stage gets its own sky material name, e.g. "skybbE01" for bbE01.
            Build.Add<Skybox>(cam, s => s.material = new Material { name = "sky" + stage });
            Build.Add<CamLookAt>(cam);
            Build.Add<CamTakeShot>(cam, c => c.takeHiResShotA = true);
            // fadeOut sent to this "Main Camera" darkens the screen to black.
            Build.Add<CameraFade>(cam);

            // The HUD: blood and power bars (red under, yellow reserve), their texts, the clock and the boards.
            foreach (string side in new[] { "A", "B" })
            {
                // x is a pixel offset from the left edge of the screen (see Bar): side A starts at
                // 20, side B at 700.
                float x = side == "A" ? 20 : 700;
                // Replace gives names such as guiHealthA and guiHealthAR, so both sides get the
                // same set of bars.
                foreach (string bar in new[] { "guiHealth#", "guiHealth#R" }) Bar(bar.Replace("#", side), x, 0.927f);
                foreach (string bar in new[] { "guiTPower#", "guiTPower#Y", "guiTPower#R" }) Bar(bar.Replace("#", side), x, 0.89f);
                Build.Add<BlinkText>(Build.Text("GuiBlood" + side, "", side == "A" ? 0.02f : 0.75f, 0.88f));
                Build.Text("GuiPower" + side, "", side == "A" ? 0.02f : 0.75f, 0.84f);
                Build.Tex("guiPIC" + side, 0.5f, 0.75f, 273, 91);
                // The loss picture shares its centre and size with guiPIC of the same side; its
                // ani_film plays one blank frame, e.g. "lossA".
                Build.Add<ani_film>(Build.Tex("guiPIC" + side + "Loss", 0.5f, 0.75f, 273, 91), f => f.texFwd = new[] { Build.Blank("loss" + side) });
            }
            Build.Text("GUItimer", "", 0.47f, 0.97f);
            Build.Add<texttype>(Build.Text("GUIResult", "", 0.5f, 0.6f), t => t.additionalLines = new string[0]);
            Build.Text("GUICODE", "", 0.4f, 0.08f);
            Build.Text("GUIFIGHTERS", "", 0.3f, 0.82f);
            Build.Text("GuiSpeed", "", 0.85f, 0.03f);
            Build.Add<BlinkText2>(Build.Text("guiInfo", "", 0.4f, 0.7f));
            Build.Add<BlinkText2>(Build.Text("guiProperties", "", 0.02f, 0.03f));
            // The board gets 15 blank frames (board0 to board14), b_gui3 gets three.
            Build.Add<ani_stuff_pop>(Build.Tex("b_board", 0.5f, 0.5f, 480, 320), p => p.TextMat = Blanks("board", 15));
            Build.Add<ani_stuff_pop>(Build.Tex("b_gui3", 0.5f, 0.5f, 480, 320), p => p.TextMat = Blanks("gui3", 3));
            // A zero-sized texture at the viewport corner whose inset is then set to the full
            // screen in pixels; Screen is read once, when the stage is built. AB receives it as
            // GuiBlackNen.
            GameObject backdrop = Build.Tex("GuiBlackNen", 0, 0, 0, 0);
            backdrop.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
            GameObject hit = Build.Tex("GuiHit", 0.5f, 0.5f, 960, 640);

            // DummyCam stands on the DM point; AB, DummyCam and BtnHitCC share this object and its
            // AudioSource.
            GameObject dummy = Build.Obj("DummyCam");
            dummy.transform.position = new Vector3(0, 30, 0);
            Build.Add<AudioSource>(dummy);
            Clips(Build.Add<AB>(dummy, a => a.GuiBlackNen = backdrop));
            // Every AudioClip field of DummyCam except SndDL gets a blank clip; SndDL is left as
            // the component has it.
            Clips(Build.Add<DummyCam>(dummy, d => { d.ObjHip1 = cubeA; d.ObjHip2 = cubeB; }), "SndDL");
            Build.Add<BtnHitCC>(dummy);
            foreach (string n in new[] { "btn_healthplus", "btn_balanceplus" })
            {
                GameObject b = Build.Tex(n, n == "btn_healthplus" ? 0.1f : 0.2f, 0.65f, 80, 80);
                // kindX tells the two buttons apart: 1 for health, 2 for balance.
                Build.Add<HealthPlus>(b, h => { h.kindX = n == "btn_healthplus" ? 1 : 2; h.osound = (GameObject)Resources.Load("SndTick"); });
                Build.Add<ani_stuffPlus>(b);
            }

            GameObject shot = Build.Tex("Btn_ShotPic", 0.93f, 0.55f, 80, 80);
            Build.Add<BtnCamShot>(shot, b => b.osound = (GameObject)Resources.Load("SndTick"));
            Build.Add<ani_stuffPlus_Cam>(shot);
            Build.Add<SwitchCam>(Build.Tex("btn_switchcam", 0.93f, 0.75f, 80, 80), s => s.ObGuiHit = hit);
            foreach (string n in new[] { "b_Like", "b_Buddy" })
            {
                GameObject b = Build.Tex(n, n == "b_Like" ? 0.8f : 0.9f, 0.4f, 80, 80);
                Build.Add<ani_stuffPlus>(b);
                // Only b_Like gets a label and a BtnActionShow (Kind 9); b_Buddy keeps just its
                // ani_stuffPlus.
                if (n == "b_Like") { Build.Add<GUIText>(b, t => { t.text = "LIKE"; t.anchor = TextAnchor.MiddleCenter; }); Action(b, 9); }
            }

            GameObject light = Build.Obj("Directional light");
            Build.Add<LensFlare>(light);
            // The Light is added from inside this init, so it sits on the same object as
            // LightOnOff and is handed straight to Light1.
            Build.Add<LightOnOff>(light, l => { l.Light1 = Build.Add<Light>(light); l.OElecLeak = (GameObject)Resources.Load("OElec"); l.OSnd = (GameObject)Resources.Load("OSndElec"); });
            foreach (string n in new[] { "Sparkle RisingC", "Sparkle Rising1", "Sparkle Rising2", "Sparkle Rising3", "Sparkle Rising4" })
            {
                GameObject f = Build.Obj(n);
                Build.Add<ParticleEmitter>(f);
                // Each sparkle's EmiterDelay points both fireworks at its own emitter.
                Build.Add<EmiterDelay>(f, e => e.Firework1 = e.Firework2 = f);
            }
            foreach (string n in new[] { "FXLightSnow", "FX_Rain", "FX_Spit" }) Build.Add<ParticleEmitter>(Build.Obj(n));

            // The pad: BtnHitX lays each button out by its BtnAtt.
            string[,] pad = { { "btn_H", "H" }, { "btn_K", "K" }, { "btn_P", "P" }, { "btn_S1", "S1" }, { "btn_S2", "S2" }, { "btn_S3", "S3" }, { "btn_L", "L" }, { "btn_R", "R" },
                              { "btn_FWD", "Fwd" }, { "btn_BCK", "Bck" }, { "btn_FWDJ", "FwdJ" }, { "btn_BCKJ", "BckJ" }, { "btn_UP", "J" }, { "btn_DWN", "Down" } };
            // Every pad button starts at the viewport origin with a 100 x 100 inset; TexDis is a
            // blank named after its BtnAtt, e.g. "disH".
            for (int i = 0; i < pad.GetLength(0); i++)
            {
                string att = pad[i, 1];
                Build.Add<BtnHitX>(Build.Tex(pad[i, 0], 0, 0, 100, 100), b => { b.BtnAtt = att; b.TexDis = Build.Blank("dis" + att); });
            }
            // The pop-ups BtnActionShow serves, by Kind (the style switch shows and hides by its texture), in a column
            // between the two halves of the pad, so that a tap on one presses no pad button.
            string[,] popups = { { "btnShowHealthInfo", "2", "OPP. BLOOD" }, { "btnShowPhoto", "1", "OPP. PHOTO" }, { "btnShowInfo", "7", "FIGHTER INFO" },
                                 { "btnShowLightonoff", "500", "LIGHT ON/OFF" }, { "btnShowNoRingout", "19", "NO RINGOUT" }, { "btnShowCamReplay", "8", "CAM REPLAY -2 c." },
                                 { "btnShowAutoFight", "101", "AUTO FIGHT -2 c." }, { "btnlearnstyle", "209", "LEARN STYLE -10 c." }, { "btn_Heal", "115", "HEAL -2 c." },
                                 { "btnswitchstyle", "208", "" }, { "GuiTextPretendSwitch", "501", "PRETEND" } };
            for (int i = 0; i < popups.GetLength(0); i++)
            {
                // Rows step down by 0.06 from 0.9, so the eleventh pop-up (i = 10) sits at 0.3.
                GameObject b = Build.Tex(popups[i, 0], 0.5f, 0.9f - 0.06f * i, 120, 30);
                // The lambda reads i while Build.Add runs it, inside the same pass of the loop, so
                // each pop-up gets its own label; btnswitchstyle's label is empty.
                Build.Add<GUIText>(b, t => t.text = popups[i, 2]);
                // The kind is stored as text in the table and parsed here, e.g. "500" becomes 500.
                Action(b, int.Parse(popups[i, 1]));
            }
        }

        static void Floor(string name, float size, float top)
        {
            // The floor object is named and tagged with the same word, e.g. "Ground".
            GameObject g = Build.Obj(name, null, name);
            // The box is 10 thick and centred 5 below top, so its upper face lies exactly at top:
            // Ground spans -10 to 0, Ringout -11 to -1.
            g.transform.position = new Vector3(0, top - 5, 0);
            Build.Add<BoxCollider>(g, c => c.size = new Vector3(size, 10, size));
        }

        // A HUD bar: ScaleHeath sizes it to the screen; the inset is in pixels from the viewport point (0, y).
        static void Bar(string name, float x, float y)
        {
            GameObject g = Build.Tex(name, 0, y, 240, 19);
            // The centred inset from Tex is replaced so that the bar's left end sits x pixels from
            // the screen edge and its bottom at the viewport height y.
            g.guiTexture.pixelInset = new Rect(x, 0, 240, 19);
            Build.Add<ScaleHeath>(g);
        }

        static void Action(GameObject g, int kind)
        {
            Build.Add<BtnActionShow>(g, a => { a.Kind = kind; a.osound = (GameObject)Resources.Load("SndTick"); });
        }

        static Texture2D[] Blanks(string name, int n)
        {
            Texture2D[] t = new Texture2D[n];
            // Frames are named by index: Blanks("gui3", 3) gives gui30, gui31 and gui32.
            for (int i = 0; i < n; i++) t[i] = Build.Blank(name + i);
            return t;
        }

        // Blank clips in a behaviour's AudioClip fields (the Inspector's sounds), except those named.
        static void Clips(MonoBehaviour b, params string[] except)
        {
            // GetFields without flags returns only public fields; each matching field gets a clip
            // named after it, and except is matched by field name.
            foreach (FieldInfo f in b.GetType().GetFields())
                if (f.FieldType == typeof(AudioClip) && Array.IndexOf(except, f.Name) < 0) f.SetValue(b, Build.Clip(f.Name));
        }

        // The eight fighters GameManager instantiates by name, with the tag the code knows each by.
        static readonly string[,] Fighters = { { "Ms. J.", "Player_Kururu" }, { "Mr. M.", "Player_Marcus" }, { "Mr. T.", "Player_Tomo" }, { "Mr. B.", "Player_Big" },
                                               { "Mr. R.", "Player_R" }, { "Ms. A.", "Player_A" }, { "Mr. D.", "Player_D" }, { "Ms. I.", "Player_I" } };

        static void RegisterFightResources()
        {
            for (int i = 0; i < Fighters.GetLength(0); i++)
            {
                // Engine.Prefab may call the builder after the loop has moved on, so the tag is
                // copied into a local made fresh on each pass instead of reading Fighters[i, 1]
                // inside the lambda.
                string tag = Fighters[i, 1];
                Engine.Prefab(Fighters[i, 0], g => Fighter(g, tag));
            }
        }

        // A fighter: the root that HitPara, LookAtOpp and Ragdoll drive, and Body/Hip with the body parts in a guard
        // (left forearm forward, right forearm at the chest), each part a kinematic box body joined to the part it hangs on.
        static void Fighter(GameObject g, string tag)
        {
            g.tag = tag;
            // Centre 30 and height 60 make the capsule span from the feet at the root up to 60.
            Build.Add<CharacterController>(g, c => { c.center = new Vector3(0, 30, 0); c.radius = 6; c.height = 60; });
            Animation anim = Build.Add<Animation>(g);
            foreach (string clip in Cycles.Split(' ')) anim[clip].wrapMode = WrapMode.Loop;
            Build.Add<AudioSource>(g);
            Build.Add<PhotonView>(g);
            // The hip sits under an object named "Body" and, at x 0, keeps the plain name "Hip",
            // matching the "Body/Hip" path ActiveRagdoll looks up; it is joined to nothing.
            GameObject hip = Part("Hip", Build.Obj("Body", g.transform).transform, new Vector3(0, 30, 0), new Vector3(14, 8, 8), null);
            GameObject chest = Part("Chest", hip.transform, new Vector3(0, 12, 0), new Vector3(14, 16, 8), hip);
            // Head and chest both hang from the hip transform, but the joints chain them: head to
            // chest, chest to hip.
            GameObject head = Part("Head", hip.transform, new Vector3(0, 25, 0), new Vector3(8, 10, 8), chest);
            GameObject teeth = Build.Obj("Teeth", head.transform);
            // The teeth sit 2 below and 4 in front of the head's centre; HitPara gets this object.
            teeth.transform.localPosition = new Vector3(0, -2, 4);
            // s is -1 for the left side and 1 for the right, which gives each part its sign of x
            // and so its L or R name.
            foreach (int s in new[] { -1, 1 })
            {
                GameObject arm = Part("Arm", hip.transform, new Vector3(9 * s, 14, 2), new Vector3(4, 12, 4), chest);
                // The left forearm reaches forward (z 7, 8 deep) and the right stays near the
                // chest (z 1), forming the guard.
                if (s < 0) Part("ForeArm", hip.transform, new Vector3(-4, 10, 7), new Vector3(4, 4, 8), arm);
                else Part("ForeArm", hip.transform, new Vector3(4, 10, 1), new Vector3(4, 4, 6), arm);
                GameObject thigh = Part("Thigh", hip.transform, new Vector3(4 * s, -10, 1), new Vector3(5, 14, 5), hip);
                Part("Shin", hip.transform, new Vector3(4 * s, -22, 2), new Vector3(5, 12, 5), thigh);
            }
            foreach (string n in new[] { "Camera", "Camera1" })
            {
                GameObject c = Build.Obj(n, g.transform);
                c.transform.localPosition = n == "Camera" ? new Vector3(0, 45, -30) : new Vector3(25, 50, -45);
                // Both fighter cameras start off: "Camera" sits behind and above the fighter,
                // "Camera1" further back and to the side.
                Build.Add<UnityEngine.Camera>(c, k => k.enabled = false);
                Build.Add<Skybox>(c);
            }
            GameObject face = Build.Obj("BodyFace", g.transform);
            Build.Add<SkinnedMeshRenderer>(face, r => r.materials = new[] { new Material { name = "face" }, new Material { name = "skin" } });
            Build.Add<ChangeFaceBlood>(face, f =>
            {
                f.BodyHitMat01 = new Material { name = "face1" }; f.BodyHitMat02 = new Material { name = "face2" };
                f.BodyHitMat03 = new Material { name = "face3" }; f.BodyHitMat04 = new Material { name = "face4" };
                // BodyTatooIndex 1 is the slot of the second material set on the face renderer
                // above.
                f.BodyTatoo = new Material { name = "tattoo" }; f.BodyTatooIndex = 1;
            });
            Clips(Build.Add<HitPara>(g, h => { h.Teeth = teeth; h.BodyFaceObj = face; h.BloodSplash = (GameObject)Resources.Load("Bloodthtlong"); }));
            Build.Add<LookAtOpp>(g);
            Build.Add<Ragdoll>(g);
            // ActiveRagdoll is added after the body parts exist, so the Rigidbodies it collects
            // and the poses it records include all of them.
            Build.Add<ActiveRagdoll>(g);
            // AniSpeed sets speed and layer on the Animation added earlier to this same root.
            Build.Add<AniSpeed>(g);
        }

        // The clips that loop (idles, walks, guards); the other moves play once.
        const string Cycles = "idle idle_A idle_D idle_I idle_J idle_M idle_R idle_T h_B h_D h_I h_a h_r h_ryan h_tomo wf_tomo wb_tomo wo_tomo wi_tomo "
            + "J_WF J_WB J_WO J_WI M_WF M_WB M_WO M_WI WF_A WB_A WO_A WI_A WF_B WB_B WO_B WI_B WF_D WB_D WO_D WI_D WF_I WB_I WO_I WI_I WF_R WB_R WO_R WI_R";

        // A body part: named and tagged as the code compares it, at a place relative to the hip.
        static GameObject Part(string tag, Transform parent, Vector3 at, Vector3 size, GameObject joinedTo)
        {
            // The name takes L or R from the sign of x, while the tag stays the plain part name:
            // Part("Arm", ..., x = -9) gives "ArmL", tagged "Arm".
            GameObject p = Build.Obj(at.x < 0 ? tag + "L" : at.x > 0 ? tag + "R" : tag, parent, tag);
            p.transform.localPosition = at;
            Build.Add<BoxCollider>(p, c => c.size = size);
            // Parts start kinematic, matching ActiveRagdoll's animated state; Ragdoll(true) later
            // hands them to physics.
            Build.Add<Rigidbody>(p, r => r.isKinematic = true);
            // The joint needs joinedTo's Rigidbody, so a part must be built after the part it
            // hangs on.
            if (joinedTo != null) Build.Add<CharacterJoint>(p, j => j.connectedBody = joinedTo.rigidbody);
            Build.Add<HitBody>(p);
            Build.Add<VeloAngle>(p);
            return p;
        }
    }
}
