/*
 * Moves the object ao toward targetz at velocitaMovimento units per second; with loop it shuttles
 * between its starting point and the target, and with cadiAllaFine it turns on gravity for this
 * object's Rigidbody on arrival and stops moving.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class piattaforma : MonoBehaviour
{
	public bool cadiAllaFine;
	public bool loop;
	public GameObject ao;
	public GameObject targetz;
	public int velocitaMovimento;
	private Vector3 pos;
	private bool cadendo;
	private Vector3 vaiVerso;

	public piattaforma()
	{
		this.loop = true;
		this.velocitaMovimento = 1;
	}

	public virtual void Start()
	{
		pos = ao.transform.position;
		cadendo = false;
	}

	public virtual void Update()
	{
		var passo = velocitaMovimento * Time.deltaTime;
		if (cadendo)
		{
			return;
		}
		if (V3Equal(ao.transform.position, targetz.transform.position) && cadiAllaFine)
		{
			((Component) this).GetComponent<Rigidbody>().useGravity = true;
			Debug.Log("Cade Blocco Movimento");
			cadendo = true;
			return;
		}
		if (!loop)
		{
			ao.transform.position = Vector3.MoveTowards(ao.transform.position, targetz.transform.position, passo);
			return;
		}
		if (V3Equal(ao.transform.position, targetz.transform.position))
		{
			// Direction changes only at the two ends, so vaiVerso keeps its value in between.
			vaiVerso = pos;
		}
		else if (V3Equal(ao.transform.position, pos))
		{
			vaiVerso = targetz.transform.position;
		}
		ao.transform.position = Vector3.MoveTowards(ao.transform.position, vaiVerso, passo);
	}

	/// <summary>
	/// Truncates the distance to an int, so anything under 1 unit counts as equal: 0.9 gives 0 and
	/// true.
	/// </summary>
	public virtual bool V3Equal(Vector3 a, Vector3 b)
	{
		var dis = (int) Vector3.Distance(a, b);
		return dis == 0;
	}

	public virtual void Main()
	{
	}
}
