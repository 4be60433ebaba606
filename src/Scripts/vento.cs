/*
 * Pushes rigidbodies that are hit by this object's particles directly away from this object's
 * position.
 */
using System;
using UnityEngine;

[Serializable]
public class vento : MonoBehaviour
{
	public vento()
	{
	}

	public virtual void OnParticleCollision(GameObject other)
	{
		Rigidbody component = other.GetComponent<Rigidbody>();
		if ((bool)component)
		{
			// For an offset of (3,0,4), the normalized direction is (0.6,0,0.8) and the force is
			// (180,0,240).
			Vector3 vector = other.transform.position - transform.position;
			vector = vector.normalized;
			component.AddForce(vector * 300f);
		}
	}
}
