/*
 * Flips objects on left click: a ray from the mouse that hits a collider tagged "Inverter" picks
 * that collider's grandparent, and ruota turns it about the y axis after a short delay.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class inverter : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(mouseRay, out hit))
			{
				if ("Inverter" == hit.collider.tag)
				{
					// The hit collider must have a parent and a grandparent; the grandparent is
					// the object that turns.
					GameObject nonInvertire = hit.collider.gameObject.transform.parent.gameObject;
					GameObject invertire = nonInvertire.transform.parent.gameObject;
					StartCoroutine_Auto(ruota(invertire));
				}
			}
		}
	}

	public virtual IEnumerator ruota(GameObject OggettoDaInvertire)
	{
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(OggettoDaInvertire.transform.rotation.eulerAngles.y, " -> "), OggettoDaInvertire.name));
		// eulerAngles.y lies in [0, 360), so this branch runs only at exactly 0; the object then
		// toggles between 0 and 180 degrees.
		if (OggettoDaInvertire.transform.rotation.eulerAngles.y <= 0)
		{
			yield return new WaitForSeconds(0.20f);
			Quaternion q = OggettoDaInvertire.transform.rotation;
			Vector3 e = q.eulerAngles;
			e.y = 180;
			q.eulerAngles = e;
			OggettoDaInvertire.transform.rotation = q;
		}
		else
		{
			yield return new WaitForSeconds(0.20f);
			Quaternion q = OggettoDaInvertire.transform.rotation;
			Vector3 e = q.eulerAngles;
			e.y = 0;
			q.eulerAngles = e;
			OggettoDaInvertire.transform.rotation = q;
		}
		yield return new WaitForSeconds(0.80f);
	}

	public virtual void Main()
	{
	}
}
