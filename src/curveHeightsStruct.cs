/*
 * Groups the UI text labels for top, middle and bottom curve heights with sliders for top and
 * bottom.
 */
using UnityEngine;
using UnityEngine.UI;

public struct curveHeightsStruct {
    public Text top;
    public Text med;
    public Text bot;
	public Slider sliderTop;
	public Slider sliderBot;
}
