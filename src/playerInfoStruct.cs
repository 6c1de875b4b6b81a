using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Setup UI refs for one player slot.
/// </summary>
public struct playerInfoStruct
{
	public GameObject go;
	public InputField name;
	public Image color;
	public Slider colorSliderR, colorSliderG, colorSliderB;
	public Toggle isAI;
};
