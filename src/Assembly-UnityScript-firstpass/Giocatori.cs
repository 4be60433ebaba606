/*
 * Restarts the level when this object enters a trigger tagged "Morte", by reloading the active
 * scene by name.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

[Serializable]
public class Giocatori : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ("Morte" == other.gameObject.tag)
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}

	public virtual void Main()
	{
	}
}
