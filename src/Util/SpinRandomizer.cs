/*
 * Picks one random spin per axis at Start and applies it every physics step.
 */
using UnityEngine;

namespace Util {
	public class SpinRandomizer : MonoBehaviour {
		public Vector3 spinAngleCenter = Vector3.zero;
		public Vector3 spinAngleMinSpread = new Vector3(0f, 0f, 5f);
		public Vector3 spinAngleMaxSpread = new Vector3(0f, 0f, 10f);
		private Vector3 _actualSpinAngle;

		void Start () {
			// Each axis gets a magnitude between the min and max spread and a random sign, added
			// to the center. With the defaults, z spins by 5 to 10 degrees in either direction,
			// while x and y stay 0.
			_actualSpinAngle = new Vector3(
				spinAngleCenter.x + Random.Range(spinAngleMinSpread.x, spinAngleMaxSpread.x) * (Random.Range(0.0f, 1.0f) < 0.5f? -1f: 1f),
				spinAngleCenter.y + Random.Range(spinAngleMinSpread.y, spinAngleMaxSpread.y) * (Random.Range(0.0f, 1.0f) < 0.5f? -1f: 1f),
				spinAngleCenter.z + Random.Range(spinAngleMinSpread.z, spinAngleMaxSpread.z) * (Random.Range(0.0f, 1.0f) < 0.5f? -1f: 1f)
				);
		}
	
		void FixedUpdate () {
			// The angle is applied once per fixed step in local space, so the speed per second
			// depends on the fixed timestep.
			this.transform.Rotate(_actualSpinAngle);
		}
	}
}
