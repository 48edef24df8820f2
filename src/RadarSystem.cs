using UnityEngine;

/// <summary>
/// The radar, which the HUD switches on and off.
/// </summary>
public class RadarSystem : MonoBehaviour
{
}
