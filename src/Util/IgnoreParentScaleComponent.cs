/*
 * At Start, sets this object's local scale to the reciprocal of its parent's local scale, so the
 * two cancel out on each axis.
 */
using UnityEngine;

namespace Util {
	public class IgnoreParentScaleComponent : MonoBehaviour {
		void Start () {
			if (this.transform.parent != null) {
				this.transform.localScale = inverseVector(this.transform.parent.localScale);
			}
		}

		Vector3 inverseVector(Vector3 _input) {
			Vector3 result = Vector3.one;
			// A zero axis keeps 1 to avoid dividing by zero; for example, a parent at (2, 0.5, 0)
			// gives (0.5, 2, 1).
			if (_input.x != 0) result.x = 1/_input.x;
			if (_input.y != 0) result.y = 1/_input.y;
			if (_input.z != 0) result.z = 1/_input.z;
			return result;
		}
	}
}
