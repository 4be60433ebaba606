// Stand-in for iTween (an asset-store tweening package, not served): ScaleTo and ShakeScale on an object's scale.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static System.Random random = new System.Random();
	Vector3 size, from, to, amount;
	float time, elapsed, shakeTime, shaken;

	static iTween On(GameObject target)
	{
		var tween = target.GetComponent<iTween>();
		// One iTween per object is reused and stays; iTween itself adds a fresh component for each
		// tween and removes it when done.
		if (tween == null)
		{
			tween = target.AddComponent<iTween>();
			tween.size = target.transform.localScale;
		}
		return tween;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		var tween = On(target);
		tween.from = tween.size;
		tween.to = scale;
		tween.time = time;
		tween.elapsed = 0;
	}

	public static void ShakeScale(GameObject target, Vector3 amount, float time)
	{
		var tween = On(target);
		tween.amount = amount;
		tween.shakeTime = time;
		tween.shaken = 0;
	}

	float Shake(float a) => a * (float) (random.NextDouble() * 2 - 1) * Math.Max(0, 1 - shaken / shakeTime);

	void Update()
	{
		elapsed += Time.deltaTime;
		shaken += Time.deltaTime;
		if (time > 0)
		{
			size = from + (to - from) * Math.Min(1, elapsed / time);
		}
		transform.localScale = shakeTime > 0 ? size + new Vector3(Shake(amount.x), Shake(amount.y), Shake(amount.z)) : size;
	}
}
