/*
 * Runs the per-tick fight clock and the match bookkeeping around it for the partial class AB.
 * ShowTime is the hub. It counts down the end screen (XX) and the waiting window (SecWait). Once
 * both fighters are ready, it runs a one-time setup that settles coins through MoneyRefresh and
 * writes tournament entries to PlayerPrefs, then advances Duration and the round clock X, which
 * Watchface formats. Stored values are written with DeEnCryp.Md5XSum and read back with
 * DeEnCryp.DeMd5XXSum under numeric string keys. The coroutines load or download fighter pictures
 * into a local cache folder checked by IsPathInsideFolder, post tournament results and show timed
 * warnings, and each download coroutine uses its own flag to refuse overlapping runs.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;
using System.Collections;

public partial class AB : UnityEngine.MonoBehaviour
{

    /// <summary>
    /// Show the time of controlling
    /// </summary>
    virtual public void Watchface()
    {
        // Minutes are floor(X/60) and seconds are the rounded remainder. The four branches add a
        // leading zero to whichever part is below 10. For example, X = 125 gives minutes 2 and
        // seconds 5, so "02:05", and X = 754 gives "12:34".
        if (Mathf.RoundToInt(X - 60 * Mathf.Floor(X / 60)) >= 10)
        {
            if (!(Mathf.Floor(X / 60) < 10))
            {
                TxtGUItimer.text = Mathf.Floor(X / 60) + ":" + Mathf.RoundToInt(X - 60 * Mathf.Floor(X / 60));
            }
            else
            {
                TxtGUItimer.text = "0" + Mathf.Floor(X / 60) + ":" + Mathf.RoundToInt(X - 60 * (Mathf.Floor(X / 60)));
            }
        }
        else if (!(Mathf.Floor(X / 60) < 10))
        {
            TxtGUItimer.text = Mathf.Floor(X / 60) + ":0" + Mathf.RoundToInt(X - 60 * (Mathf.Floor(X / 60)));
        }
        else
        {
            TxtGUItimer.text = "0" + Mathf.Floor(X / 60) + ":0" + Mathf.RoundToInt(X - 60 * (Mathf.Floor(X / 60)));
        }
        // The round count follows a slash, so X = 125 with XRounds = 3 shows "02:05/3".
        TxtGUItimer.text = TxtGUItimer.text + ("/" + XRounds);
    }

    /// <summary>
    /// Snoc is kept at 17 times CoinB and serves as a second copy of the coin count. If CoinB is
    /// more than 30 above Snoc/17, CoinB is set back from Snoc and nothing else happens. For
    /// example, CoinB = 200 with Snoc = 1700 gives 200 − 100 = 100 &gt; 30, so CoinB becomes 100.
    /// </summary>
    virtual public void MoneyRefresh(string amt)
    {
        if (CoinB - Mathf.RoundToInt((Snoc / 17)) > 30)
        {
            CoinB = Mathf.RoundToInt((Snoc / 17));
            print("Problem");
        }
        else
        {
            // Otherwise the second copy is brought up to date before the label is rebuilt and the
            // value is stored, so the next check compares against this value.
            Snoc = CoinB * 17;
            prop.guiText.text = StInjuredCurrent + " Coins (c.): " + CoinB + "";
            // The body balance line is added only when BalanceP is positive.
            if (BalanceP > 0)
            {
                prop.guiText.text = prop.guiText.text + ("\n" + "Body Bal.: " + BalanceP + "");
            }
            // The coin count is persisted under key "23" on each successful refresh, not only when
            // it changes.
            PlayerPrefs.SetString("23", DeEnCryp.Md5XSum("23", CoinB.ToString()));
            // CoinA remembers the last shown count, so the label blinks only when the count
            // differs from the previous refresh.
            if (CoinA != CoinB)
            {
                CoinA = CoinB;
                prop.SendMessage("ActivateBlinkInSec", 2f, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Shows the shortfall message with DeductionBonus, blinks it, then restores the normal coin
    /// label after the wait.
    /// </summary>
    virtual public IEnumerator MoneyNotEnough()
    {
        prop.guiText.text = "Coin: " + CoinB + "(-" + DeductionBonus + ")" + " not enough!";
        prop.SendMessage("ActivateBlinkInSec", 1.5f, SendMessageOptions.DontRequireReceiver);
        // WaitForSeconds runs on scaled time, so multiplying by Time.timeScale keeps the wait near
        // three real seconds. At a time scale of 3 it waits 9 scaled seconds.
        yield return new UnityEngine.WaitForSeconds(3 * Time.timeScale);
        prop.guiText.text = StInjuredCurrent + "Coins (c.): " + CoinB + "";
        if (BalanceP > 0)
        {
            prop.guiText.text = prop.guiText.text + ("\n" + "Body Bal.: " + BalanceP + "");
        }
    }

    /// <summary>
    /// used for tournament purpose only
    /// </summary>
    virtual public IEnumerator WWWTourNow(int winvar)
    {
        // Nothing is sent outside a tournament.
        if (tournamentID <= 0)
        {
            yield break;
        }
        // blb_run2 stays true while the request is in flight and is cleared at the end.
        blb_run2 = true;
        WWWForm form = null;
        form = new WWWForm();
        form.AddField("kind", "3");
        form.AddField("tourid", DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("25").ToString()));
        form.AddField("playerid", DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("33").ToString()));
        form.AddField("win", winvar.ToString());
        form.AddField("atSec", Duration.ToString());
        form.AddField("round", DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString()));
        form.AddField("playername", DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("94").ToString()));
        form.AddField("opponent", DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("13").ToString()));
        // The round number is decoded from key "31" and incremented. int.Parse throws if the
        // decoded text is not an integer, which ends the coroutine with blb_run2 still set.
        form.AddField("roundplus", (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString())) + 1).ToString());
        form.AddField("opponentid", OppIDSt);
        form.AddField("character", MainCharacter);
        form.AddField("point", TotalPointX.ToString());
        // The check field is phpEn applied to the decoded player id, tour id and round joined in
        // that order.
        form.AddField("kt", DeEnCryp.phpEn(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("33").ToString()) + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("25").ToString()) + DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString())));
        // The same results are cached locally before the request. Key "39" is set to "1" here and
        // goes back to "0" only after an OKAY reply.
        PlayerPrefs.SetString("34", DeEnCryp.Md5XSum("34", winvar.ToString()));
        PlayerPrefs.SetString("35", DeEnCryp.Md5XSum("35", Duration.ToString()));
        PlayerPrefs.SetString("92", DeEnCryp.Md5XSum("92", OppIDSt));
        PlayerPrefs.SetString("37", DeEnCryp.Md5XSum("37", (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString())) + 1).ToString()));
        PlayerPrefs.SetString("151", DeEnCryp.Md5XSum("151", MainCharacter));
        PlayerPrefs.SetString("153", DeEnCryp.Md5XSum("153", TotalPointX.ToString()));
        PlayerPrefs.SetString("39", DeEnCryp.Md5XSum("39", "1"));
        RS1A = "";
        WWW w = new WWW("http://fightserver.example/bb/touruserfight.php", form);
        yield return w;
        print("w.text:" + w.text);
        RSA = w.text.Replace("\n", "");
        RSA = w.text.TrimStart();
        print("RSAo" + RSA);
        // A reply is accepted only if at least 5 characters remain and the first four are "OKAY".
        // The rest of the reply is kept without its last character. For example, "OKAY123\n" keeps
        // "123". Anything shorter marks the result "-1".
        if (RSA.Length >= 5)
        {
            print("dataO: " + RSA);
            string xdA = RSA.Substring(0, 4);
            if (xdA == "OKAY")
            {
                print("OK PASSED");
                RSA = RSA.Substring(4, RSA.Length - 5);
            }
            RS1A = xdA;
        }
        else
        {
            RS1A = "-1";
        }
        // Only a confirmed reply clears the pending markers "39" and "87". On any other reply they
        // stay as written above.
        if (RS1A == "OKAY")
        {
            print("OK PASSED!!!");
            PlayerPrefs.SetString("39", DeEnCryp.Md5XSum("39", "0"));
            PlayerPrefs.SetString("87", DeEnCryp.Md5XSum("87", "0"));
        }
        blb_run2 = false;
    }

    /// <summary>
    /// Check if images for challenger(s)
    /// </summary>
    virtual public IEnumerator WWWChamPic()
    {
        // The flag blocks a second run while a load is in progress. Each exit path below clears
        // it.
        if (blb_run22x)
        {
            yield break;
        }
        blb_run22x = true;
        // The cached file name comes straight from the decoded value of key "601".
        string v6x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("601"));
        string m_LocalFileName = Application.persistentDataPath + "/BBVS_userpic/" + v6x;
        // The decoded name is rejected if it resolves outside the picture folder, for example
        // through "..".
        if (!IsPathInsideFolder(Application.persistentDataPath + "/BBVS_userpic/", m_LocalFileName))
        {
            blb_run22x = false;
            yield break;
        }
        // A cached file is loaded through a file URL and used without a size check.
        if (System.IO.File.Exists(m_LocalFileName))
        {
            WWW tWWWd = new WWW("file:///" + m_LocalFileName);
            yield return tWWWd;
            WallPicCham = tWWWd.texture;
        }
        else
        {
            print(m_LocalFileName);
            WWW tWWW = new WWW("http://picserver.example/bbupic/" + v6x);
            yield return tWWW;
            // On a download error the coin-process flag is also cleared and WallPicCham keeps its
            // old texture.
            if (tWWW.error != null)
            {
                UnityEngine.Debug.Log("WWW Error: " + tWWW.error);
                Blb_CoinMainProcess = false;
                blb_run22x = false;
                yield break;
            }
            Texture2D Picx = null;
            Picx = tWWW.texture;
            // The texture is re-encoded to PNG before saving, so the size check applies to the
            // re-encoded bytes, not the downloaded ones.
            byte[] bytes = Picx.EncodeToPNG();
            System.IO.File.WriteAllBytes(m_LocalFileName, bytes);
            if (System.IO.File.Exists(m_LocalFileName))
            {
                System.IO.FileInfo fileInfo = null;
                fileInfo = new System.IO.FileInfo(m_LocalFileName);
                // Files under 3000 bytes are deleted and not shown, so the next call downloads the
                // picture again.
                if (fileInfo.Length < 3000)
                {
                    System.IO.File.Delete(m_LocalFileName);
                }
                else
                {
                    WallPicCham = Picx;
                }
            }
        }
        blb_run22x = false;
    }

    /// <summary>
    /// Check if images for challenger(s)
    /// </summary>
    virtual public IEnumerator WWWChamPic1()
    {
        // Same flow as WWWChamPic, using key "602", its own flag blb_run22xx and WallPicCham1.
        if (blb_run22xx)
        {
            yield break;
        }
        blb_run22xx = true;
        string v6x = DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("602"));
        string m_LocalFileName = Application.persistentDataPath + "/BBVS_userpic/" + v6x;
        if (!IsPathInsideFolder(Application.persistentDataPath + "/BBVS_userpic/", m_LocalFileName))
        {
            blb_run22xx = false;
            yield break;
        }
        if (System.IO.File.Exists(m_LocalFileName))
        {
            WWW tWWWd = new WWW("file:///" + m_LocalFileName);
            yield return tWWWd;
            WallPicCham1 = tWWWd.texture;
        }
        else
        {
            print(m_LocalFileName);
            WWW tWWW = new WWW("http://picserver.example/bbupic/" + v6x);
            yield return tWWW;
            if (tWWW.error != null)
            {
                UnityEngine.Debug.Log("WWW Error: " + tWWW.error);
                Blb_CoinMainProcess = false;
                blb_run22xx = false;
                yield break;
            }
            Texture2D Picx = null;
            Picx = tWWW.texture;
            byte[] bytes = Picx.EncodeToPNG();
            System.IO.File.WriteAllBytes(m_LocalFileName, bytes);
            if (System.IO.File.Exists(m_LocalFileName))
            {
                System.IO.FileInfo fileInfo = null;
                fileInfo = new System.IO.FileInfo(m_LocalFileName);
                if (fileInfo.Length < 3000)
                {
                    System.IO.File.Delete(m_LocalFileName);
                }
                else
                {
                    WallPicCham1 = Picx;
                }
            }
        }
        blb_run22xx = false;
    }

    /// <summary>
    /// Download and save opponent's image if not exist
    /// </summary>
    virtual public IEnumerator WWWOppPic()
    {
        // The opponent id "0" skips the download, as does a run already in progress.
        if (OppIDSt == "0" || blb_run22)
        {
            yield break;
        }
        blb_run22 = true;
        print("OK PASSED PIC check");
        // The indexed name is the cache check. The plain name gets a copy of the same bytes after
        // a successful download.
        string m_LocalFileName = Application.persistentDataPath + "/BBVS_userpic/" + OppIDSt + "_" + OppPicIndexSt + ".png";
        string m_LocalFileNameA = Application.persistentDataPath + "/BBVS_userpic/" + OppIDSt + ".png";
        if (!IsPathInsideFolder(Application.persistentDataPath + "/BBVS_userpic/", m_LocalFileName)
            || !IsPathInsideFolder(Application.persistentDataPath + "/BBVS_userpic/", m_LocalFileNameA))
        {
            blb_run22 = false;
            yield break;
        }
        // When the indexed file already exists nothing is assigned here, so the opponent picture
        // is not updated by this call.
        if (System.IO.File.Exists(m_LocalFileName))
        {
        }
        else
        {
            print(m_LocalFileName);
            WWW tWWW = new WWW("http://picserver.example/bbupic/" + OppIDSt + "_" + OppPicIndexSt + ".png");
            yield return tWWW;
            Texture2D PicMe = null;
            if (tWWW.error != null)
            {
                UnityEngine.Debug.Log("WWW Error: " + tWWW.error);
                Blb_CoinMainProcess = false;
                blb_run22 = false;
                yield break;
            }
            PicMe = tWWW.texture;
            byte[] bytes = PicMe.EncodeToPNG();
            System.IO.File.WriteAllBytes(m_LocalFileName, bytes);
            System.IO.FileInfo fileInfo = null;
            fileInfo = new System.IO.FileInfo(m_LocalFileName);
            // As in the other downloads, a re-encoded PNG under 3000 bytes is deleted and never
            // shown.
            if (fileInfo.Length < 3000)
            {
                System.IO.File.Delete(m_LocalFileName);
            }
            else
            {
                // The downloaded picture goes to the side opposite RightControl: B when it is
                // false and A when it is true.
                if (!RightControl)
                {
                    btnShowPhotoB.guiTexture.texture = PicMe;
                    WallFighterB = PicMe;
                }
                else
                {
                    btnShowPhotoA.guiTexture.texture = PicMe;
                    WallFighterA = PicMe;
                }
                System.IO.File.WriteAllBytes(m_LocalFileNameA, bytes);
            }
        }
        blb_run22 = false;
    }

    /// <summary>
    /// Check if user not push buttons for a while then force the time below!
    /// </summary>
    virtual public void CheckSlowMotionFunc()
    {
        // Counts consecutive calls while the time scale is not 3 and blbSlowMotionSwitch is off.
        // Any call in the other state resets the count.
        if (Time.timeScale != 3 && !blbSlowMotionSwitch)
        {
            CheckSlowMotionSec++;
            // On the fourth counted call the time scale is forced to 3 and the count restarts. The
            // blink on "guiInfo" is stopped only if that object exists and ILiked is false.
            if (CheckSlowMotionSec >= 4)
            {
                Time.timeScale = 3;
                CheckSlowMotionSec = 0;
                GameObject aObj11 = GameObject.Find("guiInfo");
                if ((bool)aObj11 && !ILiked)
                {
                    aObj11.SendMessage("DeActivateBlink", string.Empty);
                }
            }
        }
        else
        {
            CheckSlowMotionSec = 0;
        }
    }

    /// <summary>
    /// Used for blood above the head of fighters
    /// </summary>
    virtual public void ShowBloodofHitPara(bool x)
    {
        // The message goes to O1 when RightControl is set and to O2 otherwise, each only if that
        // object exists.
        if (RightControl)
        {
            if ((bool)O1)
            {
                O1.SendMessage("ShowHideBloodPower", x, SendMessageOptions.DontRequireReceiver);
            }
        }
        else if ((bool)O2)
        {
            O2.SendMessage("ShowHideBloodPower", x, SendMessageOptions.DontRequireReceiver);
        }
    }

    virtual public void QuitFight()
    {
        Time.timeScale = 3;
        // "Code_game" is tried first and "Code_menu" only if it is absent. SendMessage without
        // DontRequireReceiver expects a receiver.
        gObj = GameObject.Find("Code_game");
        if (!gObj)
        {
            gObj = GameObject.Find("Code_menu");
        }
        gObj.SendMessage("DisconnectFromPhotonNow");
        GameObject aObj = null;
        aObj = GameObject.Find("Main Camera");
        if ((bool)aObj)
        {
            aObj.SendMessage("fadeOut");
        }
        // Recording is stopped and closed before the scene change only when ActiveCam is set.
        if (ActiveCam)
        {
            CamRecStop();
            CamRecClose();
        }
        Application.LoadLevel("bbmenuMainC");
    }

    virtual public void QuitFightSeqLevelupOff()
    {
        Time.timeScale = 3;
        // Unlike QuitFight, this stays in the scene and asks "Code_game" to start the next fight.
        gObj = GameObject.Find("Code_game");
        gObj.SendMessage("NextFight");
    }

    virtual public void ShowTime()
    {
        // XX counts down the end screen. Each branch quits or moves on when it reaches 0. Until
        // then, the rest of this method still runs on the same tick.
        if (XX > 0)
        {
            XX--;
            if (!PhotonNetworkofflineMode)
            {
                if ((bool)GUIFIGHTERSX)
                {
                    GUIFIGHTERSX.guiText.text = "....BACK TO MAIN MENU IN " + XX + " SECONDS...";
                }
                if (XX <= 0)
                {
                    QuitFight();
                    return;
                }
            }
            else if (LevelUpOff || SeqFightOff)
            {
                // tStart and tEnd are decoded counters. tEnd comes from key "126" in level-up mode
                // and from "127" in sequence mode.
                int tStart = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("159")));
                int tEnd = default(int);
                if (LevelUpOff)
                {
                    tEnd = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("126")));
                }
                else
                {
                    tEnd = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("127")));
                }
                // The next-fight path is taken only when the fight was won (WinInt == 1) and
                // tStart is above 1.
                if (tStart <= 1 || WinInt != 1)
                {
                    if ((bool)GUIFIGHTERSX)
                    {
                        GUIFIGHTERSX.guiText.text = "....BACK TO MAIN MENU IN " + XX + " SECONDS...";
                    }
                    if (XX <= 0)
                    {
                        QuitFight();
                        return;
                    }
                }
                else
                {
                    if ((bool)GUIFIGHTERSX)
                    {
                        // The shown fight number is tEnd − tStart + 2. For example, tEnd = 5 and
                        // tStart = 3 shows fight #4.
                        GUIFIGHTERSX.guiText.text = "....GO TO NEXT FIGHT #" + (tEnd - tStart + 2).ToString() + " IN " + XX + " SECONDS...";
                    }
                    if (XX <= 0)
                    {
                        QuitFightSeqLevelupOff();
                        return;
                    }
                }
            }
            else
            {
                if ((bool)GUIFIGHTERSX)
                {
                    GUIFIGHTERSX.guiText.text = "....BACK TO MAIN MENU IN " + XX + " SECONDS...";
                }
                if (XX <= 0)
                {
                    QuitFight();
                    return;
                }
            }
        }
        // Until the fight ends, SecWait counts down each tick and the fight is quit when it
        // reaches 0.
        if (!blbEnd)
        {
            if (SecWait <= 0)
            {
                QuitFight();
                return;
            }
            else
            {
                SecWait--;
                // With RightControl and a single player, the wait is capped at 15.
                if (RightControl && cntplayers == 1)
                {
                    if (SecWait > 15)
                        SecWait = 15;
                }
            }
        }
        // Nothing past this point runs until both fighters are ready.
        if (!Ready1 || !Ready2)
        {
            if ((bool)GUIFIGHTERSX)
            {
                GUIFIGHTERSX.guiText.text = "....WAITING FOR THE OPPONENT IN " + SecWait + " SECONDS...";
            }
        }
        else
        {
            // Level is reset to Slive/17 whenever they differ, the same kind of check MoneyRefresh
            // makes.
            if (UnityEngine.Mathf.RoundToInt((Slive / 17)) != Level)
            {
                Level = UnityEngine.Mathf.RoundToInt((Slive / 17));
                print("Problem");
            }
            // moneyfirst makes this setup run once, on the first tick where both fighters are
            // ready.
            if (!moneyfirst)
            {
                moneyfirst = true;
                gameObject.SendMessage("WWWSnd", SendMessageOptions.DontRequireReceiver);
                if (!PhotonNetworkofflineMode)
                    CancelInvoke("AutoStyleControl");
                if (!RightControl && !(FXfloat >= 3))
                {
                    // Weather effects start only when RightControl is false and FXfloat is below
                    // 3. They run once now and then every 90 seconds.
                    StartCoroutine(FXWeather());
                    InvokeRepeating("FXWeather", 0, 90);
                }
                if ((bool)GUIFIGHTERSX)
                {
                    SecWait = 5;
                    if (PhotonNetworkofflineMode)
                        ShowAllPlayer();
                    else
                        GUIFIGHTERSX.guiText.text = ".LOADING.";
                }
                // The wait window for the next stage is taken from key "111".
                SecWait = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("111")));
                Blb_CoinMainProcess = true;
                // In a tournament, a negative fee in "19" is moved into "16": subtracting it adds
                // its magnitude. "19" is then cleared, so the coin deduction below removes 0.
                hostfeeT = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("19").ToString()));
                if (tournamentID > 0 && hostfeeT < 0)
                {
                    PlayerPrefs.SetString("16", DeEnCryp.Md5XSum("16", (int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("16").ToString())) - hostfeeT).ToString()));
                    PlayerPrefs.SetString("19", DeEnCryp.Md5XSum("19", "0"));
                }
                // Any remaining fee in "19" is taken from CoinB and shown through MoneyRefresh.
                // "19" is then cleared so the same fee is not charged again.
                CoinB -= int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("19")).ToString());
                MoneyRefresh(CoinB.ToString());
                PlayerPrefs.SetString("19", DeEnCryp.Md5XSum("19", "0"));
                // The pending value in "122" is moved to "22", loaded as DeductionBonus, and "122"
                // is cleared.
                PlayerPrefs.SetString("22", DeEnCryp.Md5XSum("22", DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("122"))));
                DeductionBonus = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("22")).ToString());
                PlayerPrefs.SetString("122", DeEnCryp.Md5XSum("122", "0"));
                Blb_CoinMainProcess = false;
                // Tournament result entries are pre-filled with a loss marker "-1", placeholder
                // names and opponent id "0". The next timer tick and WWWTourNow overwrite them.
                if (tournamentID > 0)
                {
                    IntLevel = Level;
                    PlayerPrefs.SetString("34", DeEnCryp.Md5XSum("34", "-1"));
                    PlayerPrefs.SetString("35", DeEnCryp.Md5XSum("35", Duration.ToString()));
                    PlayerPrefs.SetString("37", DeEnCryp.Md5XSum("37", int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("31").ToString())).ToString()));
                    PlayerPrefs.SetString("39", DeEnCryp.Md5XSum("39", "1"));
                    PlayerPrefs.SetString("13", DeEnCryp.Md5XSum("13", "_'' abnormal-quit! '' "));
                    PlayerPrefs.SetString("94", DeEnCryp.Md5XSum("94", "_"));
                    PlayerPrefs.SetString("92", DeEnCryp.Md5XSum("92", "0"));
                    PlayerPrefs.SetString("151", DeEnCryp.Md5XSum("151", MainCharacter));
                    PlayerPrefs.SetString("153", DeEnCryp.Md5XSum("153", TotalPointX.ToString()));
                }
                // The picture panels are shifted 5000 pixels to the right by editing pixelInset.x.
                // Only the A panel is tested for existence before both are moved.
                if ((bool)guiPICAX)
                {
                    float tA = guiPICAX.guiTexture.pixelInset.x + 5000;
                    Rect tRect;
                    tRect = guiPICAX.guiTexture.pixelInset;
                    tRect.x = tA;
                    guiPICAX.guiTexture.pixelInset = tRect;
                    float tBx = guiPICBX.guiTexture.pixelInset.x + 5000;
                    tRect = guiPICBX.guiTexture.pixelInset;
                    tRect.x = tBx;
                    guiPICBX.guiTexture.pixelInset = tRect;
                }
                if ((bool)guiPICAXLoss)
                {
                    float tAx = guiPICAXLoss.guiTexture.pixelInset.x + 5000;
                    Rect tRect;
                    tRect = guiPICAXLoss.guiTexture.pixelInset;
                    tRect.x = tAx;
                    guiPICAXLoss.guiTexture.pixelInset = tRect;
                    float tBxx = guiPICBXLoss.guiTexture.pixelInset.x + 5000;
                    tRect = guiPICBXLoss.guiTexture.pixelInset;
                    tRect.x = tBxx;
                    guiPICBXLoss.guiTexture.pixelInset = tRect;
                }
            }
            // Duration and the clock advance only while blb_timer is set.
            if (!blb_timer)
            {
                return;
            }
            else
            {
                // The sound request repeats at durations 5, 65, 125 and so on.
                Duration++;
                if (Duration % 60 == 5)
                {
                    gameObject.SendMessage("WWWSnd", SendMessageOptions.DontRequireReceiver);
                }
                if (Duration == 3)
                {
                    ShowBloodofHitPara(false);
                }
                if (Duration == 3)
                {
                    //stage is on middle
                    CancelInvoke("StageCenterBlink");
                    StageCenterX.active = true;
                }
                // This runs on the first timer tick, Duration 1. The stage blink it starts is
                // cancelled two ticks later, when Duration reaches 3.
                if (!moneyfirst1)
                {
                    moneyfirst1 = true;
                    InvokeRepeating("StageCenterBlink", 0, 0.1f * Time.timeScale);
                    // The wait window is replaced with the value from key "112".
                    SecWait = int.Parse(DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("112")));
                    wall.renderer.material.mainTextureOffset = new Vector2(0, 0);
                    wall.renderer.material.mainTextureScale = new Vector2(1, 1);
                    Blb_CoinMainProcess = true;
                    PlayerPrefs.SetString("09", DeEnCryp.Md5XSum("09", "1"));
                    if (tournamentID > 0)
                    {
                        IntLevel = Level;
                        if (!RightControl)
                        {
                            // Key "94" always gets the fighter on the player's own side: A when
                            // RightControl is false and B when it is true. Key "13" gets the other
                            // fighter. WWWTourNow sends them as playername and opponent.
                            PlayerPrefs.SetString("13", DeEnCryp.Md5XSum("13", OrgFighterNameB + " (" + OrgFighterPlaceB + ")"));
                            PlayerPrefs.SetString("94", DeEnCryp.Md5XSum("94", OrgFighterNameA + " (" + OrgFighterPlaceA + ")"));
                            PlayerPrefs.SetString("92", DeEnCryp.Md5XSum("92", OppIDSt));
                        }
                        else
                        {
                            PlayerPrefs.SetString("94", DeEnCryp.Md5XSum("94", OrgFighterNameB + " (" + OrgFighterPlaceB + ")"));
                            PlayerPrefs.SetString("13", DeEnCryp.Md5XSum("13", OrgFighterNameA + " (" + OrgFighterPlaceA + ")"));
                            PlayerPrefs.SetString("92", DeEnCryp.Md5XSum("92", OppIDSt));
                        }
                    }
                    TxtResultPoint.alignment = TextAlignment.Center;
                    Blb_CoinMainProcess = false;
                    // The light is toggled only when both fighters set their light flags.
                    if (Ready1Light && Ready2Light)
                    {
                        GameObject aObj = GameObject.Find("Directional light");
                        aObj.SendMessage("LightOffOn", SendMessageOptions.DontRequireReceiver);
                    }
                    // Below mx 20, the ring-out warning depends on whether both fighters set their
                    // ring-out flags.
                    if (mx < 20)
                    {
                        if (Ready1RO && Ready2RO)
                        {
                            StartCoroutine(RingOutWarning("ATTENTION! RINGOUT WILL BE APPLIED FOR THE LAST 10 SECONDs"));
                        }
                        else
                        {
                            StartCoroutine(RingOutWarning("ATTENTION! OUT OF RING (RINGOUT)! YOU WILL LOSE THIS FIGHT!"));
                        }
                    }
                    // The health warning is shown only in tournaments with mx below 49.
                    if (mx < 49 && tournamentID > 0)
                    {
                        StartCoroutine(HeathPlusWarning(string.Empty + "ATTENTION! ''HEALTH +5%'' NOT APPIED FROM TOUR. FIGHTS OF ''QUARTER'' TO ''FINAL''!"));
                    }
                }
                // X at 0 freezes the clock, so a countdown stops at zero and Watchface is not
                // called again.
                if (X == 0)
                {
                    return;
                }
                // SWT makes the clock count up. Otherwise it counts down.
                if (SWT)
                {
                    X = X + 1;
                }
                else
                {
                    X = X - 1;
                }
                Watchface();
            }
        }
    }

    virtual public IEnumerator RingOutWarning(string sts)
    {
        // WaitForSeconds uses scaled time, so these delays shrink in real time when the time scale
        // is above 1. At a time scale of 3, 4.5 seconds is 1.5 real seconds.
        yield return new WaitForSeconds(4.5f);
        TxtResultPoint.SendMessage("WriteText", sts, SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(13.5f);
        TxtResultPoint.SendMessage("WriteText", "", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Both paths are made absolute before comparing, so segments like ".." cannot escape the
    /// folder.
    /// </summary>
    private static bool IsPathInsideFolder(string folder, string path)
    {
        try
        {
            string baseFull = System.IO.Path.GetFullPath(folder);
            // A trailing separator is added so that a sibling such as "BBVS_userpic2" does not
            // match "BBVS_userpic".
            if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += System.IO.Path.DirectorySeparatorChar;
            }
            string full = System.IO.Path.GetFullPath(path);
            // The comparison is ordinal and case-sensitive. The path must be strictly longer than
            // the folder, so the folder itself is rejected.
            return full.StartsWith(baseFull, StringComparison.Ordinal) && full.Length > baseFull.Length;
        }
        catch (Exception)
        {
            // Any path that cannot be resolved counts as outside the folder.
            return false;
        }
    }

    /// <summary>
    /// Same pattern as RingOutWarning, with longer scaled delays: the text appears after 19.5
    /// seconds and clears 28.5 seconds later.
    /// </summary>
    virtual public IEnumerator HeathPlusWarning(string sts)
    {
        yield return new WaitForSeconds(19.5f);
        TxtResultPoint.SendMessage("WriteText", sts, SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(28.5f);
        TxtResultPoint.SendMessage("WriteText", "", SendMessageOptions.DontRequireReceiver);
    }
}
