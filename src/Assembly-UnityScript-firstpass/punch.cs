/*
 * Pushes any body entering the trigger along z at 20 units per second, toward -z when versoDestra
 * is true, keeping its x and y speed, and plays this object's animation.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using PicaVoxel;

[Serializable]
public class punch : MonoBehaviour
{
	public bool versoDestra;
	public BasicAnimator animator;
	public object zeta;

	public punch()
	{
		this.versoDestra = true;
	}

	public virtual void Start()
	{
		animator = (BasicAnimator) ((Component) this).GetComponent("PicaVoxel.BasicAnimator");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The entering collider must have a Rigidbody.
		Vector3 contattoVelocity = other.GetComponent<Rigidbody>().velocity;
		zeta = 20;
		if (versoDestra)
		{
			zeta = -20;
		}
		other.GetComponent<Rigidbody>().velocity = new Vector3((float) contattoVelocity.x, (float) contattoVelocity.y, (float) RuntimeServices.UnboxSingle(zeta));
		animator.Play();
	}

	public virtual void Main()
	{
	}
}
