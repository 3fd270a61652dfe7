// Stand-in for the Cardboard viewer SDK: the head's gaze ray and recentering. The host turns the
// head; there is no viewer, lens or sensor behind it.
using UnityEngine;

public class Cardboard : MonoBehaviour
{
    // Turns the head, which shares this object, to face forward.
    public void Recenter()
    {
        transform.rotation = Quaternion.identity;
    }
}

public class CardboardHead : MonoBehaviour
{
    public Ray Gaze
    {
        get { return new Ray(transform.position, transform.forward); }
    }
}
