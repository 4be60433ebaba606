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
		var righe = (int) Mathf.CeilToInt((float) ((livelliTotali - 1) / 5));
		var altezza = ((int) 133) * (righe + 1);
		doveInserirlo.GetComponent<RectTransform>().sizeDelta = new Vector2(((float) 730), ((float) altezza));
		var x = (float) bottonePrimario.transform.position.x;
		var x2 = x;
		var y = (float) bottonePrimario.transform.position.y;
		var z = (float) bottonePrimario.transform.position.z;
		livelloMax = PlayerPrefs.GetInt("livelloMaxRaggiunto");
		if (livelloMax < 1)
		{
			PlayerPrefs.SetInt("livelloMaxRaggiunto", 1);
		}
		for (int i = 2; i <= livelliTotali; i++)
		{
			if ((i - 1) % 5 != 0)
			{
				x += 33;
			}
			else
			{
				x = x2;
				y -= 30;
			}
			z = (float) bottonePrimario.transform.position.z;
			GameObject go = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) bottonePrimario, new Vector3((float) x, (float) y, (float) z), Quaternion.identity);
			go.GetComponentInChildren<Text>().text = RuntimeServices.op_Addition(string.Empty, i);
			go.transform.SetParent(doveInserirlo.transform, false);
			go.transform.position = new Vector3((float) x, (float) y, (float) z);
			if (i > livelloMax)
			{
				go.GetComponent<Button>().interactable = false;
			}
		}
	}

	public virtual void resetLivelli()
	{
		PlayerPrefs.SetInt("livelloMaxRaggiunto", 1);
		SceneManager.LoadScene("Livelli");
		PlayerPrefs.SetInt("coin", 0);
		PlayerPrefs.DeleteKey("testeSbloccate");
	}
}
