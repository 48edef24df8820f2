using UnityEngine;

/// <summary>
/// The helicopter: its rotor, its fire type, and the flags the HUD sets.
/// </summary>
public class BBHelicopterScript : MonoBehaviour
{
    public static bool start;
    public static bool fireMachineGun;
    public static float lerpValue;
    public float rotor_Velocity;
    public bool ShowGUI;
    public string fireType = "Messile";
    static string[] fireTypes = { "Messile", "Gun", "Bomb" };

    void Update()
    {
        // The rotor spins up to full speed once the helicopter is started.
        if (start == true)
        {
            rotor_Velocity = System.Math.Min(rotor_Velocity + Time.deltaTime, 1);
        }
    }

    public void fireChange()
    {
        fireType = fireTypes[(System.Array.IndexOf(fireTypes, fireType) + 1) % fireTypes.Length];
    }
}
