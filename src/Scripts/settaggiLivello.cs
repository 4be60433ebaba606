/*
 * Shows or hides the object named "LUCE Principale" when the level starts, depending on
 * luceAttiva.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;


[Serializable]
public class settaggiLivello : MonoBehaviour
{
	public bool luceAttiva;

	public settaggiLivello()
	{
		// The light is on unless the flag is cleared in the Inspector.
		luceAttiva = true;
	}

	public virtual void Start()
	{
		if (!luceAttiva)
		{
			GameObject.Find("LUCE Principale").SetActive(false);
		}
		else
		{
			GameObject.Find("LUCE Principale").SetActive(true);
		}
	}

	public virtual void Update()
	{
	}
}
