/*
 * Builds and runs the between-rounds shop for hot-seat games, where each human player in turn
 * spends coins on ammo packs and on five stat upgrades. staticInit finds the shop's UI objects,
 * clones one row template per weapon, fills in prices and then hides the canvas. Every buy or sell
 * handler edits the current player's data in calcs and then calls refreshAll, so the labels and
 * button states always reflect the new coins and amounts. donePressed and showShopUI advance
 * calcs.currentPlayer past AI players and, once no human players are left, close the shop and
 * start the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// All members are static, so the shop is a single shared screen, and staticInit must run before
/// any other method touches its fields.
/// </summary>
public class shopUI : MonoBehaviour {

    /// <summary>
    /// Root object of the shop; hideShopUI and showShopUI open and close the whole shop by toggling
    /// it active.
    /// </summary>
    public static GameObject  shopUICanvasGO;
    public static Canvas      shopUICanvas;

    public static Text        playerName;
    public static Text        playerCoins;

    public static Text        tankUpgradesText;

    /// <summary>
    /// Always five rows; a row's index is the upgrade slot number that upgradeBuyPressed and
    /// upgradeSellPressed take.
    /// </summary>
    public static shopItemStruct[]    upgradeItems;
    /// <summary>
    /// One row per weapon, sized to calcs.numberOfWeapons; a row's index is the weapon number used
    /// to index calcs.playerWeapons.
    /// </summary>
    public static shopItemStruct[]    weaponItems;

    public static Text        weaponsText;

    /// <summary>
    /// During staticInit this first holds the scene's upgradeItem0 row, and afterwards it holds the
    /// latest weapon-row clone.
    /// </summary>
    public static GameObject  itemInstanceToClone;
    public static GameObject  weaponItemsParent;

    public static Button      doneButton;
    public static Text        doneButtonText;

    /// <summary>
    /// Flat price of one upgrade level for every slot.
    /// </summary>
    static int upgradeBuyPrice                  = 20;
    /// <summary>
    /// Fraction of the buy price paid back on a sale, truncated to int; for example 0.75 × 20 gives
    /// 15 coins for an upgrade level.
    /// </summary>
    static float sellToBuyFactor                = 0.75f;

    /// <summary>
    /// Must run while the "theShop" hierarchy is active, because GameObject.Find only returns
    /// active objects; the method hides the canvas itself at the end.
    /// </summary>
    public static void staticInit() {
        shopUICanvasGO                          = GameObject.Find("theShop");
        shopUICanvas                            = shopUICanvasGO.GetComponent<Canvas>();
        shopUICanvas.renderMode                 = RenderMode.ScreenSpaceOverlay;

        // The canvas scales from a 1920×1080 layout, and a match value of 0.5 weighs width and
        // height equally.
        shopUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        shopUICanvasGO.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1920f, 1080f);
        shopUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;

        playerName                              = GameObject.Find("theShop/capAndShops/cap/text").GetComponent<Text>();

        playerCoins                             = GameObject.Find("theShop/capAndShops/cap/money/coinsAmount").GetComponent<Text>();

        tankUpgradesText                        = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/textStats").GetComponent<Text>();
        weaponsText                             = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/textWeapons").GetComponent<Text>();

        doneButton                              = GameObject.Find("theShop/ok/button").GetComponent<Button>();
        doneButton.onClick.AddListener(()       => { donePressed(); });
        doneButtonText                          = GameObject.Find("theShop/ok/button/text").GetComponent<Text>();

        // The five upgrade rows already exist in the scene as upgradeItem0 to upgradeItem4, and
        // each row's parts are found by their paths.
        upgradeItems                            = new shopItemStruct[5];
        for (int i = 0; i < upgradeItems.Length; i++) {
            upgradeItems[i].sellPrice           = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + i.ToString() + "/sellPrice/text").GetComponent<Text>();
            upgradeItems[i].curentAmount        = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + i.ToString() + "/buySellQuantitiy/quantity/text").GetComponent<Text>();
            upgradeItems[i].buyPrice            = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + i.ToString() + "/buyPrice/text").GetComponent<Text>();
            upgradeItems[i].sellButton          = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + i.ToString() + "/buySellQuantitiy/sellButton").GetComponent<Button>();
            upgradeItems[i].buyButton           = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + i.ToString() + "/buySellQuantitiy/buyButton").GetComponent<Button>();
            upgradeItems[i].itemIcon            = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + i.ToString() + "/weapon/icon").GetComponent<Image>();
            upgradeItems[i].itemName            = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + i.ToString() + "/weapon/text").GetComponent<Text>();
            upgradeItems[i].bg                  = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + i.ToString()).GetComponent<Image>();
        }

        // Weapon rows are made at runtime by cloning the upgradeItem0 row, so they share its child
        // layout (sellPrice, buySellQuantitiy, weapon and so on).
        weaponItems                             = new shopItemStruct[calcs.numberOfWeapons];
        itemInstanceToClone                     = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem0");
        weaponItemsParent                       = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats");
        for (int i = 0; i < weaponItems.Length; i++) {
            // Each pass clones the previous clone rather than upgradeItem0 itself; since every
            // copy keeps the same child hierarchy, the path lookups below still match.
            itemInstanceToClone                 = Instantiate(itemInstanceToClone);
            itemInstanceToClone.transform.SetParent(weaponItemsParent.transform);
            // The lookups below find the clone by this name under weaponsAndStats, so the name and
            // the paths must stay in step.
            itemInstanceToClone.name            = "weaponItem" + i.ToString();

            weaponItems[i].sellPrice            = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/weaponItem" + i.ToString() + "/sellPrice/text").GetComponent<Text>();
            weaponItems[i].curentAmount         = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/weaponItem" + i.ToString() + "/buySellQuantitiy/quantity/text").GetComponent<Text>();
            weaponItems[i].buyPrice             = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/weaponItem" + i.ToString() + "/buyPrice/text").GetComponent<Text>();
            weaponItems[i].sellButton           = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/weaponItem" + i.ToString() + "/buySellQuantitiy/sellButton").GetComponent<Button>();
            weaponItems[i].buyButton            = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/weaponItem" + i.ToString() + "/buySellQuantitiy/buyButton").GetComponent<Button>();
            weaponItems[i].itemIcon             = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/weaponItem" + i.ToString() + "/weapon/icon").GetComponent<Image>();
            // gameUI.weaponIconsSprite must already hold at least numberOfWeapons sprites when
            // this runs.
            weaponItems[i].itemIcon.sprite      = gameUI.weaponIconsSprite[i];
            weaponItems[i].itemName             = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/weaponItem" + i.ToString() + "/weapon/text").GetComponent<Text>();
            weaponItems[i].itemName.text        = gameStrings.getString(i);
            weaponItems[i].bg                   = GameObject.Find("theShop/capAndShops/bothShops/weaponsAndStats/weaponItem" + i.ToString()).GetComponent<Image>();
        }

        // Prices depend only on fixed values, so this runs once here, while refreshAll is repeated
        // after every purchase.
        refreshPrices();

        refreshAll(calcs.currentPlayer);
        hideShopUI();
    }

    /// <summary>
    /// Updates everything that depends on the player's coins, bonuses or ammo; it is called after
    /// every buy or sell and whenever the shop opens.
    /// </summary>
    public static void refreshAll(int playerN) {
        refreshPlayerNameAndCoins(playerN);
        refreshUpgradeButtons(playerN);
        refreshWeaponButtons(playerN);
        refreshAmounts(playerN);
        refreshItemColors();
    }

    /// <summary>
    /// Rewrites every localized label; showShopUI calls it each time the shop opens, so text picks
    /// up a language change.
    /// </summary>
    public static void refreshTexts() {
        for (int i = 0; i < weaponItems.Length; i++) {
            weaponItems[i].itemName.text = gameStrings.getString(i);
        }

        tankUpgradesText.text = gameStrings.getString((int)stringNames.shopUIUpgradesText);
        weaponsText.text = gameStrings.getString((int)stringNames.shopUIWeaponsText);
        doneButtonText.text = gameStrings.getString((int)stringNames.shopUIDoneShopping);

        upgradeItems[0].itemName.text = gameStrings.getString((int)stringNames.shopUIBonusForce);
        upgradeItems[1].itemName.text = gameStrings.getString((int)stringNames.shopUIBonusPrecision);
        upgradeItems[2].itemName.text = gameStrings.getString((int)stringNames.shopUIBonusLocomotion);
        upgradeItems[3].itemName.text = gameStrings.getString((int)stringNames.shopUIBonusAP);
        upgradeItems[4].itemName.text = gameStrings.getString((int)stringNames.shopUIBonusShield);
    }

    public static void refreshPlayerNameAndCoins(int playerN) {
        // Heading shows the player's name followed by the localized "is shopping" text.
        playerName.text = calcs.playerInfoArray[playerN].name + " " + gameStrings.getString((int)stringNames.shopUIIsShopping);
        playerCoins.text = calcs.playerInfoArray[playerN].coins.ToString();
    }

    /// <summary>
    /// The five upgrade levels are packed into bonuses as 4-bit fields at bits 0, 4, 8, 12 and 16,
    /// so each level ranges from 0 to 15; for example, bonuses 0x00321 gives 1, 2 and 3 for slots 0
    /// to 2.
    /// </summary>
    public static void refreshAmounts(int playerN) {
        uint bonus0 = calcs.playerStatsArray[playerN].bonuses % 16;
        uint bonus1 = (calcs.playerStatsArray[playerN].bonuses >> 4) % 16;
        uint bonus2 = (calcs.playerStatsArray[playerN].bonuses >> 8) % 16;
        uint bonus3 = (calcs.playerStatsArray[playerN].bonuses >> 12) % 16;
        uint bonus4 = (calcs.playerStatsArray[playerN].bonuses >> 16) % 16;

        upgradeItems[0].curentAmount.text = bonus0.ToString();
        upgradeItems[1].curentAmount.text = bonus1.ToString();
        upgradeItems[2].curentAmount.text = bonus2.ToString();
        upgradeItems[3].curentAmount.text = bonus3.ToString();
        upgradeItems[4].curentAmount.text = bonus4.ToString();

        for (int i = 0; i < weaponItems.Length; i++) {
            // calcs.playerWeapons is one flat array with numberOfWeapons entries per player, so
            // player p's weapon i sits at p × numberOfWeapons + i.
            weaponItems[i].curentAmount.text = calcs.playerWeapons[playerN * calcs.numberOfWeapons + i].ammoRemaining.ToString();
            // Rows for weapons with no ammo left (zero or less) are drawn in grey.
            if (calcs.playerWeapons[playerN * calcs.numberOfWeapons + i].ammoRemaining > 0) {
                weaponItems[i].curentAmount.color = new Color(1f, 1f, 1f, 1f);
                weaponItems[i].itemName.color = new Color(0.85f, 0.85f, 0.85f, 1f);
                weaponItems[i].itemIcon.color = Color.white;
            } else {
                weaponItems[i].curentAmount.color = new Color(0.4f, 0.4f, 0.4f, 1f);
                weaponItems[i].itemName.color = new Color(0.45f, 0.45f, 0.45f, 1f);
                weaponItems[i].itemIcon.color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
        }
    }

    public static void refreshPrices() {
        // (int)(0.75f × 20) = 15; the cast truncates any fraction.
        int upgradeSellPrice = (int)(sellToBuyFactor * upgradeBuyPrice);

        // The buy price is shown with a minus sign and the sell price with a plus sign, as coins
        // leave or come back.
        upgradeItems[0].buyPrice.text = "−" + upgradeBuyPrice.ToString();
        upgradeItems[1].buyPrice.text = "−" + upgradeBuyPrice.ToString();
        upgradeItems[2].buyPrice.text = "−" + upgradeBuyPrice.ToString();
        upgradeItems[3].buyPrice.text = "−" + upgradeBuyPrice.ToString();
        upgradeItems[4].buyPrice.text = "−" + upgradeBuyPrice.ToString();

        upgradeItems[0].sellPrice.text = "+" + upgradeSellPrice.ToString();
        upgradeItems[1].sellPrice.text = "+" + upgradeSellPrice.ToString();
        upgradeItems[2].sellPrice.text = "+" + upgradeSellPrice.ToString();
        upgradeItems[3].sellPrice.text = "+" + upgradeSellPrice.ToString();
        upgradeItems[4].sellPrice.text = "+" + upgradeSellPrice.ToString();

        for (int i = 0; i < weaponItems.Length; i++) {
            // Handlers for the upgrade buttons are set up inside the weapon loop during its first
            // five passes, and i < 5 keeps the index within upgradeItems.
            if (i < 5) {
                upgradeItems[i].buyButton.gameObject.GetComponent<shopBuySellButton>().initUpgradeBuy(i);
                upgradeItems[i].sellButton.gameObject.GetComponent<shopBuySellButton>().initUpgradeSell(i);
            }

            // Shop cost and pack size are read from entry i, which is player 0's block of
            // calcs.playerWeapons; a cost of 10 gives a sell price of (int)7.5 = 7.
            weaponItems[i].buyPrice.text = "−" + calcs.playerWeapons[i].shopAmmoCost.ToString();
            weaponItems[i].sellPrice.text = "+" + ((int)(sellToBuyFactor * calcs.playerWeapons[i].shopAmmoCost)).ToString();

            weaponItems[i].buyButton.gameObject.GetComponent<shopBuySellButton>().initWeaponBuy(i);
            weaponItems[i].sellButton.gameObject.GetComponent<shopBuySellButton>().initWeaponSell(i);
        }
    }

    /// <summary>
    /// Buying needs coins of at least one pack's cost; selling needs the current player to hold at
    /// least one full pack of ammo.
    /// </summary>
    public static void refreshWeaponButtons(int playerN) {
        for (int i = 0; i < weaponItems.Length; i++) {
            weaponItems[i].buyButton.interactable       = calcs.playerWeapons[i].shopAmmoCost <= calcs.playerInfoArray[playerN].coins;
            weaponItems[i].sellButton.interactable      = calcs.playerWeapons[i].shopAmmoAmount <= calcs.playerWeapons[playerN * calcs.numberOfWeapons + i].ammoRemaining;
        }
    }

    /// <summary>
    /// Selling needs a level above 0; buying needs the level below 15, the largest value a 4-bit
    /// field holds, and at least upgradeBuyPrice coins.
    /// </summary>
    public static void refreshUpgradeButtons(int playerN) {
        uint bonus0 = calcs.playerStatsArray[playerN].bonuses % 16;
        uint bonus1 = (calcs.playerStatsArray[playerN].bonuses >> 4) % 16;
        uint bonus2 = (calcs.playerStatsArray[playerN].bonuses >> 8) % 16;
        uint bonus3 = (calcs.playerStatsArray[playerN].bonuses >> 12) % 16;
        uint bonus4 = (calcs.playerStatsArray[playerN].bonuses >> 16) % 16;

        upgradeItems[0].sellButton.interactable        = bonus0 != 0;
        upgradeItems[1].sellButton.interactable        = bonus1 != 0;
        upgradeItems[2].sellButton.interactable        = bonus2 != 0;
        upgradeItems[3].sellButton.interactable        = bonus3 != 0;
        upgradeItems[4].sellButton.interactable        = bonus4 != 0;

        upgradeItems[0].buyButton.interactable         = bonus0 < 15 && !(calcs.playerInfoArray[playerN].coins < upgradeBuyPrice);
        upgradeItems[1].buyButton.interactable         = bonus1 < 15 && !(calcs.playerInfoArray[playerN].coins < upgradeBuyPrice);
        upgradeItems[2].buyButton.interactable         = bonus2 < 15 && !(calcs.playerInfoArray[playerN].coins < upgradeBuyPrice);
        upgradeItems[3].buyButton.interactable         = bonus3 < 15 && !(calcs.playerInfoArray[playerN].coins < upgradeBuyPrice);
        upgradeItems[4].buyButton.interactable         = bonus4 < 15 && !(calcs.playerInfoArray[playerN].coins < upgradeBuyPrice);
    }

    /// <summary>
    /// Row backgrounds form alternating faint stripes: upgrade slots 0, 2 and 4 get alpha 0.04, and
    /// weapon rows with odd indexes get 0.04 × (i % 2) while even ones get 0.
    /// </summary>
    public static void refreshItemColors() {
        float alpha = 0.04f;
        upgradeItems[0].bg.color = new Color(1f, 1f, 1f, alpha);
        upgradeItems[1].bg.color = new Color(1f, 1f, 1f, 0f);
        upgradeItems[2].bg.color = new Color(1f, 1f, 1f, alpha);
        upgradeItems[3].bg.color = new Color(1f, 1f, 1f, 0f);
        upgradeItems[4].bg.color = new Color(1f, 1f, 1f, alpha);

        for (int i = 0; i < weaponItems.Length; i++) {
            weaponItems[i].bg.color = new Color(1f, 1f, 1f, alpha * (i % 2));
        }
    }

    /// <summary>
    /// Neither coins nor ammo are checked here; only the buttons' interactable state set by
    /// refreshWeaponButtons stands in the way of a purchase the player can't afford.
    /// </summary>
    public static void weaponBuyPressed(int weaponN) {
        calcs.playerWeapons[calcs.currentPlayer * calcs.numberOfWeapons + weaponN] .ammoRemaining      += calcs.playerWeapons[weaponN].shopAmmoAmount;
        calcs.playerInfoArray[calcs.currentPlayer]                                                     .coins             -= calcs.playerWeapons[weaponN].shopAmmoCost;
        refreshAll(calcs.currentPlayer);
    }

    public static void weaponSellPressed(int weaponN) {
        // Takes away one pack and refunds the truncated 75% of its cost, so buying then selling a
        // 10-coin pack loses 3 coins.
        calcs.playerWeapons[calcs.currentPlayer * calcs.numberOfWeapons + weaponN].ammoRemaining       -= calcs.playerWeapons[weaponN].shopAmmoAmount;
        calcs.playerInfoArray[calcs.currentPlayer].coins                                               += (int)(sellToBuyFactor * calcs.playerWeapons[weaponN].shopAmmoCost);
        refreshAll(calcs.currentPlayer);
    }

    public static void upgradeBuyPressed(int upgradeN) {
        // Shop slot order differs from the stat ids passed to changePlayerStats: slot 3 maps to
        // actionPoints and slot 4 maps to shield. The sell handler must keep the same mapping.
        if (upgradeN == 0)  { calcs.changePlayerStats(calcs.currentPlayer, (int)playerStatNames.weaponForce, 0f); }
        if (upgradeN == 1)  { calcs.changePlayerStats(calcs.currentPlayer, (int)playerStatNames.aimingPrecision, 0f); }
        if (upgradeN == 2)  { calcs.changePlayerStats(calcs.currentPlayer, (int)playerStatNames.locomotionForce, 0f); }
        if (upgradeN == 3)  { calcs.changePlayerStats(calcs.currentPlayer, (int)playerStatNames.actionPoints, 0f); }
        if (upgradeN == 4)  { calcs.changePlayerStats(calcs.currentPlayer, (int)playerStatNames.shield, 0f); }

        // Upgrades cost the same flat price whatever the current level.
        calcs.playerInfoArray[calcs.currentPlayer].coins -= upgradeBuyPrice;
        refreshAll(calcs.currentPlayer);
    }

    public static void upgradeSellPressed(int upgradeN) {
        if (upgradeN == 0) { calcs.reducePlayerStats(calcs.currentPlayer, (int)playerStatNames.weaponForce); }
        if (upgradeN == 1) { calcs.reducePlayerStats(calcs.currentPlayer, (int)playerStatNames.aimingPrecision); }
        if (upgradeN == 2) { calcs.reducePlayerStats(calcs.currentPlayer, (int)playerStatNames.locomotionForce); }
        if (upgradeN == 3) { calcs.reducePlayerStats(calcs.currentPlayer, (int)playerStatNames.actionPoints); }
        if (upgradeN == 4) { calcs.reducePlayerStats(calcs.currentPlayer, (int)playerStatNames.shield); }

        // Refund is 15 coins against a price of 20, so buying then selling loses 5 coins.
        calcs.playerInfoArray[calcs.currentPlayer].coins += (int)(upgradeBuyPrice * sellToBuyFactor);
        refreshAll(calcs.currentPlayer);
    }

    /// <summary>
    /// Runs once every human player has finished shopping; the level is chosen from
    /// calcs.lastHotSeatLevel and then saved back to it, and startLevel receives the hot-seat
    /// player count.
    /// </summary>
    public static void startHotSeatGame() {
        calcs.setAllHotSeatPlayersAlive();
        calcs.currentGameState                  = (int)gameStates.hotSeatGameInProgress;
        calcs.lastHotSeatLevel                  = calcs.randomlyPickHotSeatLevel(calcs.lastHotSeatLevel);
        calcs.startLevel(calcs.lastHotSeatLevel, 0, calcs.nHotSeatPlayers);
        calcs.activateNextHotSeatPlayer();
    }

    /// <summary>
    /// Moves the turn to the next player index; showShopUI then skips AI players or ends the
    /// shopping phase.
    /// </summary>
    public static void donePressed() {
        soundEffects.playButtonClick();
        calcs.currentPlayer++;
        showShopUI();
    }

    public static void hideShopUI() {
        shopUICanvasGO.SetActive(false);
    }

    /// <summary>
    /// Skips AI players starting from the current index; for example, with three players where
    /// player 1 is AI, finishing player 0 moves on to player 2, and finishing player 2 reaches 3
    /// and starts the game.
    /// </summary>
    public static void showShopUI() {
        while (calcs.currentPlayer < calcs.nHotSeatPlayers) {
            if (calcs.playerInfoArray[calcs.currentPlayer].isAI) {
                calcs.currentPlayer++;
            } else {
                break;
            }
        }

        // A human player is left, so the shop is refreshed and shown for them.
        if (calcs.currentPlayer < calcs.nHotSeatPlayers) {
            refreshAll(calcs.currentPlayer);
            refreshTexts();
            shopUICanvasGO.SetActive(true);
        } else {
            hideShopUI();
            startHotSeatGame();
        }
    }
}
