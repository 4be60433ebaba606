/*
 * Makes a trigger volume act like thick liquid: a rigidbody entering loses gravity and vertical
 * speed, sinks 0.04 per physics step while inside, and gets gravity back on leaving.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class petrolio : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Objects without a Rigidbody of their own are ignored.
		if (((UnityEngine.Object) ((Component) other).GetComponent<Rigidbody>()))
		{
			((Component) other).GetComponent<Rigidbody>().useGravity = false;
			Vector3 e = ((Component) other).GetComponent<Rigidbody>().velocity;
			e.y = 0;
			((Component) other).GetComponent<Rigidbody>().velocity = e;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// Stay checks attachedRigidbody, so a collider whose body sits on a parent also sinks.
		if (((UnityEngine.Object) other.attachedRigidbody))
		{
			Vector3 vector = ((Component) other).transform.position;
			vector.y -= 0.040f;
			((Component) other).transform.position = vector;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (((UnityEngine.Object) ((Component) other).GetComponent<Rigidbody>()))
		{
			((Component) other).GetComponent<Rigidbody>().useGravity = true;
		}
	}

	public virtual void Main()
	{
	}
}
