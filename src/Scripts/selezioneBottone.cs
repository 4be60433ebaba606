/*
 * Acts as a level button: the number shown on its child Text becomes the selected level, and then
 * the "Gioco" scene loads.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

[Serializable]
public class selezioneBottone : MonoBehaviour
{
	public selezioneBottone()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void selezionato()
	{
		// The label must be an integer, because int.Parse throws a FormatException otherwise.
		int num = int.Parse(RuntimeServices.op_Addition(string.Empty, base.GetComponentInChildren<Text>().text));
		Debug.Log(RuntimeServices.op_Addition("SELEZIONATO LIVELLO ", num));
		PlayerPrefs.SetInt("livelloSelezionato", num);

		SceneManager.LoadScene("Gioco");
	}
}
