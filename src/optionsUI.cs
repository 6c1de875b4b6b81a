/*
 * Options screen whose widgets and settings live in static fields shared with other screens.
 * staticInit finds each control by path, wires the sliders, dropdown, toggle and the 18 rebind
 * buttons, then hides the canvas. showOptionsUI records the caller's game state, refreshes every
 * control from camMaster.optionsValues, camMaster.language and controlsData, and shows the canvas.
 * Control callbacks write changes straight back to those settings, and backPressed saves them
 * through the main camera's camMaster and returns to the recorded screen. Slider positions and
 * stored volumes pass through a decibel mapping in soundValueToVolume and volumeToSoundValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class optionsUI : MonoBehaviour
{    
    public static GameObject optionsUICanvasGO;
    public static Canvas optionsUICanvas;
    public static Text soundText;
    public static Text musicText;
    
    public static Button backButton;
    public static Text backButtonText;

    public static Slider soundSlider;
    public static Text soundValueText;
    public static Slider musicSlider;
    public static Text musicValueText;

    public static Text languageText;
    public static Dropdown languageDropdown;

    /// <summary>
    /// One label per action row, 9 entries; the joystick rows reuse these labels.
    /// </summary>
    public static Text[] keysNames;

    /// <summary>
    /// Indexed by key slot: 0 to 8 are keyboard actions, 9 to 17 the same actions for the joystick,
    /// in keysNames order.
    /// </summary>
    public static Text[] keysValues;
    public static Button[] keysButtons;
	
    public static Text mouseControlAllowedName;
    public static Toggle mouseControlAllowedToggle;
	
    /// <summary>
    /// Game state active when options opened; backPressed returns to the main menu for mainMenu and to
    /// the in-game menu for inGameMenu; any other value leaves no screen shown.
    /// </summary>
    public static int previousState;
//================================
    public static void staticInit()
	{
        // Find only sees active objects, so this must run while optionsCanvas is active; it hides
        // the canvas at the end. Repeat calls would stack duplicate listeners on every control.
        optionsUICanvasGO     = GameObject.Find("optionsCanvas");
        optionsUICanvas       = optionsUICanvasGO.GetComponent<Canvas>();
        
 		// Same overlay and 1920x1080 scaling as the main menu canvas.
 		optionsUICanvas.renderMode = RenderMode.ScreenSpaceOverlay;
        optionsUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        optionsUICanvasGO.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1920f,  1080f);
        optionsUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;
        
		soundText = GameObject.Find("optionsCanvas/mainSheet/sliders/sound/text").GetComponent<Text>();
		musicText = GameObject.Find("optionsCanvas/mainSheet/sliders/music/text").GetComponent<Text>();
		languageText = GameObject.Find("optionsCanvas/mainSheet/language/text").GetComponent<Text>();
		
		languageDropdown = GameObject.Find("optionsCanvas/mainSheet/language/dropdown").GetComponent<Dropdown>();
		languageDropdown.onValueChanged.AddListener((int a) => languageSelected());

		backButton = GameObject.Find("optionsCanvas/ok/button").GetComponent<Button>();
		backButton.onClick.AddListener(() => backPressed());
                        
        backButtonText = GameObject.Find("optionsCanvas/ok/button/text").GetComponent<Text>();
		
		soundSlider = GameObject.Find("optionsCanvas/mainSheet/sliders/sound/slider").GetComponent<Slider>();
		soundValueText = GameObject.Find("optionsCanvas/mainSheet/sliders/sound/textNumber").GetComponent<Text>();
		
		musicSlider = GameObject.Find("optionsCanvas/mainSheet/sliders/music/slider").GetComponent<Slider>();
		musicValueText = GameObject.Find("optionsCanvas/mainSheet/sliders/music/textNumber").GetComponent<Text>();

		soundSlider.onValueChanged.AddListener((float a) => soundValueChanged());
		musicSlider.onValueChanged.AddListener((float a) => musicValueChanged());
		
		// Fixed at 9 while keysValues and keysButtons use keyNames.size; refreshKeys checks
		// keysNames.Length so only the first 9 slots get a name.
		keysNames = new Text[9];
		keysNames[0] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/moveLeft/text").GetComponent<Text>();
		keysNames[1] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/moveRight/text").GetComponent<Text>();
		keysNames[2] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunTiltLeft/text").GetComponent<Text>();
		keysNames[3] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunTiltRight/text").GetComponent<Text>();
		keysNames[4] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/shoot/text").GetComponent<Text>();
		keysNames[5] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunPowerUp/text").GetComponent<Text>();
		keysNames[6] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunPowerDown/text").GetComponent<Text>();
		keysNames[7] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/nextWeapon/text").GetComponent<Text>();
		keysNames[8] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/previousWeapon/text").GetComponent<Text>();
		
		// The assignments below fill indices 0 to 17, so keyNames.size must be at least 18, and
		// the loop after keysButtons touches every slot, so none may be left unassigned.
		keysValues = new Text[(int)keyNames.size];
		keysValues[0] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/moveLeft/button/Text").GetComponent<Text>();
		keysValues[1] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/moveRight/button/Text").GetComponent<Text>();
		keysValues[2] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunTiltLeft/button/Text").GetComponent<Text>();
		keysValues[3] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunTiltRight/button/Text").GetComponent<Text>();
		keysValues[4] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/shoot/button/Text").GetComponent<Text>();
		keysValues[5] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunPowerUp/button/Text").GetComponent<Text>();
		keysValues[6] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunPowerDown/button/Text").GetComponent<Text>();
		keysValues[7] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/nextWeapon/button/Text").GetComponent<Text>();
		keysValues[8] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/previousWeapon/button/Text").GetComponent<Text>();
		
		keysValues[9]  = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/moveLeft/button/Text").GetComponent<Text>();
		keysValues[10] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/moveRight/button/Text").GetComponent<Text>();
		keysValues[11] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/gunTiltLeft/button/Text").GetComponent<Text>();
		keysValues[12] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/gunTiltRight/button/Text").GetComponent<Text>();
		keysValues[13] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/shoot/button/Text").GetComponent<Text>();
		keysValues[14] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/gunPowerUp/button/Text").GetComponent<Text>();
		keysValues[15] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/gunPowerDown/button/Text").GetComponent<Text>();
		keysValues[16] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/nextWeapon/button/Text").GetComponent<Text>();
		keysValues[17] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/previousWeapon/button/Text").GetComponent<Text>();
		
		keysButtons = new Button[(int)keyNames.size];
		keysButtons[0] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/moveLeft/button").GetComponent<Button>();
		keysButtons[1] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/moveRight/button").GetComponent<Button>();
		keysButtons[2] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunTiltLeft/button").GetComponent<Button>();
		keysButtons[3] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunTiltRight/button").GetComponent<Button>();
		keysButtons[4] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/shoot/button").GetComponent<Button>();
		keysButtons[5] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunPowerUp/button").GetComponent<Button>();
		keysButtons[6] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/gunPowerDown/button").GetComponent<Button>();
		keysButtons[7] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/nextWeapon/button").GetComponent<Button>();
		keysButtons[8] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/keys/previousWeapon/button").GetComponent<Button>();
		
		keysButtons[9]  = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/moveLeft/button").GetComponent<Button>();
		keysButtons[10] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/moveRight/button").GetComponent<Button>();
		keysButtons[11] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/gunTiltLeft/button").GetComponent<Button>();
		keysButtons[12] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/gunTiltRight/button").GetComponent<Button>();
		keysButtons[13] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/shoot/button").GetComponent<Button>();
		keysButtons[14] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/gunPowerUp/button").GetComponent<Button>();
		keysButtons[15] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/gunPowerDown/button").GetComponent<Button>();
		keysButtons[16] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/nextWeapon/button").GetComponent<Button>();
		keysButtons[17] = GameObject.Find("optionsCanvas/mainSheet/keysPlate/joyKeys/previousWeapon/button").GetComponent<Button>();
		 
		// Each rebind button gets a buttonIndexKeeper given its slot i, the same index used by
		// keysValues and controlsData.keys.
		for(int i = 0; i < keysButtons.Length; i++)
		{
			keysButtons[i].gameObject.AddComponent(typeof(buttonIndexKeeper));
			keysButtons[i].GetComponent<buttonIndexKeeper>().initAsKeyChanger(i);
		}

        mouseControlAllowedName = GameObject.Find("optionsCanvas/mainSheet/mouseControl/text").GetComponent<Text>();
        mouseControlAllowedToggle = GameObject.Find("optionsCanvas/mainSheet/mouseControl/toggle").GetComponent<Toggle>();
		// Added through setToggleListener so refreshAll can remove and re-add the same listener.
		setToggleListener();
		
		hideOptionsUI();
    }
//===
    public static void setToggleListener()
	{
		mouseControlAllowedToggle.onValueChanged.AddListener((bool a) => mouseControlAllowedToggleChanged());
	}
    /// <summary>
    /// RemoveAllListeners clears every runtime listener on the toggle, not only the one
    /// setToggleListener added.
    /// </summary>
    public static void removeToggleListener()
	{
		mouseControlAllowedToggle.onValueChanged.RemoveAllListeners();
	}
//===
    public static void mouseControlAllowedToggleChanged()
	{
        // Stored as 1 or 0 rather than a bool.
        if(mouseControlAllowedToggle.isOn == true)
            controlsData.mouseControlAllowed = 1;
        else
            controlsData.mouseControlAllowed = 0;

    }
//===
    public static void refreshAll()
	{
		soundText.text = gameStrings.getString((int)stringNames.optionsSound);
		musicText.text = gameStrings.getString((int)stringNames.optionsMusic);
		backButtonText.text = gameStrings.getString((int)stringNames.optionsOk);
		languageText.text = gameStrings.getString((int)stringNames.optionsLanguage);

		// These read the sliders before they are set below; if setting value moves a slider, its
		// onValueChanged handler rewrites the number text anyway.
		soundValueText.text = ((int)soundSlider.value).ToString();
		musicValueText.text = ((int)musicSlider.value).ToString();
		
		// Slider.value fires onValueChanged when the value actually changes, so this can run
		// soundValueChanged, with its click sound, and musicValueChanged, which convert the slider
		// back and store it; the two formulas invert each other in dB, so the stored volume
		// round-trips.
		soundSlider.value = volumeToSoundValue(camMaster.optionsValues.soundVolume);
		musicSlider.value = volumeToSoundValue(camMaster.optionsValues.musicVolume);
		
		// If the stored language differs from the dropdown, this fires languageSelected, which
		// calls refreshAll again; by then the values match, so the nesting stops after one level.
		languageDropdown.value = camMaster.language;
		
		refreshKeys();
		
		// The listener is removed while isOn is set so refreshing does not run
		// mouseControlAllowedToggleChanged; adding it back afterwards leaves a single listener.
		removeToggleListener();
		
        if(controlsData.mouseControlAllowed == 1)
            mouseControlAllowedToggle.isOn = true;
        else
            mouseControlAllowedToggle.isOn = false;

		setToggleListener();
	}
//=======================
	public static void refreshKeys()
	{
		// Walks all keyNames.size slots; the slot named by controlsData.currentKeyToChange shows
		// the press-new-key prompt in red instead of its binding.
		for(int i = 0; i < (int)keyNames.size; i++)
		{
			if(i < keysNames.Length)
			   keysNames[i].text = gameStrings.getString((int)stringNames.optionsKeysMoveLeft+i);
			   
			if(controlsData.currentKeyToChange != i)
			{
				// Unselected slots show the bound value's ToString in light grey.
				keysValues[i].text = controlsData.keys[i].ToString();
				keysValues[i].color = new Color(0.9f, 0.9f, 0.9f, 1f);
				// Joystick slots 9 and 10 (move) and 11, 12, 14 and 15 (gun tilt and power) show
				// fixed axis text instead; slots 13, 16 and 17 keep their bound value.
				if(i == 9 || i == 10)
					keysValues[i].text = "Joystic move axis";

				if(i == 14 || i == 15 || i == 11 || i == 12)
					keysValues[i].text = "Joystic gun axis";
			}
			else
			{
				keysValues[i].text = gameStrings.getString((int)stringNames.optionsPressNewKey);
				keysValues[i].color = new Color(1f, 0.4f, 0.4f, 1f);
			}
		}
	}
//===
    public static void soundValueChanged()
	{
        // The click plays before the new volume is stored.
        soundEffects.playButtonClick();
		soundValueText.text = ((int)soundSlider.value).ToString();
		camMaster.optionsValues.soundVolume = soundValueToVolume(soundSlider.value);
    }
//===
    public static void musicValueChanged()
	{
		// Music changes play no click.
		musicValueText.text = ((int)musicSlider.value).ToString();
		camMaster.optionsValues.musicVolume = soundValueToVolume(musicSlider.value);
    }
//===
    public static void languageSelected()
	{
        // Stores the new index and redraws every text in the new language through refreshAll.
        camMaster.language = languageDropdown.value;
		refreshAll();
    }
//=========================================
    public static void keyChangePressed(int n)
	{
        // Passes slot n to controlsData, then redraws so the slot now in currentKeyToChange shows
        // the prompt.
        controlsData.changeKeyRequested(n);
        refreshKeys();
    }
//===
    public static float soundValueToVolume(float v)
	{
        // Slider 0 means silence and bypasses dBToLinear. Otherwise each slider step is 10 dB: v =
        // 10 gives 0 dB, v = 7 gives -30 dB.
        if(v == 0f)
            return 0f;

        return soundEffects.dBToLinear(-10*(10-v));
    }
//===
    public static float volumeToSoundValue(float v)
	{
        // Inverse of soundValueToVolume: zero volume maps to slider 0, otherwise dB/10 + 10, so
        // -30 dB gives 7.
        if(v == 0)
            return 0f;

        return 10f+0.1f*soundEffects.linearTodB(v);
    }
//==============
    public static void backPressed()
	{
        soundEffects.playButtonClick();
        hideOptionsUI();
        controlsData.clearCurrentKeyToChange();
        
        // Settings are saved on every close, through the camMaster on the main camera.
        Camera.main.GetComponent<camMaster>().savePlayerPrefs();
        
        // The main menu path sets the state before showmainMenuUI, which sets the same value
        // again; the in-game path changes no state here.
        if(previousState == (int)gameStates.mainMenu)
		{
            calcs.currentGameState = (int)gameStates.mainMenu;
            mainMenuUI.showmainMenuUI();
        }
        
        if(previousState == (int)gameStates.inGameMenu)
		{
            inGameOptionsUI.showInGameMenuUI();
        }
    }
//===========================
    public static void hideOptionsUI()
	{
        optionsUICanvasGO.SetActive(false);
    }
//==========================
    public static void showOptionsUI()
	{
        // Must be read before currentGameState is overwritten; backPressed uses it to choose where
        // to return.
        previousState = calcs.currentGameState;
        calcs.currentGameState = (int)gameStates.options;
        // Controls are refreshed before the canvas is shown, so it never appears with the previous
        // values.
        refreshAll();
        optionsUICanvasGO.SetActive(true);
    }
}
