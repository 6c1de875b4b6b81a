/*
 * Per-button component that keeps a shop item index and, once one of its init methods runs,
 * forwards clicks on its Button to the matching shopUI buy or sell handler with that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopBuySellButton : MonoBehaviour
{
	Button button;
	int itemIndex;
	/// <summary>
	/// Each init call adds another onClick listener, so calling two inits on one object would make
	/// one click fire both handlers.
	/// </summary>
	void setButtonRef()
	{
		button = GetComponent<Button>();
	}
//===
	public void initWeaponBuy(int n)
	{
		itemIndex = n;
		setButtonRef();
		button.onClick.AddListener(() => weaponBuyPressed()); 
	}
//===
	public void weaponBuyPressed()
	{
		// Buying plays the buyWeapon sound first; selling plays nothing here.
		soundEffects.playSoundByIndex((int)clipNames.buyWeapon);
		shopUI.weaponBuyPressed(itemIndex);
	}
//===
	public void initWeaponSell(int n)
	{
		itemIndex = n;
		setButtonRef();
		button.onClick.AddListener(() => weaponSellPressed()); 
	}
//===
	public void weaponSellPressed()
	{
		shopUI.weaponSellPressed(itemIndex);
	}
//===
	public void initUpgradeBuy(int n)
	{
		itemIndex = n;
		setButtonRef();
		button.onClick.AddListener(() => upgradeBuyPressed()); 
	}
//===
	public void upgradeBuyPressed()
	{
		soundEffects.playSoundByIndex((int)clipNames.buyWeapon);
		shopUI.upgradeBuyPressed(itemIndex);
	}
//===
	public void initUpgradeSell(int n)
	{
		itemIndex = n;
		setButtonRef();
		button.onClick.AddListener(() => upgradeSellPressed()); 
	}
//===
	public void upgradeSellPressed()
	{
		shopUI.upgradeSellPressed(itemIndex);
	}
}
