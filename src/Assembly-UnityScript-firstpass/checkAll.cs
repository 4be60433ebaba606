/*
 * Runs a level: Start enables the level object named after the saved level number and applies the
 * chosen head to the player models, Main polls once a second for remaining Distruggibile objects,
 * and when none are left verificaTermine shows the countdown and after ten seconds vittoria saves
 * progress and reloads the scene for the next level. Progress lives in PlayerPrefs.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class checkAll : MonoBehaviour
{
	public GameObject countdown;

	public ParticleSystem partCoin;

	public virtual void Start()
	{
		countdown = GameObject.Find("CountDown");
		countdown.SetActive(false);
		var trovato = false;
		var livelloSelezionato = PlayerPrefs.GetInt("livelloSelezionato");
		// FindObjectsOfTypeAll also returns inactive GameObjects, so a level object that is
		// switched off can still be found and enabled.
		GameObject[] allObjects = (GameObject[]) Resources.FindObjectsOfTypeAll(typeof(GameObject));
		foreach (GameObject oggetto in allObjects)
		{
			// Level 3 matches an object named exactly "3"; every object with that name is enabled.
			if (oggetto.name == RuntimeServices.op_Addition(string.Empty, livelloSelezionato))
			{
				oggetto.SetActive(true);
				trovato = true;
			}
		}
		// With no matching object the player is sent back to the level list scene.
		if (!trovato)
		{
			SceneManager.LoadScene("Livelli");
		}
		Debug.Log(RuntimeServices.op_Addition("test ", PlayerPrefs.GetString("testaSelezionata")));
		// An unset or empty choice falls back to the "Bob" head.
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("testaSelezionata")))
		{
			cambiaTestaPig("Bob");
		}
		else
		{
			cambiaTestaPig(PlayerPrefs.GetString("testaSelezionata"));
		}
	}

	public virtual void Update()
	{
	}

	public virtual void verificaNumeroNemici()
	{
		if (GameObject.FindGameObjectsWithTag("Distruggibile").Length < 1)
		{
			StartCoroutine_Auto(verificaTermine());
		}
	}

	public virtual IEnumerator verificaTermine()
	{
		// Stops the repeating check so the end sequence starts only once.
		CancelInvoke("verificaNumeroNemici");
		countdown.SetActive(true);
		yield return new WaitForSeconds(10);
		StartCoroutine_Auto(vittoria());
	}

	public virtual void restart()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public virtual IEnumerator vittoria()
	{
		// Example: level 3 with max 3 gives 4 > 3, so max becomes 4 and 5 coins are added;
		// replaying an older level advances the selection without a reward.
		var numeroLivello = PlayerPrefs.GetInt("livelloSelezionato");
		numeroLivello++;
		var livelloMaxRaggiunto = PlayerPrefs.GetInt("livelloMaxRaggiunto");
		if (livelloMaxRaggiunto < numeroLivello)
		{
			PlayerPrefs.SetInt("livelloMaxRaggiunto", numeroLivello);
			PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + 5);
			partCoin.Play();
		}
		PlayerPrefs.SetInt("livelloSelezionato", numeroLivello);
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public virtual void cambiaTestaPig(object testa)
	{
		Debug.Log(RuntimeServices.op_Addition("CAMBIO TESTA IN ", testa));
		var isPorker = false;
		if (RuntimeServices.EqualityOperator(testa, "Porker"))
		{
			isPorker = true;
		}
		GameObject[] corpoOggetti = GameObject.FindGameObjectsWithTag("Player");
		// A copy of the head prefab from Resources/teste is made only to read its mesh and
		// material, then destroyed below.
		GameObject teste = (GameObject) UnityEngine.Object.Instantiate(Resources.Load(RuntimeServices.op_Addition("teste/", testa), typeof(GameObject)));
		MeshFilter prendiMeshTesta = (MeshFilter) teste.GetComponentInChildren(typeof(MeshFilter));
		MeshRenderer prendiRenderTesta = (MeshRenderer) teste.GetComponentInChildren(typeof(MeshRenderer));
		foreach (GameObject corpo in corpoOggetti)
		{
			// Player-tagged objects whose name contains "-O" keep their own mesh.
			if (!corpo.name.Contains("-O"))
			{
				MeshFilter corpoMesh = (MeshFilter) corpo.GetComponentInChildren(typeof(MeshFilter));
				MeshRenderer corpoRender = (MeshRenderer) corpo.GetComponentInChildren(typeof(MeshRenderer));
				corpoMesh.sharedMesh = prendiMeshTesta.sharedMesh;
				corpoRender.material = prendiRenderTesta.material;
			}
		}
		UnityEngine.Object.Destroy(teste);
		if (isPorker)
		{
			// For Porker a platform prefab from Resources/piattaforme is instantiated if present;
			// the fixed platforms' meshes are only logged.
			GameObject[] piattaforme = GameObject.FindGameObjectsWithTag("Piattaforma Fissa");
			GameObject porkPiatto = (GameObject) Resources.Load(RuntimeServices.op_Addition("piattaforme/", testa), typeof(GameObject));
			if (porkPiatto)
			{
				GameObject nuovoPiatto = (GameObject) UnityEngine.Object.Instantiate(porkPiatto);
				Debug.Log(RuntimeServices.op_Addition(nuovoPiatto, string.Empty));
				foreach (GameObject piattaformaFissa in piattaforme)
				{
					MeshFilter meshPia = (MeshFilter) piattaformaFissa.GetComponentInChildren(typeof(MeshFilter));
					Debug.Log(RuntimeServices.op_Addition("Un maialino ", meshPia.sharedMesh));
				}
			}
		}
	}

	public virtual void Main()
	{
		InvokeRepeating("verificaNumeroNemici", 2, 1);
	}
}
