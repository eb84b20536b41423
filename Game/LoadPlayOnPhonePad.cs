/*
 * Implements a tap button that cycles a numeric setting stored in PlayerPrefs and shows a texture
 * for the current value. Kind selects the key, Start calls ShowPad to load that value into ScnNo
 * and pick T1, T2 or T3, and a single touch starting on the button (or a mouse click) runs
 * LoadScn. LoadScn flashes the button black, spawns osound, advances ScnNo, saves it and redraws
 * through ShowPad, while blb blocks overlapping runs.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LoadPlayOnPhonePad : MonoBehaviour
{
	public GameObject osound;

	/// <summary>
	/// Kind 1 uses key "102", 2 uses "103", 3 uses "999"; other values load and save nothing.
	/// </summary>
	public int Kind;

	public int ScnNo;

	/// <summary>
	/// True while LoadScn runs, so taps during that time are dropped.
	/// </summary>
	private bool blb;

	public Texture2D T1;

	public Texture2D T2;

	public Texture2D T3;

	public LoadPlayOnPhonePad()
	{
		Kind = 1;
		ScnNo = 1;
	}

	public virtual void Start()
	{
		ShowPad();
	}

	public virtual void ShowPad()
	{
		if (Kind == 1)
		{
			ScnNo = int.Parse(PlayerPrefs.GetString("102"));
			if (PlayerPrefs.GetString("102") == "2")
			{
				base.gameObject.guiTexture.texture = T2;
			}
			else
			{
				if (PlayerPrefs.GetString("102") == "3")
				{
					base.gameObject.guiTexture.texture = T3;
				}
				else
				{
					// Any stored value other than "2" or "3" shows T1.
					base.gameObject.guiTexture.texture = T1;
				}
			}
		}
		if (Kind == 2)
		{
			ScnNo = int.Parse(PlayerPrefs.GetString("103"));
			if (PlayerPrefs.GetString("103") == "2")
			{
				base.gameObject.guiTexture.texture = T2;
			}
			else
			{
				if (PlayerPrefs.GetString("103") == "3")
				{
					base.gameObject.guiTexture.texture = T3;
				}
				else
				{
					base.gameObject.guiTexture.texture = T1;
				}
			}
		}
		if (Kind == 3)
		{
			ScnNo = int.Parse(PlayerPrefs.GetString("999"));
			// For Kind 3 only "1" shows T1; anything else shows T2.
			if (PlayerPrefs.GetString("999") == "1")
			{
				base.gameObject.guiTexture.texture = T1;
			}
			else
			{
				base.gameObject.guiTexture.texture = T2;
			}
		}
	}

	public virtual void Update()
	{
		// Only a lone finger counts, and only its Began phase, so a held touch fires once.
		if (Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				if (guiTexture.HitTest(touch.position))
				{
					OnMouseDown();
				}
			}
		}
	}

	public virtual void OnMouseDown()
	{
		StartCoroutine(LoadScn());
	}

	public virtual System.Collections.IEnumerator LoadScn()
	{
		// WaitForSeconds runs on scaled time, so at timeScale 3 the 0.3 s wait lasts about 0.1 s
		// real.
		Time.timeScale = 3;
		Color VarColor = default(Color);
		if (blb)
		{
			yield break;
		}
		blb = true;
		VarColor = guiTexture.color;
		guiTexture.color = Color.black;
		yield return new WaitForSeconds(0.3f);
		Instantiate(osound, transform.position, transform.rotation);
		guiTexture.color = VarColor;
		// Kinds 1 and 2 cycle 1→2→3→1; Kind 3 cycles 1→2→1.
		if (ScnNo == 1)
		{
			ScnNo = 2;
			if (Kind == 1)
			{
				PlayerPrefs.SetString("102", "2");
			}
			if (Kind == 2)
			{
				PlayerPrefs.SetString("103", "2");
			}
			if (Kind == 3)
			{
				PlayerPrefs.SetString("999", "2");
			}
		}
		else
		{
			if (ScnNo == 2)
			{
				if (Kind == 3)
				{
					ScnNo = 1;
					PlayerPrefs.SetString("999", "1");
				}
				else
				{
					ScnNo = 3;
					if (Kind == 1)
					{
						PlayerPrefs.SetString("102", "3");
					}
					if (Kind == 2)
					{
						PlayerPrefs.SetString("103", "3");
					}
				}
			}
			else
			{
				ScnNo = 1;
				if (Kind == 1)
				{
					PlayerPrefs.SetString("102", "1");
				}
				if (Kind == 2)
				{
					PlayerPrefs.SetString("103", "1");
				}
			}
		}
		// Rereads the key just written so ScnNo and the texture match the saved value.
		ShowPad();
		// Keeps blb set for about 0.33 s real time, debouncing repeated taps.
		yield return new WaitForSeconds(1);
		blb = false;
	}
}
