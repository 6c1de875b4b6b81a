/*
 * Builds and drives the main menu canvas through static members: staticInit looks up each widget
 * by hierarchy path, wires the button clicks and hides the canvas, and the other methods read
 * those shared references. showmainMenuUI sets the game state, refreshes localized captions and
 * the GPU panel, starts the theme music and shows the canvas. Each navigation button hides the
 * menu, which stops the music, then sets the next game state and opens another screen. The GPU
 * panel switches between a test button and a result readout, driven by gpuIsTested,
 * calcs.testGPUstate and updateGPUInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenuUI : MonoBehaviour
{    
    /// <summary>
    /// All fields are static and filled in by staticInit, so every method here works on the one set
    /// of widget references.
    /// </summary>
    public static GameObject mainMenuUICanvasGO;
    public static Canvas mainMenuUICanvas;
       
    //gpu check
    public static Text GPUInfoCaption;
    public static Text GPUInfoText;
    public static Image GPUInfoImage;
    public static Button quitButton;
	    
    public static Button  singleButton;
    public static Button  hotSeatButton;
    public static Button  optionsButton;
    public static Button  creditsButton;

    public static Button testGPUButton;

    //buttons text
    public static Text quitButtonText;
    public static Text singleButtonText;
    public static Text hotSeatButtonText;
    public static Text optionsButtonText;
    public static Text creditsButtonText;
    public static Text testGPUButtonText;

    //various
    public static GameObject testGPUButtonGO;
	    
    /// <summary>
    /// False until the test button is pressed or updateGPUInfo runs; refreshGPUCheckString uses it
    /// to choose between showing the test button and showing the result panel.
    /// </summary>
    public static bool gpuIsTested;
//========================================
    public static void staticInit()
	{
        // GameObject.Find only returns active objects, so staticInit must run while the mainMenu
        // hierarchy is active; it hides the canvas itself at the end. Each call adds another
        // listener to every button, so a second call would make one click run its handler twice.
        mainMenuUICanvasGO  = GameObject.Find("mainMenu");
        mainMenuUICanvas    =  mainMenuUICanvasGO.GetComponent<Canvas>();
        
        GPUInfoCaption = GameObject.Find("mainMenu/info/text").GetComponent<Text>();
        GPUInfoText = GameObject.Find("mainMenu/info/textValue").GetComponent<Text>();
        GPUInfoImage = GameObject.Find("mainMenu/info/colorValue").GetComponent<Image>();
        
        singleButton = GameObject.Find("mainMenu/mainSheet/buttons/singleplayer").GetComponent<Button>();
        singleButton.onClick.AddListener(() => singleplayerPressed());

        hotSeatButton = GameObject.Find("mainMenu/mainSheet/buttons/hotSeat").GetComponent<Button>();
        hotSeatButton.onClick.AddListener(() => hotSeatPressed());
        
        optionsButton = GameObject.Find("mainMenu/mainSheet/buttons/options").GetComponent<Button>();
        optionsButton.onClick.AddListener(() => optionsPressed());
        
        creditsButton = GameObject.Find("mainMenu/mainSheet/buttons/credits").GetComponent<Button>();
        creditsButton.onClick.AddListener(() => creditsPressed());
        
        quitButton = GameObject.Find("mainMenu/mainSheet/buttons/quit").GetComponent<Button>();
        quitButton.onClick.AddListener(() => quitGame());
        
        singleButtonText    =  GameObject.Find("mainMenu/mainSheet/buttons/singleplayer/text").GetComponent<Text>();
        hotSeatButtonText   =  GameObject.Find("mainMenu/mainSheet/buttons/hotSeat/text").GetComponent<Text>();
        optionsButtonText =  GameObject.Find("mainMenu/mainSheet/buttons/options/text").GetComponent<Text>();
        creditsButtonText   =  GameObject.Find("mainMenu/mainSheet/buttons/credits/text").GetComponent<Text>();
        quitButtonText      =  GameObject.Find("mainMenu/mainSheet/buttons/quit/text").GetComponent<Text>();                        
        
        testGPUButtonGO     = GameObject.Find("mainMenu/info/button");
        testGPUButton       = testGPUButtonGO.GetComponent<Button>();
        testGPUButton.onClick.AddListener(() => testGpuPressed());
        testGPUButtonText   = GameObject.Find("mainMenu/info/button/text").GetComponent<Text>();
        
        // Overlay canvas scaled against a 1920x1080 reference; matchWidthOrHeight 0.5 blends width
        // and height scaling equally instead of following one axis.
        mainMenuUICanvas.renderMode = RenderMode.ScreenSpaceOverlay;
        mainMenuUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        mainMenuUICanvasGO.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1920f,  1080f);
        mainMenuUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;
                
        gpuIsTested = false;
		
        // Hiding also calls soundEffects.stopMusic, so initialisation leaves the music stopped.
        hidemainMenuUI();
    }
//====
    public static void refreshAll()
	{
		// Re-reads every caption from gameStrings, so a language changed in options is picked up
		// the next time the menu is shown.
		refreshGPUCheckString();
		refreshButtonTexts();
	}
//====================
	public static void refreshButtonTexts()
	{
		singleButtonText.text	 = gameStrings.getString((int)stringNames.mainMenuStartSingleplayer);
		hotSeatButtonText.text	 = gameStrings.getString((int)stringNames.mainMenuStartHotSeat);
		optionsButtonText.text	 = gameStrings.getString((int)stringNames.mainMenuOptions);
		creditsButtonText.text   = gameStrings.getString((int)stringNames.mainMenuCredits);
		quitButtonText.text		 = gameStrings.getString((int)stringNames.mainMenuQuit);
		
		testGPUButtonText.text	= gameStrings.getString((int)stringNames.mainMenuClickToTestGPU);
	}
//===============================================
    public static void refreshGPUCheckString()
	{
        // Not tested: only the test button is visible. Tested: the caption, text and colour swatch
        // are shown and the button is hidden.
        if(gpuIsTested == false)
        {            
            GPUInfoCaption.gameObject.SetActive(false);
            GPUInfoText.gameObject.SetActive(false);
            GPUInfoImage.gameObject.SetActive(false);
            
            testGPUButtonGO.SetActive(true);
        }
        else
		{
            GPUInfoCaption.gameObject.SetActive(true);
            GPUInfoText.gameObject.SetActive(true);
            GPUInfoImage.gameObject.SetActive(true);

            testGPUButtonGO.SetActive(false);
   
			// While testGPUstate is below 10 the panel shows the determining caption with empty
			// text and a black swatch; from 10 up nothing is written here, so whatever
			// updateGPUInfo last set stays on screen.
			if(calcs.testGPUstate < 10)
			{
				GPUInfoCaption.text = gameStrings.getString((int)stringNames.mainMenuGPUInfoDetermining);
				GPUInfoText.text = string.Empty;
				GPUInfoImage.color = Color.black;
			}
		}
	}
//============================
	public static void testGpuPressed()
	{
		// Resetting testGPUstate to 0 puts the panel straight into the determining branch of
		// refreshGPUCheckString; the result only appears once updateGPUInfo is called.
		calcs.testGPUstate = 0;
		gpuIsTested = true;
		refreshGPUCheckString();
	}
//======================
    public static void hidemainMenuUI()
	{
        // Because hiding stops the music, every button that leaves the menu also stops the main
        // theme; showmainMenuUI starts it again.
        soundEffects.stopMusic();
        mainMenuUICanvasGO.SetActive(false);
    }
//========================
    public static void showmainMenuUI()
	{
        // State mainMenu marks the main menu; optionsUI.backPressed checks for this value to come back
        // here.
        calcs.currentGameState = (int)gameStates.mainMenu;
		refreshAll();

        soundEffects.playMusic((int)clipNames.musicMainTheme);
        mainMenuUICanvasGO.SetActive(true);				
    }
//=======================================
    public static void updateGPUInfo(float time)
	{
        // Only the flag is set here; the panel's visibility changes when refreshGPUCheckString
        // next runs.
        gpuIsTested = true;
        // Scales by 40 and truncates to a multiple of 0.2: time 0.0789 gives 15.78, truncated to
        // 15, times 0.2 is 3.0, which is not above 3 but above 2, so the green Good band applies.
        time = 0.2f*((int)(time*200f));

        GPUInfoCaption.text = gameStrings.getString((int)stringNames.mainMenuGPUInfoCaption);
        GPUInfoCaption.text += " " + time.ToString("G7") + " - ";
        // Thresholds are checked from slowest down; each band returns so only one text and colour
        // applies. The five bands show strings 32 to 36 in order.
        if(time > 4f)
        {
            GPUInfoText.text    = gameStrings.getString((int)stringNames.mainMenuGPUInfoTextWeak);
            GPUInfoImage.color  = Color.red;
            return;
        }

        if(time > 3f)
		{
            GPUInfoText.text    = gameStrings.getString((int)stringNames.mainMenuGPUInfoTextOk);
            GPUInfoImage.color  = Color.yellow;
            return;
        }
        if(time > 2f)
		{
            GPUInfoText.text    = gameStrings.getString((int)stringNames.mainMenuGPUInfoTextGood);
            GPUInfoImage.color  = Color.green;
            return;
        }
        if(time > 1f)
		{
            GPUInfoText.text    = gameStrings.getString((int)stringNames.mainMenuGPUInfoTextPerfect);
            GPUInfoImage.color  = Color.blue;
            return;
        }
        // Times of 1 or less get string 36 and a magenta swatch.
        GPUInfoText.text    = gameStrings.getString((int)stringNames.mainMenuGPUInfoTextInsane);
        GPUInfoImage.color  = new Color(1f,  0f, 1f,  1f);
    }
//========================================
    public static void singleplayerPressed()
	{
        // Starts a new single-player run from campaign level index 0 and hands over to
        // singleStartUI.
        soundEffects.playButtonClick();
        hidemainMenuUI();
        calcs.currentGameState = (int)gameStates.newSingleGame;
        calcs.campaignCurrentLevel = 0;
        singleStartUI.showSingleStartUI();
    }
//=====================================
	public static void hotSeatPressed()
	{
        soundEffects.playButtonClick();
        hidemainMenuUI();
        calcs.currentGameState = (int)gameStates.hotSeatsPlayers;
        hotSeatStartUI.showHotSeatStartUI();
    }
//================================
    public static void optionsPressed()
	{
		// No click sound here; optionsUI.showOptionsUI records the current state (mainMenu)
		// before switching to options, so the main menu must not change state first.
		hidemainMenuUI();
		optionsUI.showOptionsUI();
    }
//=============================
    public static void creditsPressed()
	{
        soundEffects.playButtonClick();
        hidemainMenuUI();
        calcs.currentGameState = (int)gameStates.credits;
        aboutUI.showAboutUI();
    }
//===========================
    public static void quitGame()
	{
        calcs.quitGame();
    }
}
