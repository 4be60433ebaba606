/*
 * Shows the saved coin total from the PlayerPrefs key "coin" in a UI Text, set on Start and
 * rewritten in Update whenever the check against the cached amount passes.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[Serializable]
public class menuLista : MonoBehaviour
{
	public Text coin;
	private int ammontare;

	public virtual void Start()
	{
		ammontare = PlayerPrefs.GetInt("coin");
		coin.text = RuntimeServices.op_Addition(string.Empty, ammontare);
	}

	public virtual void Update()
	{
		if (!object.ReferenceEquals(coin.text, RuntimeServices.op_Addition(string.Empty, ammontare)))
		{
			ammontare = PlayerPrefs.GetInt("coin");
			coin.text = RuntimeServices.op_Addition(string.Empty, ammontare);
		}
	}

	public virtual void Main()
	{
	}
}
