using UnityEngine;

namespace ELNOVO.Manager
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        // the live component of this class; null where the scene has none
        public static T Instance { get; private set; }

        protected virtual void Awake()
        {
            Instance = this as T;
        }

        protected virtual void OnDestroy()
        {
            if (ReferenceEquals(Instance, this))
            {
                Instance = null;
            }
        }
    }
}
