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
		if (((UnityEngine.Object) ((Component) other).GetComponent<Rigidbody>()))
		{
			((Component) other).GetComponent<Rigidbody>().useGravity = false;
			var reset = (int) 0;
			Vector3 e = ((Component) other).GetComponent<Rigidbody>().velocity;
			var resetta = e.y = reset;
			((Component) other).GetComponent<Rigidbody>().velocity = e;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (((UnityEngine.Object) other.attachedRigidbody))
		{
			var yz = (float) ((Component) other).transform.position.y - 0.040f;
			Vector3 vector = ((Component) other).transform.position;
			var yeah = vector.y = yz;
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
