using UnityEngine;

/// <summary>
/// Holds the animation speed that HitPara picks for its next move: HitPara sets r, speed and AniSt,
/// then sends UpdateAniSpeed, which applies them to that animation state (r is its layer).
/// </summary>
public class AniSpeed : MonoBehaviour
{
	public int r;
	public float speed = 1f;
	public string AniSt = string.Empty;

	public void UpdateAniSpeed()
	{
		if (AniSt == string.Empty || !animation) return;
		animation[AniSt].speed = speed;
		animation[AniSt].layer = r;
	}
}
