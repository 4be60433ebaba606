/*
 * Lets the player run a fan by holding the left mouse button on it. While the button is held, a
 * ray from the main camera through the cursor looks for a collider tagged "VentolaPress". When the
 * ray hits one, Update starts that fan's voxel animation and the emission of its child "Particelle
 * Vento". The attivo flag tracks whether a fan was started, so a fan is started once per press and
 * stopped once after release.
 */
using System;

using PicaVoxel;
using UnityEngine;

[Serializable]
public class ventilatorePress : MonoBehaviour
{
	/// <summary>
	/// Set when a fan is started and cleared when it is stopped. This stops the start code from
	/// running again on every held frame.
	/// </summary>
	private bool attivo;

	public ventilatorePress()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo = default(RaycastHit);
			if (Physics.Raycast(ray, out hitInfo) && hitInfo.collider.tag == "VentolaPress" && !attivo)
			{
				BasicAnimator basicAnimator = (BasicAnimator)hitInfo.collider.gameObject.GetComponent("PicaVoxel.BasicAnimator");

				Transform particelle = hitInfo.collider.gameObject.transform.Find ("Particelle Vento");

				ParticleSystem particleSystem = null;
				ParticleSystem.EmissionModule particleSystemEmission = default(ParticleSystem.EmissionModule);

				// The fan may have no child "Particelle Vento". In that case only the animator is
				// started.
				if(particelle) {
					particleSystem = (ParticleSystem)particelle.GetComponent ("ParticleSystem");

					particleSystemEmission = particleSystem.emission;

				}

				attivo = true;

				particleSystemEmission.enabled = true;
				basicAnimator.Play();

			}
		}
		else if (attivo)
		{
			BasicAnimator basicAnimator2 = (BasicAnimator)GetComponent("PicaVoxel.BasicAnimator");

			Transform particelle2 = transform.Find ("Particelle Vento");

			ParticleSystem particleSystem2 = null;
			ParticleSystem.EmissionModule particleSystemEmission2 = default(ParticleSystem.EmissionModule);

			if(particelle2) {
				particleSystem2 = (ParticleSystem)particelle2.GetComponent ("ParticleSystem");

				particleSystemEmission2 = particleSystem2.emission;

			}

			particleSystemEmission2.enabled = false;
			basicAnimator2.Pause();
			attivo = false;
		}
		// On the release frame, this pauses a fan under the cursor when attivo is still set.
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray2 = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo2 = default(RaycastHit);
			if (Physics.Raycast(ray2, out hitInfo2) && hitInfo2.collider.tag == "VentolaPress" && attivo)
			{
				BasicAnimator basicAnimator3 = (BasicAnimator)hitInfo2.collider.gameObject.GetComponent("PicaVoxel.BasicAnimator");

				Transform particelle3 = hitInfo2.collider.gameObject.transform.Find ("Particelle Vento");

				ParticleSystem particleSystem3 = null;
				ParticleSystem.EmissionModule particleSystemEmission3 = default(ParticleSystem.EmissionModule);

				if(particelle3) {
					particleSystem3 = (ParticleSystem)particelle3.GetComponent ("ParticleSystem");

					particleSystemEmission3 = particleSystem3.emission;

				}

				attivo = false;

				particleSystemEmission3.enabled = false;
				basicAnimator3.Pause();
			}
		}
	}
}
