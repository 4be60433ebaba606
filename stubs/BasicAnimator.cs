// Stand-in for PicaVoxel's BasicAnimator (an asset-store package, not served): a voxel animation whose frames
// run on with time while it plays.
using UnityEngine;

namespace PicaVoxel
{
	public class BasicAnimator : MonoBehaviour
	{
		public bool playing;
		public int frame;
		float clock;

		public void Play() => playing = true;

		public void Pause() => playing = false;

		void Update()
		{
			if (playing)
			{
				clock += Time.deltaTime;
				frame = (int) (clock * 10);
			}
		}
	}
}
