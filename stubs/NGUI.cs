// Stand-in for the NGUI widgets the HUD and menu use: a label's text and a slider's value, no drawing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float sliderValue;
}
