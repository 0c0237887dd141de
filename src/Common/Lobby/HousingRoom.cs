using UnityEngine;

namespace Common.Lobby
{
    /// <summary>
    /// Has no behavior of its own; Start and Update are empty.
    /// </summary>
    public class HousingRoom : MonoBehaviour
    {

	    // Use this for initialization
	    void Start ()
        {
	    }
	
	    // Update is called once per frame
	    void Update ()
        {
	    }
    }
}
