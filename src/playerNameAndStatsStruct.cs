/*
 * Groups a player's name label with an icon and slider for each of four stats: weapon force,
 * aiming, locomotion and action points.
 */
using UnityEngine;
using UnityEngine.UI;

public struct playerNameAndStatsStruct {
	public Text playerNameText;
	public Image weaponForceIcon;
	public Slider weaponForceSlider;
	public Image aimingIcon;
	public Slider aimingSlider;
	public Image locomotionIcon;
	public Slider locomotionSlider;
	public Image actionPointsIcon;
	public Slider actionPointsSlider;
}
