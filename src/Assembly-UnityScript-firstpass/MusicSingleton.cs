/*
 * Keeps one music object alive across scene loads: the first instance to wake is stored and kept,
 * and any later copy destroys its own GameObject.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class MusicSingleton : MonoBehaviour
{
	[NonSerialized]
	private static MusicSingleton instance;

	public virtual void Awake()
	{
		if (instance != null && instance != this)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			instance = this;
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
	}

	public static MusicSingleton GetInstance()
	{
		return instance;
	}

	public virtual void Update()
	{
	}
}
