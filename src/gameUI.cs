/*
 * Drives the in-game HUD through static fields. staticInit finds every widget under the inGameUI
 * canvas once, clones the weapon slot template into one slot per weapon, and hides the canvas.
 * showGameUI activates the canvas and runs refreshUI, which copies the current player's name,
 * ammo, bars and bonuses from calcs into the widgets. Every refresh reads calcs.currentPlayer, so
 * it shows whoever is current at call time. showCurrentPlayerName starts a turn banner that update
 * fades out, and switchControls toggles a key list on and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameUI : MonoBehaviour {

public static playerNameAndStatsStruct playerNameAndStats;
public static playerMainBarsStruct playerMainBars;
public static weaponInfoStruct weaponInfo;

public static GameObject canvasGameUIgameObject;
public static Canvas canvasGameUI;

/// <summary>
/// One entry per weapon, indexed by weapon number; entry 0 wraps the slot found in the scene and
/// the rest are clones of it.
/// </summary>
public static weaponListItemStruct[] weaponsList;
/// <summary>
/// Weapon icons are read at the weapon's own index, and curve-type icons at 40 plus the curve type.
/// </summary>
public static Sprite[] weaponIconsSprite; 
	
public static int selectedWeapon;

public static Text playerName;
	
public static Text controlsF1; 
public static Text controlsInfo;
public static bool controlsHidden;

/// <summary>
/// Seconds left on the turn banner; update fades the name during the last two seconds and stops
/// counting once this drops below zero.
/// </summary>
public static float playerNameTimer;
	
/// <summary>
/// Must run before any other member, since every widget field is null until here. GameObject.Find
/// only returns active objects, so the inGameUI hierarchy has to be active when this runs; it is
/// hidden again at the end.
/// </summary>
public static void staticInit()
{
selectedWeapon=3;
	
//MAIN CANVAS
canvasGameUIgameObject=GameObject.Find("inGameUI");
canvasGameUI=canvasGameUIgameObject.GetComponent<Canvas>();
canvasGameUI.renderMode=RenderMode.ScreenSpaceOverlay;
canvasGameUIgameObject.GetComponent<CanvasScaler>().uiScaleMode=CanvasScaler.ScaleMode.ScaleWithScreenSize;
canvasGameUIgameObject.GetComponent<CanvasScaler>().referenceResolution=new Vector2(1920f,1080f);
canvasGameUIgameObject.GetComponent<CanvasScaler>().matchWidthOrHeight=0.5f;

//SPRITES
weaponIconsSprite=Resources.LoadAll<Sprite>("weaponIcons");
	
//STRUCTURES	
weaponsList=new weaponListItemStruct[calcs.numberOfWeapons];
// Only the first slot exists in the scene; the loop clones it for every other weapon.
weaponsList[0].go=GameObject.Find("inGameUI/playerUI/weaponsList/weaponSlot");
for(int i=0;i<weaponsList.Length;i++)
	{
	if (i>0) { weaponsList[i].go=Object.Instantiate(weaponsList[0].go);
			   // Without this the clone would sit at the scene root instead of inside the weapons
			   // list layout.
			   weaponsList[i].go.transform.SetParent(weaponsList[0].go.transform.parent);
			 }
	weaponsList[i].image=weaponsList[i].go.transform.Find("weaponIcon").GetComponent<Image>();
	weaponsList[i].image.sprite=weaponIconsSprite[i]; //weapon index corresponds to icon index
	
	weaponsList[i].text=weaponsList[i].go.transform.Find("ammo").GetComponent<Text>();
	// Every slot starts hidden; refreshWeaponsList shows the ones with ammo.
	weaponsList[i].go.SetActive(false);
	}
	
playerNameAndStats.playerNameText=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/name/text").GetComponent<Text>();

playerNameAndStats.weaponForceIcon=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/weaponForce/icon").GetComponent<Image>();
playerNameAndStats.weaponForceSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/weaponForce/barSlider").GetComponent<Slider>();
	
playerNameAndStats.aimingIcon=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/aiming/icon").GetComponent<Image>();
playerNameAndStats.aimingSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/aiming/barSlider").GetComponent<Slider>();

playerNameAndStats.locomotionIcon=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/locomotion/icon").GetComponent<Image>();
playerNameAndStats.locomotionSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/locomotion/barSlider").GetComponent<Slider>();
	
playerNameAndStats.actionPointsIcon=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/ap/icon").GetComponent<Image>();
playerNameAndStats.actionPointsSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/name_playerStats/ap/barSlider").GetComponent<Slider>();
	
playerMainBars.hpSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/hp_shield_energy/hp/barSlider").GetComponent<Slider>();
playerMainBars.shieldSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/hp_shield_energy/shield/barSlider").GetComponent<Slider>();
playerMainBars.weaponForceSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/hp_shield_energy/energy/barSlider").GetComponent<Slider>();
playerMainBars.actionPointsSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/weapon_ap/ap/barSlider").GetComponent<Slider>();
	
weaponInfo.weaponCurveType=GameObject.Find("inGameUI/playerUI/barsAndInfo/weapon_ap/weaponStats/stats/name/typeIcon").GetComponent<Image>();
weaponInfo.weaponName=GameObject.Find("inGameUI/playerUI/barsAndInfo/weapon_ap/weaponStats/stats/name/text").GetComponent<Text>();
weaponInfo.radiusSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/weapon_ap/weaponStats/stats/radius/barSlider").GetComponent<Slider>();
weaponInfo.damageSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/weapon_ap/weaponStats/stats/damage/barSlider").GetComponent<Slider>();
weaponInfo.apSlider=GameObject.Find("inGameUI/playerUI/barsAndInfo/weapon_ap/weaponStats/stats/apCost/barSlider").GetComponent<Slider>();
weaponInfo.currentWeaponIcon=GameObject.Find("inGameUI/playerUI/barsAndInfo/weapon_ap/weaponStats/icon/weaponIcon").GetComponent<Image>();
weaponInfo.currentWeaponAmmo=GameObject.Find("inGameUI/playerUI/barsAndInfo/weapon_ap/weaponStats/icon/ammo").GetComponent<Text>();
	
playerName=GameObject.Find("inGameUI/currentPlayerName/text").GetComponent<Text>();
	
controlsInfo=GameObject.Find("inGameUI/controls/text").GetComponent<Text>();
controlsF1=GameObject.Find("inGameUI/controls/textF1").GetComponent<Text>();
controlsHidden=true;

hideGameUI();
}

/// <summary>
/// Ends by clearing the turn banner and collapsing the controls panel, so a banner started before
/// this call is wiped.
/// </summary>
public static void refreshUI()
{
	refreshPlayerName();
refreshWeaponsList();
	refreshPlayerStats();
refreshPlayerBonuses();
	
clearPlayerName();
hideControls(); 
}

/// <summary>
/// Also restores full alpha, undoing the fade that update applies.
/// </summary>
public static void clearPlayerName()
{
playerName.text=string.Empty;
playerName.color=Color.white;
}

public static void refreshPlayerName()
{
playerNameAndStats.playerNameText.text=calcs.playerInfoArray[calcs.currentPlayer].name;
}

public static void refreshWeaponsList()
{ 
	for(int i=0;i<weaponsList.Length;i++)
	{
	 // Weapons are stored flat, numberOfWeapons per player: with 10 weapons, player 2's weapon 3
	 // is entry 2*10+3=23. Slots with no ammo are hidden rather than shown empty.
	 if(calcs.playerWeapons[calcs.currentPlayer*calcs.numberOfWeapons+i].ammoRemaining>0)
				    {
	weaponsList[i].go.SetActive(true);
	weaponsList[i].text.text=calcs.playerWeapons[calcs.currentPlayer*calcs.numberOfWeapons+i].ammoRemaining.ToString();
						  // Owned weapons are drawn dimmed grey; only the current weapon is set
						  // back to full white below.
						  weaponsList[i].image.color=new Color(0.67f,0.67f,0.67f,1f);
				 		  if(i==calcs.playerStatsArray[calcs.currentPlayer].currentWeapon) 
						  {weaponsList[i].image.color=new Color(1f,1f,1f,1f);} //highlight current selected weapon
				    }
	else
		{
		weaponsList[i].go.SetActive(false);
		}
	}

// Runs after the list so the detail panel matches the same current weapon.
refreshWeaponInfo();
}

public static void refreshPlayerStats()
{
// Bars take whole numbers: an hp of 72.6 shows as 73.
playerMainBars.hpSlider.value=Mathf.RoundToInt(calcs.playerStatsArray[calcs.currentPlayer].tankHp);
playerMainBars.shieldSlider.value=Mathf.RoundToInt(calcs.playerStatsArray[calcs.currentPlayer].tankShield);
// The energy bar shows a tenth of pInput[6], rounded: 57 gives 6.
playerMainBars.weaponForceSlider.value=Mathf.RoundToInt(0.1f*calcs.pInput[6]);
playerMainBars.actionPointsSlider.value=calcs.playerStatsArray[calcs.currentPlayer].actionPoints;
}

public static void refreshPlayerBonuses()
{
playerNameAndStats.actionPointsSlider.value=calcs.getPlayerBonusAP();
playerNameAndStats.aimingSlider.value=calcs.getPlayerBonusAiming();
playerNameAndStats.locomotionSlider.value=calcs.getPlayerBonusLocomotion();
playerNameAndStats.weaponForceSlider.value=calcs.getPlayerBonusWeaponForce();
}

public static void refreshWeaponInfo()
{
// While currentWeapon is -1 the panel is left untouched and keeps whatever it showed before.
if(calcs.playerStatsArray[calcs.currentPlayer].currentWeapon>-1) //not show info if weapon is not yet selected
  				    {
weaponInfo.weaponCurveType.sprite=weaponIconsSprite[40+calcs.getWeaponCurveType()];
weaponInfo.weaponName.text=gameStrings.getString(calcs.playerStatsArray[calcs.currentPlayer].currentWeapon);
weaponInfo.currentWeaponIcon.sprite=weaponIconsSprite[calcs.playerStatsArray[calcs.currentPlayer].currentWeapon];
// Uses the same flat per-player index as refreshWeaponsList.
weaponInfo.currentWeaponAmmo.text=calcs.playerWeapons[calcs.currentPlayer*calcs.numberOfWeapons+calcs.playerStatsArray[calcs.currentPlayer].currentWeapon].ammoRemaining.ToString();
weaponInfo.apSlider.value=calcs.playerWeapons[calcs.playerStatsArray[calcs.currentPlayer].currentWeapon].apCost;
// Damage is scaled by 0.02 for the slider: 150 damage shows as 3.
weaponInfo.damageSlider.value=0.02f*calcs.getWeaponDamageAmount(calcs.playerStatsArray[calcs.currentPlayer].currentWeapon);
weaponInfo.radiusSlider.value=calcs.getWeaponDamageRadius(calcs.playerStatsArray[calcs.currentPlayer].currentWeapon);
	}
}

/// <summary>
/// Restarts the banner at five seconds: full opacity for the first three, then fading over the last
/// two.
/// </summary>
public static void showCurrentPlayerName()
{
clearPlayerName();
playerNameTimer=5f;
	
// Language 0 puts the name before the turn phrase and language 1 after it; any other value leaves
// the banner empty after the clear above.
if (camMaster.language==0)
	{playerName.text=calcs.playerInfoArray[calcs.currentPlayer].name + gameStrings.getString((int)stringNames.inGameUIWhosTurn);}
if (camMaster.language==1)
	{playerName.text=gameStrings.getString((int)stringNames.inGameUIWhosTurn) + calcs.playerInfoArray[calcs.currentPlayer].name;}
}

/// <summary>
/// Static and lowercase, so Unity never calls it as a message; the banner only fades while
/// something calls this each frame.
/// </summary>
public static void update()
{
if(playerNameTimer>=0) 
	{
playerNameTimer-=Time.deltaTime;
if(playerNameTimer<2f) 
{
Color c=playerName.color;
// Alpha falls linearly with the timer: 2s gives 1, 1s gives 0.5, 0 gives 0.
c.a=0.5f*playerNameTimer;
playerName.color=c;
}
	}

}
	
////////////CONTROLS/////////
public static void showControls()
{
controlsF1.text=gameStrings.getString((int)stringNames.inGameUIControlsF1Hide);
controlsInfo.text=string.Empty;
// Controls 0-17 use controlsData.keys 0-17; the joystick rows 9-17 take the labels 96-104 of their
// keyboard twins.
for(int i=0;i<(int)keyNames.size;i++)
	{controlsInfo.text+=gameStrings.getString((int)stringNames.optionsKeysMoveLeft+i%9)+" - "+controlsData.keys[i].ToString(); 
	 // Separators pair the rows: 0 with 1, 2 with 3, 5 with 6 and 7 with 8 share a line, row 4
	 // stands alone, and rows 9 onward get one line each.
	 if (i==0 || i==2 || i==5 || i==7) {controlsInfo.text+=", ";}
	 else
		 		{
	   			 // Row 17 gets no newline, so the text does not end with an empty line.
	   			 if (i!=17) {controlsInfo.text+="\n";}
		 		}
	}
controlsHidden=false;
}
	
public static void hideControls()
{
controlsF1.text=gameStrings.getString((int)stringNames.inGameUIControlsF1Show);
controlsInfo.text=string.Empty;
controlsHidden=true;
}

public static void switchControls()
{
if(controlsHidden) {showControls();} else {hideControls();} 	
}
	 
	 
////////////SHOW/HIDE GAME UI///////////////
public static void hideGameUI() //for intro
{
// Deactivating the root hides every child widget; the fields stay usable because staticInit
// captured them while it was active.
canvasGameUIgameObject.SetActive(false);
}

public static void showGameUI() //for  game
{
canvasGameUIgameObject.SetActive(true);
refreshUI();
}

}
