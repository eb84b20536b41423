using UnityEngine;
using System.Collections;

/// <summary>
/// Switches a fighter between animation and ragdoll. RDoll is true while the fighter is animated
/// (its CharacterController on, body parts kinematic); Ragdoll(true) hands the body parts to physics,
/// Ragdoll(false) brings the root back to the hip and the fighter back under animation. runblbJoin
/// is set while the body joins up again. s2_D marks that a style-2 move was cut by the ragdoll.
/// </summary>
public class ActiveRagdoll : MonoBehaviour
{
	public bool RDoll = true;
	public bool runblbJoin;
	public bool s2_D;
	public Transform hip;
	public float joinTime = 0.5f;

	void Awake()
	{
		if (!hip) hip = transform.Find("Body/Hip");
	}

	public void Ragdoll(bool activated)
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		if (activated)
		{
			if (!RDoll) return;
			RDoll = false;
			if (controller) controller.enabled = false;
			if (animation) animation.enabled = false;
			SetParts(false);
		}
		else
		{
			if (RDoll) return;
			if (hip)
			{
				Vector3 hipPos = hip.position;
				Vector3 rootPos = transform.position;
				rootPos.x = hipPos.x;
				rootPos.z = hipPos.z;
				transform.position = rootPos;
				hip.localPosition = Vector3.zero;
			}
			SetParts(true);
			if (animation) animation.enabled = true;
			if (controller) controller.enabled = true;
			RDoll = true;
			StartCoroutine(Join());
		}
	}

	void SetParts(bool kinematic)
	{
		foreach (Rigidbody part in GetComponentsInChildren<Rigidbody>())
		{
			part.isKinematic = kinematic;
			if (kinematic) part.velocity = Vector3.zero;
		}
	}

	IEnumerator Join()
	{
		runblbJoin = true;
		yield return new WaitForSeconds(joinTime);
		runblbJoin = false;
	}
}
