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
		if (((UnityEngine.Object) instance) != ((UnityEngine.Object) null) && ((UnityEngine.Object) instance) != ((UnityEngine.Object) this))
		{
			UnityEngine.Object.Destroy(((Component) this).gameObject);
		}
		else
		{
			instance = this;
			UnityEngine.Object.DontDestroyOnLoad(((Component) this).gameObject);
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
