/*
 * On start, stores the result of DeEnCryp.Md5XSum("Online", "0") under the PlayerPrefs key
 * "Online".
 */
using UnityEngine;

[System.Serializable]
public class PreLoading : MonoBehaviour
{
void  Start()
{
PlayerPrefs.SetString("Online", DeEnCryp.Md5XSum("Online", "0"));
}

void  Update()
{
}
}
