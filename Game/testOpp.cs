/*
 * Sets a HitPara component on the same object to idle on start, then from 9 seconds on, every 6
 * seconds, randomly raises or clears its BtnS3 flag.
 */
using System;
using UnityEngine;
[Serializable]
public class testOpp : MonoBehaviour
{
    private HitPara HitParam;
    #region Start
    public virtual void Start()
    {
        HitParam = (HitPara)gameObject.GetComponent("HitPara");
        HitParam.BtnIdle = true;
        HitParam.BtnS3 = false;
        InvokeRepeating("UpdateX", 9, 6);
    }
    #endregion
    #region UpdateX
    public virtual void UpdateX()
    {
        // A draw between 1 and 10 exceeds 5 about 5 times in 9. BtnIdle is left as it was when
        // BtnS3 is raised.
        if (UnityEngine.Random.Range(1f, 10f) > 5)
        {
            HitParam.BtnS3 = true;
            return;
        }
        HitParam.BtnS3 = false;
        HitParam.BtnIdle = true;
    }
    #endregion
}
