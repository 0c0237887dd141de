/*
 * Gives the object one random rotation at Start, spread evenly around rotationCenter by up to
 * rotationSpread on each axis.
 */
using UnityEngine;

namespace Util {
	public class RotationRandomizer : MonoBehaviour {
		public Vector3 rotationCenter = Vector3.zero;
		public Vector3 rotationSpread = new Vector3(0f, 0f, 180f);

		void Start () {
			// With the defaults, x and y stay 0 and z falls in [-180, 180] degrees.
			Vector3 actualRotation = new Vector3(
				rotationCenter.x + Random.Range(-rotationSpread.x, rotationSpread.x),
				rotationCenter.y + Random.Range(-rotationSpread.y, rotationSpread.y),
				rotationCenter.z + Random.Range(-rotationSpread.z, rotationSpread.z)
				);
			this.transform.rotation = Quaternion.Euler(actualRotation);
		}
	}
}
