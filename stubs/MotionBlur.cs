// Stand-in for the MotionBlur image effect of the engine's standard assets: the game only looks it up.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
}
