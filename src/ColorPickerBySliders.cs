using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Color picker by using 3 UI sliders.
/// </summary>
public class ColorPickerBySliders : MonoBehaviour {

    public Color color;		// Final color.

    public Slider redSlider;		// Red amount.
    public Slider greenSlider;		// Green amount.
    public Slider blueSlider;		// Blue amount.

    /// <summary>
    /// The colour is rebuilt each frame from sliders expected in 0..1; alpha is always 1.
    /// </summary>
    public void Update()
    {

        color = new Color(redSlider.value, greenSlider.value, blueSlider.value);	// Generating color by sliders.
    }

}
