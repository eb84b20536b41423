// Stand-in of the Joystick script (on-screen touch pad of Unity's mobile Standard Assets):
// there is no touch device here, so the pad stays at rest.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position { get { return Vector2.zero; } }
    public int tapCount { get { return 0; } }
}
