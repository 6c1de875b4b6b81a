/*
 * Groups a player's HP, shield, weapon force and action point sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public struct playerMainBarsStruct {
	public Slider hpSlider;
	public Slider shieldSlider;
	public Slider weaponForceSlider;
	public Slider actionPointsSlider;
}
