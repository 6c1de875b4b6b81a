/*
 * Groups the UI label and slider for a curve's time length with an array of per-curve sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public struct curvesStruct {
	public Text timeLength;
	public Slider sliderTimeLength;
	public Slider[] curveSliders;
}
