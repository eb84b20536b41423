using UnityEngine;
using System.Collections;

/// <summary>
/// Switches a fighter between animation and ragdoll. RDoll is true while the fighter is animated
/// (its CharacterController on, body parts kinematic); Ragdoll(true) hands the body parts to physics,
/// Ragdoll(false) brings the root back to the hip and the parts back to their animated pose. runblbJoin
/// is set while the body joins up again. s2_D marks that the body went limp during the ground move
/// s2_D (s2_B for Mr. B.), which Ragdoll plays out again once the fighter is up.
/// </summary>
public class ActiveRagdoll : MonoBehaviour
{
	public bool RDoll = true;
	public bool runblbJoin;
	public bool s2_D;
	public Transform hip;
	public float joinTime = 0.5f;
	private Rigidbody[] parts;
	private Vector3[] poses;
	private Quaternion[] turns;

	void Awake()
	{
		if (!hip) hip = transform.Find("Body/Hip");
		parts = GetComponentsInChildren<Rigidbody>();
		poses = new Vector3[parts.Length];
		turns = new Quaternion[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			poses[i] = parts[i].transform.localPosition;
			turns[i] = parts[i].transform.localRotation;
		}
	}

	public void Ragdoll(bool activated)
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		if (activated)
		{
			if (!RDoll) return;
			s2_D = animation.IsPlaying("s2_D") || animation.IsPlaying("s2_B");
			RDoll = false;
			controller.enabled = false;
			animation.enabled = false;
			SetParts(false);
		}
		else
		{
			if (RDoll) return;
			Vector3 rootPos = transform.position;
			rootPos.x = hip.position.x;
			rootPos.z = hip.position.z;
			transform.position = rootPos;
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i].transform.localPosition = poses[i];
				parts[i].transform.localRotation = turns[i];
			}
			SetParts(true);
			animation.enabled = true;
			controller.enabled = true;
			RDoll = true;
			StartCoroutine(Join());
		}
	}

	void SetParts(bool kinematic)
	{
		foreach (Rigidbody part in parts)
		{
			part.isKinematic = kinematic;
			part.velocity = Vector3.zero;
		}
	}

	IEnumerator Join()
	{
		runblbJoin = true;
		yield return new WaitForSeconds(joinTime);
		runblbJoin = false;
	}
}
