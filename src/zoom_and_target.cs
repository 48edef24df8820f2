using UnityEngine;

/// <summary>
/// Switches the helicopter between the cabin camera and the outside view.
/// </summary>
public class zoom_and_target : MonoBehaviour
{
    public GameObject CameraCabin;

    public void changeCam()
    {
        CameraCabin.SetActive(CameraCabin.activeSelf == false);
    }
}
