/*
 * Runs the pause menu shown during play: staticInit looks up its five buttons and their labels by
 * scene path, wires each to a handler and hides the canvas. showInGameMenuUI records the state to
 * return to, pauses the level and swaps the game UI for this menu. The handlers then resume into
 * that saved state, open options, restart the campaign level, end the level for the main menu, or
 * quit. gameStateSaved is the one piece of state carried between opening and closing the menu.
 */
using UnityEngine;
using UnityEngine.UI;




public class inGameOptionsUI : MonoBehaviour
{
	public static GameObject inGameMenuUICanvasGO;
	public static Canvas inGameMenuUICanvas;
	
	public static Button quitButton;
	public static Button backToMenuButton;
	public static Button restartButton;
	public static Button resumeButton;
	public static Button optionsButton;
	
	public static Text quitButtonText;
	public static Text backToMenuButtonText;
	public static Text restartButtonText;
	public static Text resumeButtonText;
	public static Text optionsButtonText;
	
	/// <summary>
	/// The game state the menu returns to on resume; it also decides whether restart is offered.
	/// </summary>
	public static int gameStateSaved;
//-------------------------------------------------------------------
//------------------------------------------------------------------- 
	public static void staticInit()
	{
		// GameObject.Find only finds active objects, so the inGameMenu canvas must be active when
		// this runs.
		inGameMenuUICanvasGO=GameObject.Find("inGameMenu");
		inGameMenuUICanvas=inGameMenuUICanvasGO.GetComponent<Canvas>();
		
		//-----------
		//Buttons and texts
		resumeButton=GameObject.Find("inGameMenu/mainSheet/buttons/resume").GetComponent<Button>();
		resumeButton.onClick.AddListener(delegate {resumePressed();});
		
		optionsButton=GameObject.Find("inGameMenu/mainSheet/buttons/options").GetComponent<Button>();
		optionsButton.onClick.AddListener(delegate {optionsPressed();});
		
		restartButton=GameObject.Find("inGameMenu/mainSheet/buttons/restart").GetComponent<Button>();
		restartButton.onClick.AddListener(delegate {restartLevelPressed();});
		
		backToMenuButton=GameObject.Find("inGameMenu/mainSheet/buttons/backToMenu").GetComponent<Button>();
		backToMenuButton.onClick.AddListener(delegate {mainMenuPressed();});
		
		quitButton=GameObject.Find("inGameMenu/mainSheet/buttons/quitGame").GetComponent<Button>();
		quitButton.onClick.AddListener(delegate {quitPressed();});
		
		resumeButtonText=GameObject.Find("inGameMenu/mainSheet/buttons/resume/text").GetComponent<Text>();
		optionsButtonText=GameObject.Find("inGameMenu/mainSheet/buttons/options/text").GetComponent<Text>();
		restartButtonText=GameObject.Find("inGameMenu/mainSheet/buttons/restart/text").GetComponent<Text>();
		backToMenuButtonText=GameObject.Find("inGameMenu/mainSheet/buttons/backToMenu/text").GetComponent<Text>();
		quitButtonText=GameObject.Find("inGameMenu/mainSheet/buttons/quitGame/text").GetComponent<Text>();
		
		
		
		
		
		
		//-----------
		inGameMenuUICanvas.renderMode=RenderMode.ScreenSpaceOverlay;
		inGameMenuUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode=CanvasScaler.ScaleMode.ScaleWithScreenSize;
		inGameMenuUICanvasGO.GetComponent<CanvasScaler>().referenceResolution=new Vector2(1920f, 1080f);
		inGameMenuUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight=0.5f;
		
		// Hidden only after all lookups and canvas setup are done.
		hideInGameMenuUI();
	}
	
	public static void refreshAll()
	{
		resumeButtonText.text=gameStrings.getString((int)stringNames.inGameMenuResume);
		optionsButtonText.text=gameStrings.getString((int)stringNames.inGameMenuOptions);
		restartButtonText.text=gameStrings.getString((int)stringNames.inGameMenuRestart);
		backToMenuButtonText.text=gameStrings.getString((int)stringNames.inGameMenuBack);
		quitButtonText.text=gameStrings.getString((int)stringNames.inGameMenuQuit);
		
		Debug.Log((gameStates)gameStateSaved);
		// Restart appears only when the saved state is a single-player game, because it relaunches
		// the current campaign level.
		if(gameStateSaved==(int)gameStates.singleplayerGameInProgress) restartButton.gameObject.SetActive(true);
		else restartButton.gameObject.SetActive(false);
	}
//-------------------------------------------------------------------
//-------------------------------------------------------------------
	public static void resumePressed()
	{
		soundEffects.playButtonClick();
		
		// Restores the state saved when the menu opened, then re-enables the level, its render
		// image and the game UI, undoing showInGameMenuUI.
		calcs.currentGameState=gameStateSaved;
		hideInGameMenuUI();
		
		calcs.levelIsOn=true;
		calcs.showRenderImageAndBG();
		gameUI.showGameUI();
	}
//-------------------------------------------------------------------
	public static void optionsPressed()
	{
		soundEffects.playButtonClick();
		hideInGameMenuUI();
		
		// gameStateSaved is left untouched, so if the menu is reopened through showInGameMenuUI
		// while the state is options, resume still returns to the earlier game state.
		optionsUI.showOptionsUI();
	}
//-------------------------------------------------------------------
	public static void restartLevelPressed()
	{
		soundEffects.playButtonClick();
		hideInGameMenuUI();
		
		// The running level ends before the state is set and the current campaign level, looked up
		// through campaignLevelIndexes, starts again.
		calcs.endLevel();
		
		calcs.currentGameState=(int)gameStates.singleplayerGameInProgress;
		calcs.startLevel(calcs.campaignLevelIndexes[calcs.campaignCurrentLevel], 0, 1);
	}
//-------------------------------------------------------------------
	public static void mainMenuPressed()
	{
		soundEffects.playButtonClick();
		// The level ends before the main menu is shown.
		calcs.endLevel();
		
		hideInGameMenuUI();
		mainMenuUI.showmainMenuUI();
	}
//-------------------------------------------------------------------
	public static void quitPressed()
	{
		calcs.quitGame();
	}
//-------------------------------------------------------------------
//-------------------------------------------------------------------
	public static void hideInGameMenuUI()
	{
		inGameMenuUICanvasGO.SetActive(false);
	}
//-------------------------------------------------------------------
	public static void showInGameMenuUI()
	{
		
		//save current game state, but not the options menu state
		if(calcs.currentGameState!=(int)gameStates.options)gameStateSaved=calcs.currentGameState;
		
		// Pauses the game by clearing levelIsOn and hiding the render image and game UI;
		// refreshAll runs after gameStateSaved is set because it reads that value for the restart
		// button.
		calcs.currentGameState=(int)gameStates.inGameMenu;
		calcs.levelIsOn=false;
		calcs.hideRenderImageAndBG();
		gameUI.hideGameUI();
		refreshAll();
		
		inGameMenuUICanvasGO.SetActive(true);
	}
}
