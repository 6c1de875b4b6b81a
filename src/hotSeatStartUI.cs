/*
 * Builds and drives the hot-seat setup screen, whose sliders, name fields, color sliders and AI
 * toggles write straight into shared static state in calcs. staticInit must run once first: it
 * looks up every widget by scene path, sets defaults, wires each widget's change event to a
 * handler and hides the canvas. showHotSeatStartUI then resets the session in calcs, pushes stored
 * colors and defaults back into the widgets and shows the canvas. Leaving through backPressed or
 * startPressed commits the visible rows' colors into calcs on hide, then switches the game state
 * to the main menu or the shop.
 */
using UnityEngine;
using UnityEngine.UI;

//-------------------------------------------------------------------
//-------------------------------------------------------------------

public struct playerInfoStruct
{
	/// <summary>
	/// Root object of one player row; it is set active or inactive to show or hide the whole row.
	/// </summary>
	public GameObject go;
	
	public InputField name;
	
	public Image color;
	/// <summary>
	/// The three channel sliders are combined, each divided by 256, into the swatch color by
	/// playerColorChanged and into the tank color by updatePlayersInfo.
	/// </summary>
	public Slider colorSliderR;
	public Slider colorSliderG;
	public Slider colorSliderB;
	
	public Toggle isAI;
}

//-------------------------------------------------------------------

public class hotSeatStartUI : MonoBehaviour
{
	/// <summary>
	/// All fields are static and filled by staticInit; every handler reads them, so none may run
	/// before it.
	/// </summary>
	public static GameObject hotSeatStartUICanvasGO;
	public static Canvas hotSeatStartUICanvas;
	
	public static Text nPlayersText;
	public static Slider nPlayersSlider;
	public static Text nPlayersValueText;
	
	public static Text nBattlesText;
	public static Slider nBattlesSlider;
	public static Text nBattlesValueText;
	
	public static Text nCoinsText;
	public static Slider nCoinsSlider;
	public static Text nCoinsValueText;
	
	public static Text nCoinsWinText;
	public static Slider nCoinsWinSlider;
	public static Text nCoinsWinValueText;
	
	public static Text nCoinsLoseText;
	public static Slider nCoinsLoseSlider;
	public static Text nCoinsLoseValueText;
	
	public static Text tableNameText;
	public static Text tableColorText;
	public static Text tableIsAIText;
	
	/// <summary>
	/// Indexed in step with calcs.playerInfoArray and calcs.playerTankColors, so row i edits player
	/// i.
	/// </summary>
	public static playerInfoStruct[] playersInfo;
	
	public static Button backButton;
	public static Text backButtonText;
	
	public static Button startButton;
	public static Text startButtonText;
	
	
	
//-------------------------------------------------------------------
//-------------------------------------------------------------------
	public static void staticInit()
	{
		// GameObject.Find only finds active objects, so the hotSeatStart canvas and its children
		// must be active when this runs; the canvas is hidden only at the end.
		hotSeatStartUICanvasGO=GameObject.Find("hotSeatStart");
		hotSeatStartUICanvas=hotSeatStartUICanvasGO.GetComponent<Canvas>();
		hotSeatStartUICanvas.renderMode=RenderMode.ScreenSpaceOverlay;
		hotSeatStartUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode=CanvasScaler.ScaleMode.ScaleWithScreenSize;
		// Scaling against 1920x1080 with a match of 0.5 weighs width and height equally when the
		// screen's aspect differs.
		hotSeatStartUICanvasGO.GetComponent<CanvasScaler>().referenceResolution=new Vector2(1920f, 1080f);
		hotSeatStartUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight=0.5f;
		
		//nPlayers stuff
		nPlayersText=GameObject.Find("hotSeatStart/mainSheet/nPlayers/text").GetComponent<Text>();
		nPlayersSlider=GameObject.Find("hotSeatStart/mainSheet/nPlayers/slider").GetComponent<Slider>();
		// The value is set before the listener is added, so the handler doesn't fire here; the
		// label and calcs.nHotSeatPlayers are therefore set by hand to match.
		nPlayersSlider.value=2;
		nPlayersSlider.onValueChanged.AddListener(delegate {nPlayersSliderValueChanged();});
		nPlayersValueText=GameObject.Find("hotSeatStart/mainSheet/nPlayers/textNumber").GetComponent<Text>();
		nPlayersValueText.text=(2).ToString();
		calcs.nHotSeatPlayers=2;
		
		
		nBattlesText=GameObject.Find("hotSeatStart/mainSheet/nBattles/text").GetComponent<Text>();
		nBattlesSlider=GameObject.Find("hotSeatStart/mainSheet/nBattles/slider").GetComponent<Slider>();
		nBattlesSlider.value=3;
		nBattlesSlider.onValueChanged.AddListener(delegate {nBattlesSliderValueChanged();});
		nBattlesValueText=GameObject.Find("hotSeatStart/mainSheet/nBattles/textNumber").GetComponent<Text>();
		nBattlesValueText.text=(3).ToString();
		
		nCoinsText=GameObject.Find("hotSeatStart/mainSheet/nCoins/text").GetComponent<Text>();
		nCoinsSlider=GameObject.Find("hotSeatStart/mainSheet/nCoins/slider").GetComponent<Slider>();
		// The coin sliders count tens: a slider value of 3 is shown as 30, matching the
		// multiplication by 10 in nCoinsSliderValueChanged.
		nCoinsSlider.value=3;
		nCoinsSlider.onValueChanged.AddListener(delegate {nCoinsSliderValueChanged();});
		nCoinsValueText=GameObject.Find("hotSeatStart/mainSheet/nCoins/textNumber").GetComponent<Text>();
		nCoinsValueText.text=(30).ToString();
		
		nCoinsWinText=GameObject.Find("hotSeatStart/mainSheet/nCoinsWin/text").GetComponent<Text>();
		nCoinsWinSlider=GameObject.Find("hotSeatStart/mainSheet/nCoinsWin/slider").GetComponent<Slider>();
		nCoinsWinSlider.value=5;
		nCoinsWinSlider.onValueChanged.AddListener(delegate {nCoinsWinSliderValueChanged();});
		nCoinsWinValueText=GameObject.Find("hotSeatStart/mainSheet/nCoinsWin/textNumber").GetComponent<Text>();
		nCoinsWinValueText.text=(50).ToString();
		
		nCoinsLoseText=GameObject.Find("hotSeatStart/mainSheet/nCoinsLose/text").GetComponent<Text>();
		nCoinsLoseSlider=GameObject.Find("hotSeatStart/mainSheet/nCoinsLose/slider").GetComponent<Slider>();
		nCoinsLoseSlider.value=3;
		nCoinsLoseSlider.onValueChanged.AddListener(delegate {nCoinsLoseSliderValueChanged();});
		nCoinsLoseValueText=GameObject.Find("hotSeatStart/mainSheet/nCoinsLose/textNumber").GetComponent<Text>();
		nCoinsLoseValueText.text=(30).ToString();
		
		// Battle counts start at the slider's default of 3, with total and remaining equal.
		calcs.remainingHotSeatBattlesNumber=3;
		calcs.totalHotSeatBattlesNumber=3;
		
		
		//player info
		tableNameText=GameObject.Find("hotSeatStart/mainSheet/playerStats/captions/name").GetComponent<Text>();
		tableColorText=GameObject.Find("hotSeatStart/mainSheet/playerStats/captions/color").GetComponent<Text>();
		tableIsAIText=GameObject.Find("hotSeatStart/mainSheet/playerStats/captions/isAI").GetComponent<Text>();
		
		// One row per player, calcs.maxPlayers in all; every loop below indexes calcs arrays up to
		// the last one.
		playersInfo=new playerInfoStruct[calcs.maxPlayers];
		
		for(int i=0; i<calcs.maxPlayers; i++)
		{
			playersInfo[i].go=GameObject.Find("hotSeatStart/mainSheet/playerStats/playerInfo"+i);
			
			//name
			playersInfo[i].name=GameObject.Find("hotSeatStart/mainSheet/playerStats/playerInfo"+i+"/playerNameInput").GetComponent<InputField>();
			// Every row's listener runs the same handler, which copies all rows rather than just
			// the edited one.
			playersInfo[i].name.onValueChanged.AddListener(delegate {playerNameChanged();});
			
			//color
			playersInfo[i].color=GameObject.Find("hotSeatStart/mainSheet/playerStats/playerInfo"+i+"/colorControl/colorSample").GetComponent<Image>();
			playersInfo[i].colorSliderR=GameObject.Find("hotSeatStart/mainSheet/playerStats/playerInfo"+i+"/colorControl/colorSliders/sliderR").GetComponent<Slider>();
			playersInfo[i].colorSliderG=GameObject.Find("hotSeatStart/mainSheet/playerStats/playerInfo"+i+"/colorControl/colorSliders/sliderG").GetComponent<Slider>();
			playersInfo[i].colorSliderB=GameObject.Find("hotSeatStart/mainSheet/playerStats/playerInfo"+i+"/colorControl/colorSliders/sliderB").GetComponent<Slider>();
			playersInfo[i].colorSliderR.onValueChanged.AddListener(delegate {playerColorChanged();});
			playersInfo[i].colorSliderG.onValueChanged.AddListener(delegate {playerColorChanged();});
			playersInfo[i].colorSliderB.onValueChanged.AddListener(delegate {playerColorChanged();});
			
			//isAI
			playersInfo[i].isAI=GameObject.Find("hotSeatStart/mainSheet/playerStats/playerInfo"+i+"/toggle").GetComponent<Toggle>();
			playersInfo[i].isAI.onValueChanged.AddListener(delegate {AISwitched();});
			
			// Only the first two rows start visible, matching the default player count of 2.
			if(i>=2) playersInfo[i].go.SetActive(false);
		}
		
		
		backButton=GameObject.Find("hotSeatStart/buttons/backAndStart/backButton").GetComponent<Button>();
		backButton.onClick.AddListener(delegate {backPressed();});
		backButtonText=GameObject.Find("hotSeatStart/buttons/backAndStart/backButton/text").GetComponent<Text>();
		
		startButton=GameObject.Find("hotSeatStart/buttons/backAndStart/startButton").GetComponent<Button>();
		startButton.onClick.AddListener(delegate {startPressed();});
		startButtonText=GameObject.Find("hotSeatStart/buttons/backAndStart/startButton/text").GetComponent<Text>();
		
		// Hidden only after every Find above has run.
		hotSeatStartUICanvasGO.SetActive(false);
		
	}
	
	public static void nPlayersSliderValueChanged()
	{
		// The float slider value is truncated to int; for example, 3 sets three players, leaves
		// rows 0 to 2 active and makes every later row inactive.
		nPlayersValueText.text=((int)nPlayersSlider.value).ToString();
		calcs.nHotSeatPlayers=(int)nPlayersSlider.value;
		for(int i=0; i<calcs.maxPlayers; i++)
		{
			if(i<calcs.nHotSeatPlayers)
			{
				playersInfo[i].go.SetActive(true);
			}
			else
			{
				playersInfo[i].go.SetActive(false);
			}
		}
	}
//----------------------
	public static void nBattlesSliderValueChanged()
	{
		nBattlesValueText.text=((int)nBattlesSlider.value).ToString();
		// Both counters take the same value, so moving the slider restarts the remaining count
		// from the new total.
		calcs.totalHotSeatBattlesNumber=(int)nBattlesSlider.value;
		calcs.remainingHotSeatBattlesNumber=(int)nBattlesSlider.value;
	}
//----------------------
	public static void nCoinsSliderValueChanged()
	{
		// Slider steps are tens of coins: a value of 4 gives 40.
		int coins=10*(int)nCoinsSlider.value;
		nCoinsValueText.text=coins.ToString();
		calcs.hotSeatCoinsStart=coins;
	}
//----------------------
	public static void nCoinsWinSliderValueChanged()
	{
		int coins=10*(int)nCoinsWinSlider.value;
		nCoinsWinValueText.text=coins.ToString();
		calcs.hotSeatCoinsAddWinner=coins;
	}
//----------------------
	public static void nCoinsLoseSliderValueChanged()
	{
		int coins=10*(int)nCoinsLoseSlider.value;
		nCoinsLoseValueText.text=coins.ToString();
		calcs.hotSeatCoinsAdd=coins;
	}
//----------------------
	public static void playerColorChanged()
	{
		for(int i=0; i<calcs.maxPlayers; i++)
		{
			//color set
			playersInfo[i].color.color=new Color(playersInfo[i].colorSliderR.value/256, playersInfo[i].colorSliderG.value/256, playersInfo[i].colorSliderB.value/256, 1);
		}
	}
//----------------------
	public static void playerNameChanged()
	{
		for(int i=0; i<calcs.maxPlayers; i++)
		{
			// Copies all rows, hidden ones included, so calcs holds whatever each field currently
			// shows.
			calcs.playerInfoArray[i].name=playersInfo[i].name.text;
		}
	}
//-------------------------------------------------------------------
	public static void backPressed()
	{
		// Hiding first commits the visible rows' colors to calcs before the state switches to the
		// main menu.
		soundEffects.playButtonClick();
		hideHotSeatStartUI();
		calcs.currentGameState=(int)gameStates.mainMenu;
		mainMenuUI.showmainMenuUI();
	}
	
	public static void startPressed()
	{
		soundEffects.playButtonClick();
		// Coins are set up, blank names defaulted and colors committed by the hide before the shop
		// opens with player 0 first.
		calcs.setHotSeatCoinsBeforeSession();
		fillEmptyNames();
		hideHotSeatStartUI();
		calcs.currentGameState=(int)gameStates.hotSeatShop;
		calcs.currentPlayer=0;
		shopUI.showShopUI();
	}
	
	public static void fillEmptyNames()
	{
		int i;
		for(i=0; i<calcs.maxPlayers; i++)
		{
			// A blank name becomes the localized hot-seat name plus the zero-based row index, so
			// the third row gets suffix 2; all maxPlayers entries are checked, not just active
			// players.
			if(calcs.playerInfoArray[i].name==null || calcs.playerInfoArray[i].name==string.Empty)
			{
				calcs.playerInfoArray[i].name=gameStrings.getString((int)stringNames.hotSeatName)+i;
			}
		}
	}
	
	public static void AISwitched()
	{
		int i;
		for(i=0; i<calcs.maxPlayers; i++)
		{
			// Copies every toggle at once, so the calcs flags mirror the whole table after any
			// toggle change.
			calcs.playerInfoArray[i].isAI=playersInfo[i].isAI.isOn;
		}
	}
//-------------------------------------------------------------------
//-------------------------------------------------------------------
	public static void refreshAll()
	{
		refreshColors();
		// Called directly to reset total and remaining battles to the slider's current value for a
		// new session.
		nBattlesSliderValueChanged();
		refreshAICheckboxes();
		refreshTexts();
	}
	
	public static void refreshTexts()
	{
		nPlayersText.text=gameStrings.getString((int)stringNames.hotSeatNPlayers);
		nBattlesText.text=gameStrings.getString((int)stringNames.hotSeatNBattles);
		nCoinsText.text=gameStrings.getString((int)stringNames.hotSeatNCoins);
		nCoinsWinText.text=gameStrings.getString((int)stringNames.hotSeatNCoinsWin);
		nCoinsLoseText.text=gameStrings.getString((int)stringNames.hotSeatNCoinsLose);
		tableNameText.text=gameStrings.getString((int)stringNames.hotSeatTableName);
		tableColorText.text=gameStrings.getString((int)stringNames.hotSeatTableColor);
		tableIsAIText.text=gameStrings.getString((int)stringNames.hotSeatTableIsAI);
		backButtonText.text=gameStrings.getString((int)stringNames.hotSeatStartBack);
		startButtonText.text=gameStrings.getString((int)stringNames.hotSeatStartStart);
	}
	
	public static void refreshAICheckboxes()
	{
		int i;
		for(i=0; i<calcs.maxPlayers; i++)
		{
			// Setting isOn fires AISwitched when the value changes, which clears the AI flags in
			// calcs as well.
			playersInfo[i].isAI.isOn=false;
		}
	}
	
	public static void refreshColors()
	{
		int i;
		for(i=0; i<calcs.maxPlayers; i++)
		{
			// Unpacks bodyColor as 0xRRGGBB: for 0x3366CC the sliders get 51, 102 and 204. Each
			// assignment fires playerColorChanged, so the swatches update as well.
			playersInfo[i].colorSliderR.value=(calcs.playerTankColors[i].bodyColor>>16)%256;
			playersInfo[i].colorSliderG.value=(calcs.playerTankColors[i].bodyColor>>8)%256;
			playersInfo[i].colorSliderB.value=calcs.playerTankColors[i].bodyColor%256;
		}
	}
	
	public static void hideHotSeatStartUI()
	{
		updatePlayersInfo();
		hotSeatStartUICanvasGO.SetActive(false);
	}
	
	public static void updatePlayersInfo()
	{
		int i;
		// Only the first nHotSeatPlayers rows are written back; hidden rows are skipped.
		for(i=0; i<calcs.nHotSeatPlayers; i++)
		{
			// Uses the same division by 256 as the swatch, so a slider value of 204 gives about
			// 0.797.
			calcs.setPlayerTankColor(i, new Color(playersInfo[i].colorSliderR.value/256, playersInfo[i].colorSliderG.value/256, playersInfo[i].colorSliderB.value/256, 1));
		}
	}
	
	public static void showHotSeatStartUI()
	{
		// The calcs session state is reset before refreshAll reads it back into the widgets.
		prepareHotSeatPlayers();
		refreshAll();
		hotSeatStartUICanvasGO.SetActive(true);
	}
	
	public static void prepareHotSeatPlayers()
	{
		// Ammo is cleared before the hot-seat ammo is set up.
		calcs.initHotSeatPlayersBeforeSession();
		calcs.clearPlayerWeaponsAmmo();
		calcs.initHotSeatWeaponsAmmo();
	}
}
