/*
 * Forces the world rotation to identity every frame, so a parent's rotation never shows.
 */
using UnityEngine;

namespace Util {
	public class IgnoreRotationComponent : MonoBehaviour {
	
		void Update () {
			this.transform.rotation = Quaternion.identity;
		}
	}
}
