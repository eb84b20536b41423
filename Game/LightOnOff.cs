/*
 * Flickers a light, its lens flare and the scene's ambient light at random, either while ActiveX
 * is set and the AB component's blb_timer is on, or faster with random colours in firework mode.
 * OnOff is the one repeating callback; LightOffOn, Start and the firework methods start and cancel
 * it by name, sharing ActiveX, ActiveXFW and the threshold mm. ElecShock spawns a leak effect and
 * sound, with blb_shock blocking overlap until its wait ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LightOnOff : MonoBehaviour
{
    public bool blb_shock = true;
    public Light Light1;
    public bool ActiveX;
    public bool ActiveXFW;
    public GameObject OElecLeak;
    public GameObject OSnd;
    private float RndVar;
    private float RndVar1;
    /// <summary>
    /// Darkness threshold for OnOff: a roll in [-1, 1] above mm goes dark, so mm = -0.5 darkens
    /// about 75% of ticks and mm = 0 about half.
    /// </summary>
    private float mm;
    public AB ABm;
    public LensFlare lenF;
    public bool blbActiveX;

    public virtual void LightOffOn()
    {
        ActiveX = true;
        if (ActiveX)
            InvokeRepeating("OnOff", 1.5f, 0.15f);
    }

    public virtual void LightFireWorkEnable()
    {
        if (ActiveXFW)
            return;
        // Cancels the 0.15 s schedule first so it and the 0.09 s one do not both call OnOff.
        CancelInvoke("OnOff");
        ActiveXFW = true;
        mm = -0.5f;
        InvokeRepeating("OnOff", 0f, 0.09f);
    }

    public virtual IEnumerator LightFireWorkDisable()
    {
        if (!ActiveXFW)
            yield break;
        CancelInvoke("OnOff");
        ActiveXFW = false;
        yield return new WaitForSeconds(1.5f);
        RenderSettings.ambientLight = new Color(0.498f, 0.498f, 0.498f, 1f);
        Light1.color = Color.white;
        lenF.color = Color.white;
        mm = 0.5f;
        if (ActiveX)
        {
            mm = 0;
            InvokeRepeating("OnOff", 1.5f, 0.15f);
        }
    }

    public virtual void Start()
    {
        // Needs an object named DummyCam with an AB component, since OnOff reads ABm.blb_timer.
        ABm = (AB) GameObject.Find("DummyCam").GetComponent("AB");
        lenF = (LensFlare) Light1.GetComponent("LensFlare");
        if (ActiveX)
            InvokeRepeating("OnOff", 1.5f, 0.15f);
    }

    public virtual IEnumerator ElecShock()
    {
        RndVar1 = UnityEngine.Random.Range(-1f, 1f);
        Light1.color = Color.white;
        lenF.color = Color.white;
        if (blb_shock)
        {
            blb_shock = false;
            // One roll scales every axis, so RndVar1 = 0.4 offsets by (2, 5.2, 0.6).
            Instantiate(OElecLeak, transform.position + new Vector3(5f * RndVar1, 13f * RndVar1, 1.5f * RndVar1), transform.rotation);
            Instantiate(OSnd, transform.position, transform.rotation);
            // Rolls of -0.5 or more, three quarters of the range, give the shorter wait.
            if (RndVar1 >= -0.5f)
                yield return new WaitForSeconds(0.45f);
            else
                yield return new WaitForSeconds(1.2f);
            blb_shock = true;
        }
    }

    public virtual void OnOff()
    {
        if (!ActiveXFW && !ActiveX)
            return;
        if (ActiveX && !ABm.blb_timer && !ActiveXFW)
        {
            if (blbActiveX)
                return;
            blbActiveX = true;
            RenderSettings.ambientLight = new Color(0.498f, 0.498f, 0.498f, 1f);
            lenF.color = Color.white;
            Light1.color = Color.white;
        }
        else if (ActiveX && ABm.blb_timer || ActiveXFW)
        {
            if (!ActiveXFW)
                blbActiveX = false;
            RndVar = UnityEngine.Random.Range(-1f, 1f);
            if (RndVar > mm)
            {
                RenderSettings.ambientLight = new Color(0.067f, 0.067f, 0.067f, 1f);
                lenF.color = Color.black;
                Light1.color = Color.black;
            }
            else
            {
                RenderSettings.ambientLight = new Color(0.498f, 0.498f, 0.498f, 1f);
                lenF.color = Color.white;
                Light1.color = Color.white;
                if (ActiveXFW)
                {
                    float num = UnityEngine.Random.Range(0f, 1f);
                    // White takes 40% of rolls; yellow, red and blue take 20% each.
                    if (num > 0.6f)
                        Light1.color = Color.white;
                    else if (num > 0.4f)
                        Light1.color = Color.yellow;
                    else if (num > 0.2f)
                        Light1.color = Color.red;
                    else
                        Light1.color = Color.blue;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
