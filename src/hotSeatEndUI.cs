/*
 * Shows the results screen after each hot-seat battle and routes play onward. staticInit captures
 * the captions, table headers and Next button, clones the first player row until there is one row
 * per possible player, wires Next to nextPressed, and hides the canvas. showHotSeatEndUI fills
 * every text from calcs before activating the canvas. nextPressed hides the screen and then goes
 * either to the main menu, once no battles remain, or to the shop starting with player 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class hotSeatEndUI : MonoBehaviour {

public static GameObject hotSeatEndUICanvasGO;
public static Canvas hotSeatEndUICanvas;	
	
public static Text caption1;
public static Text caption2;
	
public static Text tableName;
public static Text tableScore;
public static Text tableGain;
/// <summary>
/// One row per possible player; row 0 is found in the scene and the others are clones of it.
/// </summary>
public static playerEntry[] playerEntries;
	
public static Button nextButton;
public static Text nextButtonText;
	
/// <summary>
/// Must run while the hotSeatGameEnded hierarchy is active, since GameObject.Find skips inactive
/// objects; the screen is hidden at the end.
/// </summary>
public static void staticInit()
{
hotSeatEndUICanvasGO=GameObject.Find("hotSeatGameEnded");
hotSeatEndUICanvas=hotSeatEndUICanvasGO.GetComponent<Canvas>();
hotSeatEndUICanvas.renderMode=RenderMode.ScreenSpaceOverlay;
	hotSeatEndUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode=CanvasScaler.ScaleMode.ScaleWithScreenSize;
	hotSeatEndUICanvasGO.GetComponent<CanvasScaler>().referenceResolution=new Vector2(1920f,1080f);
	hotSeatEndUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight=0.5f;
	
caption1=GameObject.Find("hotSeatGameEnded/mainSheet/caption/text").GetComponent<Text>();
caption2=GameObject.Find("hotSeatGameEnded/mainSheet/caption/text2").GetComponent<Text>();
	
tableName=GameObject.Find("hotSeatGameEnded/mainSheet/table/captions/name").GetComponent<Text>();
tableScore=GameObject.Find("hotSeatGameEnded/mainSheet/table/captions/score").GetComponent<Text>();
tableGain=GameObject.Find("hotSeatGameEnded/mainSheet/table/captions/moneyGained").GetComponent<Text>();
	
nextButton=GameObject.Find("hotSeatGameEnded/buttons/startButton").GetComponent<Button>();
nextButton.onClick.AddListener(delegate{nextPressed();});
nextButtonText=GameObject.Find("hotSeatGameEnded/buttons/startButton/text").GetComponent<Text>();
	
playerEntries=new playerEntry[calcs.maxPlayers];
playerEntries[0].go=GameObject.Find("hotSeatGameEnded/mainSheet/table/playerInfo0");
playerEntries[0].won=GameObject.Find("hotSeatGameEnded/mainSheet/table/playerInfo0/isWinner").GetComponent<Text>();
playerEntries[0].name=GameObject.Find("hotSeatGameEnded/mainSheet/table/playerInfo0/name").GetComponent<Text>();
playerEntries[0].score=GameObject.Find("hotSeatGameEnded/mainSheet/table/playerInfo0/score").GetComponent<Text>();
playerEntries[0].gain=GameObject.Find("hotSeatGameEnded/mainSheet/table/playerInfo0/moneyGained/text").GetComponent<Text>();
for(int i=1;i<playerEntries.Length;i++)
	{
	playerEntries[i].go=Object.Instantiate(playerEntries[0].go);
	// Reparenting keeps each clone inside the table beside row 0 rather than at the scene root.
	playerEntries[i].go.transform.SetParent(playerEntries[0].go.transform.parent);
	playerEntries[i].won=playerEntries[i].go.transform.Find("isWinner").GetComponent<Text>();
	playerEntries[i].name=playerEntries[i].go.transform.Find("name").GetComponent<Text>();
	playerEntries[i].score=playerEntries[i].go.transform.Find("score").GetComponent<Text>();
	playerEntries[i].gain=playerEntries[i].go.transform.Find("moneyGained/text").GetComponent<Text>();
	}
	
hideHotSeatEndUI();
}

	public static void updateAll()
	{
	refreshCaptions();
	refreshTableCaptions();
	refreshTable();
	refreshNextButtonCaption();
	}
	
	public static void refreshNextButtonCaption()
	{
	nextButtonText.text=gameStrings.getString((int)stringNames.hotSeatEndNextButton);
	}
	
	public static void refreshCaptions()
	{
	caption1.text=gameStrings.getString((int)stringNames.hotSeatEndCaptionMain);	
	// Battles played is total minus remaining: with 5 total and 3 remaining, the caption reads
	// after 2 of 5 battles, with each word taken from the string table.
	caption2.text=gameStrings.getString((int)stringNames.hotSeatEndCaptionAfter) + " "+(calcs.totalHotSeatBattlesNumber-calcs.remainingHotSeatBattlesNumber).ToString()+" "+ gameStrings.getString((int)stringNames.hotSeatEndCaptionOf) + " " + calcs.totalHotSeatBattlesNumber.ToString() + " " + gameStrings.getString((int)stringNames.hotSeatEndCaptionBattles);
	}
	
	public static void refreshTableCaptions()
	{
	tableName.text=gameStrings.getString((int)stringNames.hotSeatEndTableName);
	tableScore.text=gameStrings.getString((int)stringNames.hotSeatEndTableScore);
	tableGain.text=gameStrings.getString((int)stringNames.hotSeatEndTableGained);
	}
	
	public static void refreshTable()
	{
	for(int i=0;i<calcs.maxPlayers;i++)
		{
		// Rows follow hotSeatPlayersSorted, so row i shows the i-th player in that order; rows
		// past nHotSeatPlayers are hidden.
		if(i < calcs.nHotSeatPlayers)
			{
			playerEntries[i].go.SetActive(true);
			playerEntries[i].name.text=calcs.playerInfoArray[calcs.hotSeatPlayersSorted[i]].name;
			// Only the player that aliveHotSeatPlayerIndex reports is marked as winner and gets
			// the winner coin amount; every other row shows the standard gain.
			if(calcs.hotSeatPlayersSorted[i]==calcs.aliveHotSeatPlayerIndex())
				{playerEntries[i].won.text=gameStrings.getString((int)stringNames.hotSeatEndTableJustWon); 
				playerEntries[i].gain.text="+"+calcs.hotSeatCoinsAddWinner.ToString();
				}
			else
				{playerEntries[i].won.text=string.Empty; 
				playerEntries[i].gain.text="+"+calcs.hotSeatCoinsAdd.ToString();
				}
			playerEntries[i].score.text=calcs.playerInfoArray[calcs.hotSeatPlayersSorted[i]].pointsSoFar.ToString();
			}
		else
			{
			playerEntries[i].go.SetActive(false);
			}
		}
	}

public static void nextPressed()
{
soundEffects.playButtonClick();
hideHotSeatEndUI();
// Zero remaining battles ends the series and returns to the main menu.
if (calcs.remainingHotSeatBattlesNumber == 0)
	{
	calcs.currentGameState=(int)gameStates.mainMenu;
	mainMenuUI.showmainMenuUI(); 
	} 
else
	{
	// State hotSeatShop is the value set before the shop opens.
	calcs.currentGameState=(int)gameStates.hotSeatShop;
	// Reset so the shop starts with the first player.
	calcs.currentPlayer=0;
		shopUI.showShopUI(); 
	}
}

	
////////////SHOW/HIDE GAME UI///////////////
public static void hideHotSeatEndUI() //for intro
{
hotSeatEndUICanvasGO.SetActive(false);
}

public static void showHotSeatEndUI() //for  game
{
// Texts are filled before activation so the screen appears with current values.
updateAll();
hotSeatEndUICanvasGO.SetActive(true);
}

}
