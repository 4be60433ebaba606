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
		yield return new WaitForSeconds((float) durata);
		Vector3 pos = ((Component) this).transform.position;
		pos.y = -1000000;
		((Component) this).transform.position = pos;
	}

	public virtual void Main()
	{
	}
}
