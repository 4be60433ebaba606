/*
 * Acts as a bounce pad: whatever enters its trigger has its vertical speed set to 20 after a short
 * animation delay.
 */
using System;
using Boo.Lang.Runtime;
using PicaVoxel;
using System.Collections;
using UnityEngine;

[Serializable]
public class trampolino : MonoBehaviour
{
	public BasicAnimator animator;

	public trampolino()
	{
	}

	public virtual void Start()
	{
		animator = (BasicAnimator)GetComponent("PicaVoxel.BasicAnimator");
	}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets the yield delay the
	/// launch.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		animator.Play();
		yield return new WaitForSeconds(0.03f);
		Vector3 velocity = other.GetComponent<Rigidbody>().velocity;
		// Horizontal velocity is kept, so the object keeps its forward motion while it is launched
		// upward.
		other.GetComponent<Rigidbody>().velocity = new Vector3(velocity.x, 20f, velocity.z);
	}
}
