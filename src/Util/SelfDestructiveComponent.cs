/*
 * Destroys its GameObject lifeTime seconds after Start; zero or a negative value keeps it.
 */
using UnityEngine;

namespace Util {
	public class SelfDestructiveComponent : MonoBehaviour {
		public float lifeTime;

		void Start () { 
			if (lifeTime > 0) Destroy(this.gameObject, lifeTime);
		}
	}
}
