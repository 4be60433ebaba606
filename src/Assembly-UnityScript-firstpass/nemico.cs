/*
 * Handles destroyable enemies: a left or right click whose ray hits an object tagged
 * "Distruggibile" either shrinks and removes it through distruggi or, if that object's nemico
 * marks it superScheletro, only plays its animation. An enemy entering a "Morte" trigger is
 * removed the same way.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using PicaVoxel;

[Serializable]
public class nemico : MonoBehaviour
{
	public bool efxShake;
	public bool superScheletro;
	public AudioSource suono;

	public virtual void Start()
	{
		suono = (AudioSource) ((Component) Camera.main).GetComponent<AudioSource>();
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(((int) 1)))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit))
			{
				if ("Distruggibile" == ((Component) hit.collider).tag)
				{
					// The hit object must carry a nemico component to read superScheletro.
					if (!((Component) hit.collider).gameObject.GetComponent<nemico>().superScheletro)
					{
						StartCoroutine_Auto(distruggi(hit.collider.gameObject));
					}
					else
					{
						BasicAnimator animaScheletro = (BasicAnimator) ((Component) hit.collider).gameObject.GetComponent("PicaVoxel.BasicAnimator");
						animaScheletro.Play();
					}
				}
			}
		}
		if (Input.GetMouseButtonDown(((int) 0)))
		{
			Ray ray2 = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit2 = default(RaycastHit);
			if (Physics.Raycast(ray2, out hit2))
			{
				if ("Distruggibile" == ((Component) hit2.collider).tag)
				{
					if (!((Component) hit2.collider).gameObject.GetComponent<nemico>().superScheletro)
					{
						StartCoroutine_Auto(distruggi(hit2.collider.gameObject));
					}
					else
					{
						BasicAnimator animaScheletro = (BasicAnimator) ((Component) hit2.collider).gameObject.GetComponent("PicaVoxel.BasicAnimator");
						animaScheletro.Play();
					}
				}
			}
		}
	}

	public virtual IEnumerator distruggi(object oggetto)
	{
		// Shrinks to zero over 0.3 s and, when this instance's efxShake is set, shakes too; the
		// sound is the main camera's AudioSource found in Start.
		iTween.ScaleTo((GameObject) oggetto, new Vector3(0, 0, 0), 0.30f);
		if (efxShake)
		{
			iTween.ShakeScale((GameObject) oggetto, new Vector3(0.10f, 0.10f, 0.10f), 0.70f);
		}
		suono.Play();
		// Waiting 0.8 s lets the tween and the sound finish before the object is destroyed.
		yield return new WaitForSeconds(0.80f);
		UnityEngine.Object.Destroy((UnityEngine.Object) oggetto);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ("Morte" == other.gameObject.tag)
		{
			StartCoroutine_Auto(distruggi(gameObject));
		}
	}

	public virtual void Main()
	{
	}
}
