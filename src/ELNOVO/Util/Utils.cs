/*
 * Loads prefabs from Resources and instantiates them, picking housing paths by
 * DEFINE.HOUSING_TYPE. Also provides an inclusive random range and four-digit number formatting.
 */
using UnityEngine;
using ELNOVO.Global;

namespace ELNOVO.util
{
    public static class Utils
    {
        // by DEFINE.HOUSING_TYPE
        private static readonly string[] HOUSING_PATH = { "Housing/Room/r", "Housing/Pet/c", "Housing/Furniture/f" };
        private static readonly string[] HOUSING_EFF_PATH = { "Housing/Eff/Eff_Room", "Housing/Eff/Eff_Pet", "Housing/Eff/Eff_Furniture" };

        public static GameObject LoadPopupPrefab(GameObject parent, string name)
        {
            Object prefab = Resources.Load("Popup/" + name, typeof(GameObject));
            return (GameObject)Object.Instantiate(prefab, parent.transform);
        }

        public static GameObject LoadHousingPrefab(DEFINE.HOUSING_TYPE type, int index)
        {
            // Room 7 loads "Housing/Room/r0007"; the type indexes HOUSING_PATH, whose order is
            // room, pet, furniture.
            Object prefab = Resources.Load(HOUSING_PATH[(int)type] + formatNumber4(index), typeof(GameObject));
            return (GameObject)Object.Instantiate(prefab);
        }

        public static GameObject LoadHousingEffPrefab(DEFINE.HOUSING_TYPE type, GameObject room)
        {
            Object prefab = Resources.Load(HOUSING_EFF_PATH[(int)type], typeof(GameObject));
            return (GameObject)Object.Instantiate(prefab, room.transform);
        }

        // max included
        public static int RandomRange(int min, int max)
        {
            // Unity's int Random.Range excludes its max, so RandomRange(1, 3) gives 1, 2 or 3.
            return Random.Range(min, max + 1);
        }

        public static string formatNumber4(int n)
        {
            // 12 gives "0012"; numbers of five or more digits stay as they are.
            return n.ToString("D4");
        }
    }
}
