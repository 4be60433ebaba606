/*
 * Acts as a conveyor: each physics step a body stays in the trigger, it is moved 0.1 along z,
 * forward or backward depending on this object's rotation.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using PicaVoxel;

[Serializable]
public class nastroTrasportatore : MonoBehaviour
{
	public BasicAnimator animator;
	private float zetaNastro;

	public virtual void Start()
	{
		animator = (BasicAnimator) ((Component) this).GetComponent("PicaVoxel.BasicAnimator");
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerStay(Collider other)
	{
		Vector3 corpovelocita = other.GetComponent<Rigidbody>().velocity;
		zetaNastro = (float) 0.10f;
		float zetaMatrix;
		zetaMatrix = 0;
		// Reads the y component of the rotation quaternion, not an angle in degrees; zero or
		// negative pushes toward +z.
		if (((Component) this).transform.rotation.y <= 0)
		{
			zetaMatrix = other.transform.position.z + zetaNastro;
		}
		else
		{
			zetaMatrix = other.transform.position.z - zetaNastro;
		}
		((Component) other).transform.position = new Vector3((float) ((Component) other).transform.position.x, (float) ((Component) other).transform.position.y, (float) zetaMatrix);
	}

	public virtual void Main()
	{
	}
}
