/*
 * Groups one shop row's UI: buy and sell prices and buttons, current amount, icon, name and
 * background image.
 */
using UnityEngine;
using UnityEngine.UI;

public struct shopItemStruct {
	public Text sellPrice;
	public Text curentAmount;
	public Text buyPrice;
	public Button buyButton;
	public Button sellButton;
	public Image itemIcon;
	public Text itemName;
	public Image bg;
}
