/*
 * goToLivelli loads the "Livelli" scene; the camera field and the Start and Update methods hold no
 * logic.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

[Serializable]
public class menuInizio : MonoBehaviour
{
	private Camera camerata;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void goToLivelli()
	{
		SceneManager.LoadScene("Livelli");
	}

	public virtual void Main()
	{
	}
}
