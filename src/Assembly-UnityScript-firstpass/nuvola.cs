/*
 * Moves a cloud: Start offsets it at random and records its position, Update drifts it one unit
 * along z per frame while bobbing up and down, and when no camera sees it any more it returns to
 * the recorded position.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class nuvola : MonoBehaviour
{
	public object pos;
	private int y;
	private float direzioneY;

	public nuvola()
	{
		this.direzioneY = ((float) 1);
	}

	public virtual void Start()
	{
		((Component) this).transform.position = new Vector3((float) (((Component) this).transform.position.x - UnityEngine.Random.Range(5, 50)), (float) (((Component) this).transform.position.y - UnityEngine.Random.Range(-2, 2)), (float) ((Component) this).transform.position.z);
		// Saved before the random z shift below, so a reset cloud lands at its base z.
		pos = ((Component) this).transform.position;
		direzioneY = 1;
		// y counts bobbing steps between -15 and 30, reversing at each end; each frame it moves by
		// direzioneY and the cloud by a tenth of that.
		y = UnityEngine.Random.Range(-15, 30);
		var newZ = ((Component) this).transform.position.z + UnityEngine.Random.Range(0, 300);
		Vector3 posizione = ((Component) this).transform.position;
		posizione.z = newZ;
		((Component) this).transform.position = posizione;
	}

	public virtual void Update()
	{
		if (y >= 30)
		{
			direzioneY = -1;
		}
		if (y <= -15)
		{
			direzioneY = 1;
		}
		((Component) this).transform.position = new Vector3((float) ((Component) this).transform.position.x, (float) (((Component) this).transform.position.y + (direzioneY / 10)), (float) (((Component) this).transform.position.z + 1));
		y = (int) (y + direzioneY);
	}

	public virtual void OnBecameInvisible()
	{
		((Component) this).transform.position = ((Vector3) pos);
	}

	public virtual void Main()
	{
	}
}
