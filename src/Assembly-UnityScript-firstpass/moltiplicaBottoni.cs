/*
 * Builds the level list: buttons for levels 2 to livelliTotali are cloned from bottonePrimario
 * into a grid of five per row under doveInserirlo, and those above the highest reached level are
 * disabled.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class moltiplicaBottoni : MonoBehaviour
{
	public GameObject bottonePrimario;
	public GameObject doveInserirlo;
	private int livelloMax;
	public int livelliTotali;

	public moltiplicaBottoni()
	{
		this.livelliTotali = 50;
	}

	public virtual void Start()
	{
		// Integer division: 50 levels give 49 / 5 = 9 rows, so the content height is 133 * 10 =
		// 1330.
		var righe = Mathf.CeilToInt((livelliTotali - 1) / 5);
		var altezza = 133 * (righe + 1);
		doveInserirlo.GetComponent<RectTransform>().sizeDelta = new Vector2(730, altezza);
		var x = bottonePrimario.transform.position.x;
		var x2 = x;
		var y = bottonePrimario.transform.position.y;
		var z = bottonePrimario.transform.position.z;
		livelloMax = PlayerPrefs.GetInt("livelloMaxRaggiunto");
		if (livelloMax < 1)
		{
			PlayerPrefs.SetInt("livelloMaxRaggiunto", 1);
		}
		for (int i = 2; i <= livelliTotali; i++)
		{
			// Levels 2 to 5 each step 33 right; levels 6, 11 and so on start a new row 30 lower at
			// the first column.
			if ((i - 1) % 5 != 0)
			{
				x += 33;
			}
			else
			{
				x = x2;
				y -= 30;
			}
			z = bottonePrimario.transform.position.z;
			GameObject go = (GameObject) UnityEngine.Object.Instantiate(bottonePrimario, new Vector3(x, y, z), Quaternion.identity);
			go.GetComponentInChildren<Text>().text = RuntimeServices.op_Addition(string.Empty, i);
			go.transform.SetParent(doveInserirlo.transform, false);
			go.transform.position = new Vector3(x, y, z);
			if (i > livelloMax)
			{
				go.GetComponent<Button>().interactable = false;
			}
		}
	}

	/// <summary>
	/// Clears progress back to level 1, zeroes coins and deletes the testeSbloccate key.
	/// </summary>
	public virtual void resetLivelli()
	{
		PlayerPrefs.SetInt("livelloMaxRaggiunto", 1);
		SceneManager.LoadScene("Livelli");
		PlayerPrefs.SetInt("coin", 0);
		PlayerPrefs.DeleteKey("testeSbloccate");
	}
}
