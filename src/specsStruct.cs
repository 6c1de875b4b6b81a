/*
 * Groups label and slider pairs for push force, safe stretch, hp loss and visibility settings.
 */
using UnityEngine;
using UnityEngine.UI;

public struct specsStruct {
	public Text pushForce;
	public Slider sliderPushForce;
	public Text safeStretch;
	public Slider sliderSafeStretch;
	public Text hpLoosing;
	public Slider sliderHpLoosing;
	public Text visible;
	public Slider sliderVisible;
}
