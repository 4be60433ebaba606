/*
 * Provides two scene switches: vaiListaLivelli opens the "Livelli" scene and restartaLivello
 * reloads the active scene by name, restarting the current level.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class menuInGame : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void vaiListaLivelli()
	{
		SceneManager.LoadScene("Livelli");
	}

	public virtual void restartaLivello()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public virtual void Main()
	{
	}
}
