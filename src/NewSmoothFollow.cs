using UnityEngine;

/// <summary>
/// The follow camera's target.
/// </summary>
public class NewSmoothFollow : MonoBehaviour
{
    public Transform target;
}
