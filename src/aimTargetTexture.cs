using UnityEngine;

/// <summary>
/// The cabin camera's aim texture, which the HUD switches on and off.
/// </summary>
public class aimTargetTexture : MonoBehaviour
{
}
