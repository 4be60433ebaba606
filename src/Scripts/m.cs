/*
 * Controls one selectable head in a head-selection screen; the GameObject's own name is the head's
 * key throughout. Start copies the mesh from the prefab "teste/<name>" onto Pupo and checks the
 * saved unlock list. If the head is listed, Start also copies the material and removes Costo.
 * selezionaTesta spends 20 coins to unlock a locked head, or shakes Costo when coins are short,
 * and records the selection. Update plays either spin over several frames.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine.UI;
using UnityEngine;


[Serializable]
public class m : MonoBehaviour
{
	/// <summary>
	/// Degrees left in the current spin. It starts at 360 and is shared by both spins.
	/// </summary>
	private int rot;

	private bool gira;

	private bool giraCoin;

	private bool sbloccata;

	public Text TestoNome;

	public GameObject Pupo;

	public GameObject Costo;

	private int coin;

	public m()
	{
		rot = 360;
	}

	public virtual void Start()
	{
		coin = PlayerPrefs.GetInt("coin");
		TestoNome.text = base.name;
		// A temporary instance of the prefab is needed only as a source of mesh and material, and
		// it is destroyed at the end of Start.
		GameObject testa = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(RuntimeServices.op_Addition("teste/", base.name), typeof(GameObject)));
		MeshFilter componentInChildren = (MeshFilter)testa.GetComponentInChildren(typeof(MeshFilter));
		((MeshFilter)Pupo.GetComponentInChildren(typeof(MeshFilter))).sharedMesh = componentInChildren.sharedMesh;

		// The unlock list starts as "Bob" when nothing is saved, so that head is unlocked from the
		// first run.
		if(PlayerPrefs.GetString("testeSbloccate") == string.Empty)
			PlayerPrefs.SetString("testeSbloccate", "Bob");
		string stringa = PlayerPrefs.GetString ("testeSbloccate");
		// Unlocked names are stored as one string separated by '*', for example "Bob*Tom".
		string[] split = stringa.Split (new char[1]
		{
			"*"[0]
		});

		if (RuntimeServices.op_Member(base.name, split))
		{
			Debug.Log(RuntimeServices.op_Addition(base.name, " SBLOCCATA!"));

			sbloccata = true;

			MeshRenderer ptest = (MeshRenderer)testa.GetComponentInChildren(typeof(MeshRenderer));
			MeshRenderer componentInChildren3 = (MeshRenderer)Pupo.GetComponentInChildren(typeof(MeshRenderer));
			componentInChildren3.material = ptest.material;
			// Removing the price display marks the head as owned.
			UnityEngine.Object.Destroy(Costo);
		}
		else
			Debug.Log(RuntimeServices.op_Addition (base.name, " NON :( SBLOCCATA!"));

		UnityEngine.Object.Destroy(testa);
	}

	public virtual void selezionaTesta()
	{
		// The coin count is read again here because it may have changed since Start.
		coin = PlayerPrefs.GetInt("coin");

		if (!sbloccata)
		{
			if(coin >= 20) { 
				GameObject particelle = GameObject.Find ("particelleCoin");

				ParticleSystem system = (ParticleSystem)particelle.GetComponent("ParticleSystem");

				system.Play ();

				// The purchase appends "*<name>" to the saved unlock list, so Start finds the head
				// on later loads.
				PlayerPrefs.SetString("testeSbloccate", RuntimeServices.op_Addition(RuntimeServices.op_Addition(PlayerPrefs.GetString("testeSbloccate"), "*"), base.name));
				// With 25 coins the head is bought and 5 remain. With 19 coins the branch below
				// runs and nothing is spent.
				coin -= 20;

				sbloccata = true;

				PlayerPrefs.SetInt("coin", coin);

				GameObject testaTemporaneo = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(RuntimeServices.op_Addition("teste/", base.name), typeof(GameObject)));

				MeshRenderer ptest = (MeshRenderer)testaTemporaneo.GetComponentInChildren(typeof(MeshRenderer));
				MeshRenderer componentInChildren3 = (MeshRenderer)Pupo.GetComponentInChildren(typeof(MeshRenderer));
				componentInChildren3.material = ptest.material;

				UnityEngine.Object.Destroy(testaTemporaneo);

				UnityEngine.Object.Destroy(Costo);

				gira = true;
			}
			else {
				giraCoin = true;
			}
		}

		// The selected head name is written on every call.
		PlayerPrefs.SetString("testaSelezionata", RuntimeServices.op_Addition(base.name, string.Empty));
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SBLOCCATA ", base.name), " con Coin: "), coin));
	}

	public virtual void Update()
	{
		if (gira)
		{
			// Each frame turns 20 degrees, so the full 360 takes 18 frames.
			base.transform.Rotate(0, 20, 0);
			rot -= 20;
			if (rot <= 0)
			{
				gira = false;
				rot = 360;
			}
		}

		if (giraCoin)
		{
			// Each frame turns 40 degrees, so the shake takes 9 frames.
			Costo.transform.Rotate(0, 40, 0);
			rot -= 40;
			if (rot <= 0)
			{
				giraCoin = false;
				rot = 360;
			}
		}
	}
}
