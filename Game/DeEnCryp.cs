/*
 * Builds and checks strings that pair a value with an MD5 digest, so values kept in PlayerPrefs
 * can be tested for changes. Every digest except Md5Sum's covers the salt from yek, the value and
 * the device code stored under "DEVICE". Md5XSum also hashes in a key and writes key, "$", then
 * the 32-hex digest with the value spliced in at a key-specific offset. DeMd5XXSum cuts the value
 * back out, re-encodes it and compares the result with its input. Md5SumY and DeMd5SumY do the
 * same with the value appended after the digest and no key. A failed check logs a message and
 * calls Application.Quit.
 */
using UnityEngine;
public class DeEnCryp : MonoBehaviour {
 
	static public string yek()
	{
		return "SALT_PLACEHOLDER";
	}
	/// <summary>
	/// Unknown names give an empty string, and so does a missing PlayerPrefs key, since GetString's
	/// default is "".
	/// </summary>
	public static string DataOfFighterStyle(string Chac){

		string FighterStyleUnlockArr="";
		switch(Chac){		
		case "Ms. J.":FighterStyleUnlockArr=PlayerPrefs.GetString("777");break;	
		case "Mr. M.":FighterStyleUnlockArr=PlayerPrefs.GetString("778");break;
		case "Mr. T.":FighterStyleUnlockArr=PlayerPrefs.GetString("779");break;
		case "Mr. B.":FighterStyleUnlockArr=PlayerPrefs.GetString("780");break;
		case "Mr. R.":FighterStyleUnlockArr=PlayerPrefs.GetString("781");break;
		case "Ms. A.":FighterStyleUnlockArr=PlayerPrefs.GetString("782");break;
		case "Mr. D.":FighterStyleUnlockArr=PlayerPrefs.GetString("783");break;
		case "Ms. I.":FighterStyleUnlockArr=PlayerPrefs.GetString("784");break;			
		}
		return FighterStyleUnlockArr;
	}

	/// <summary>
	/// The digests depend on this value, so a string encoded with one device code fails to decode
	/// under another.
	/// </summary>
	static public string DeviceID()
	{
		string deviceCode=string.Empty;
		deviceCode=PlayerPrefs.GetString("DEVICE",string.Empty);
		return deviceCode;
	}
    
	static public string Md5XSum(string poskey,string strToEncrypt)
	{
		bool isNumber=false;
		int  startX=0;
		// Each listed key has a splice offset into the digest and marks the value as an integer.
		// Any other key puts the value after the digest (offset 32). This table must match the one
		// in DeMd5XXSum exactly, or decoding cuts the wrong characters and the check fails.
		switch (poskey) {
		case "38":
			startX=17;
			isNumber=true;
			break;
			
		case "23":
			startX=15;
			isNumber=true;
			break;
		case "20":
			startX=16;
			isNumber=true;
			break;
		case "16":
			startX=2;
			isNumber=true;
			break;
		case "22":
			startX=3;
			isNumber=true;
			break;
		case "43":
			startX=4;
			isNumber=true;
			break;
		case "60":
			startX=5;
			isNumber=true;
			break;
		case "86":
			startX=6;
			isNumber=true;
            break;
		case "36":
			startX=7;
			isNumber=true;
			break;
		case "31":
			startX=9;
			isNumber=true;
			break;
		case "37":
			startX=8;
			isNumber=true;
			break;
		case "91":
			startX=9;
			isNumber=true;
			break;
		case "OppOppL":
			startX=10;
			isNumber=true;
			break;
		case "OppL":
			startX=11;
			isNumber=true;
			break;
		case "126":
			startX=21;
			isNumber=true;
			break;
		case "127":
			startX=22;
			isNumber=true;
			break;
		case "159":
			startX=23;
			isNumber=true;
			break;
		case "19":
			startX=24;
			isNumber=true;
			break;
		case "17":
			startX=25;
			isNumber=true;
			break;
		case "122":
			startX=26;
			isNumber=true;
			break;
		default:
			// Application.Quit does not end this method, so an empty key carries on with offset 0
			// and the value treated as text.
			if(poskey==string.Empty){
				Debug.Log("ENCODE FAILED");
				Application.Quit();
			}
			else {
				startX=32; isNumber=false;
			}
			break; 
		}
		string posItm=poskey;
		// Integer values are hashed and stored as lowercase hex, so "255" becomes "ff". A value
		// that is not an int makes int.Parse throw.
		string dataPart=((isNumber)?int.Parse(strToEncrypt).ToString("x"):strToEncrypt);
		strToEncrypt=yek()+dataPart+posItm+DeviceID();
		System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
		byte[] encryptarray = encoding.GetBytes(strToEncrypt);
		System.Security.Cryptography.MD5CryptoServiceProvider md5serviceprovider=new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] encrypt3= md5serviceprovider.ComputeHash(encryptarray);
		string newencry="";
		for(int i=0;i<encrypt3.Length;i++){
			// Each of the 16 bytes becomes two lowercase hex digits, giving 32 characters.
			newencry=newencry+System.Convert.ToString(encrypt3[i],16).PadLeft(2,'0');//for hex
		}
		newencry=newencry.PadLeft(32,'0');
		// For example, key "16" has offset 2, so value 255 gives "16$" plus the first 2 digest
		// digits, then "ff", then the other 30.
		newencry=poskey+"$"+newencry.Substring(0,startX)+dataPart+newencry.Substring(startX,32-startX);
		return  newencry;
	}
	
	public static string DeMd5XXSum(string strToDeEncrypt0)
	{
		bool isNumber=false;
		int startX=0;
		string poskey=string.Empty,dataX=string.Empty;
		// Only the text before the first '$' is the key. Everything after it is taken by length,
		// so the data part may itself contain '$'.
		string[] mixx=strToDeEncrypt0.Split("$"[0]);
		poskey=mixx[0];
		dataX=strToDeEncrypt0.Substring(poskey.Length+1,strToDeEncrypt0.Length-(poskey.Length+1));
		
		switch (poskey) {
		case "38":
			startX=17;
			isNumber=true;
			break;
			
		case "23":
			startX=15;
			isNumber=true;
			break;
		case "20":
			startX=16;
			isNumber=true;
			break;
		case "16":
			startX=2;
			isNumber=true;
			break;
		case "22":
			startX=3;
			isNumber=true;
			break;
		case "43":
			startX=4;
			isNumber=true;
			break;
		case "60":
			startX=5;
			isNumber=true;
			break;
		case "86":
			startX=6;
			isNumber=true;
            break;
		case "36":
			startX=7;
			isNumber=true;
			break;
		case "31":
			startX=9;
			isNumber=true;
			break;
		case "37":
			startX=8;
			isNumber=true;
			break;
		case "91":
			startX=9;
			isNumber=true;
			break;
		case "OppOppL":
			startX=10;
			isNumber=true;
			break;
		case "OppL":
			startX=11;
			isNumber=true;
			break;
		case "126":
			startX=21;
			isNumber=true;
			break;
		case "127":
			startX=22;
			isNumber=true;
			break;
		case "159":
			startX=23;
			isNumber=true;
			break;
		case "19":
			startX=24;
			isNumber=true;
			break;
		case "17":
			startX=25;
			isNumber=true;
			break;
		case "122":
			startX=26;
			isNumber=true;
			break;
		default:
			startX=32;
			isNumber=false;
			break;
		}
		// Exactly 32 characters means no value was spliced in, and an empty string is returned.
		if(dataX.Length == 32){
			
		}else{
			// The value's length is the data length minus 32, read from the key's offset. With key
			// "16" and 34 characters, this takes 2 characters from index 2, "ff", which parses
			// back to "255".
			string tstart=(dataX.Length>32)?dataX.Substring(startX,dataX.Length-32):string.Empty;
			string zeroSubX=((isNumber)?int.Parse(tstart,System.Globalization.NumberStyles.AllowHexSpecifier).ToString():tstart);
			// The accepted form is the one Md5XSum rebuilds from the recovered value on this
			// device.
			if(Md5XSum(poskey,zeroSubX) != strToDeEncrypt0){
				Debug.Log("DECODE FAILED");
				Application.Quit();
			}else {
				return zeroSubX;
			}
		}
		return string.Empty;
	}
	
	public static string DeMd5SumY(string strToDeEncrypt)
	{
        // A 32-character input is a bare digest with no value, so an empty string is returned.
        // Otherwise the value is everything after the first 32 characters.
        if(strToDeEncrypt.Length == 32){
            Debug.Log("OK");
        }else{
			string zeroSub=strToDeEncrypt.Substring(32,strToDeEncrypt.Length-32);
			if(Md5SumY(zeroSub) != strToDeEncrypt){
				Debug.Log("DECODE FAILED");
                Application.Quit();
			}else {
				return zeroSub;
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// The value is appended in plain text after the salted digest: "abc" gives 32 hex characters
	/// followed by "abc".
	/// </summary>
	static public string Md5SumY(string strToEncrypt)
	{
		string uffix=yek();
		string keyA=strToEncrypt;
		strToEncrypt=uffix+strToEncrypt+DeviceID();
		System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
		byte[] encryptarray = System.Text.Encoding.UTF8.GetBytes(strToEncrypt);
		System.Security.Cryptography.MD5CryptoServiceProvider md5serviceprovider=new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] encrypt3= md5serviceprovider.ComputeHash(encryptarray);
		string newencry="";
		for(int i=0;i<encrypt3.Length;i++){newencry=newencry+System.Convert.ToString(encrypt3[i],16).PadLeft(2,'0');}
		return newencry.PadLeft(32,'0')+keyA;
	}
    /// <summary>
    /// A plain MD5 hex digest of the UTF-8 text, with no salt or device code and no value appended.
    /// </summary>
    static public string Md5Sum(string strToEncrypt)
    {
     
        string keyA = strToEncrypt;
        System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
        byte[] encryptarray = System.Text.Encoding.UTF8.GetBytes(strToEncrypt);
        
		System.Security.Cryptography.MD5CryptoServiceProvider md5serviceprovider = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] encrypt3 = md5serviceprovider.ComputeHash(encryptarray);
        string newencry = "";
        for (int i = 0; i < encrypt3.Length; i++) { newencry = newencry + System.Convert.ToString(encrypt3[i], 16).PadLeft(2, '0'); }
        return newencry.PadLeft(32, '0'); ;
    }
    /// <summary>
    /// Only the 32-character digest of the fixed prefix, the value and the fixed suffix is
    /// returned. The value itself is not included.
    /// </summary>
    public static string phpEn(string v)
    {
        string a = "PREFIX_PLACEHOLDER$";
        string b = "$SUFFIX_PLACEHOLDER";
        return Md5Sum(a + v + b);
    }
}
