/*
 * Hides its object after durata seconds (8 by default) by moving it a million units down rather
 * than deactivating it.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class istruzioniManina : MonoBehaviour
{
	public int durata;

	public istruzioniManina()
	{
		this.durata = 8;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(durata);
		Vector3 pos = transform.position;
		pos.y = -1000000;
		transform.position = pos;
	}

	public virtual void Main()
	{
	}
}
