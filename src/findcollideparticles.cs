using UnityEngine;

/// <summary>
/// Makes the rain's particles collide with the scene; the cab screen turns it off on low graphics.
/// </summary>
public class findcollideparticles : MonoBehaviour {
}
