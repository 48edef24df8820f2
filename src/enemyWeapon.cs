using UnityEngine;

/// <summary>
/// An enemy's weapon, switched on when its wave starts.
/// </summary>
public class enemyWeapon : MonoBehaviour
{
}
