/*
 * Sets up and drives the about screen. staticInit finds the "about" canvas and its text and button
 * objects by scene path, scales the canvas from a 1920x1080 reference, wires the back button and
 * starts the screen hidden. showAboutUI fills the texts from gameStrings before showing the
 * canvas. backPressed plays a click, hides the canvas, sets the game state to the main menu and
 * shows that menu. staticInit must run first, because every other method uses the static fields it
 * assigns.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class aboutUI : MonoBehaviour
{
	public static GameObject aboutUICanvasGO;
	public static Canvas aboutUICanvas;
	public static Text description1, description2, description3, description4;
	public static Button backButton;
	public static Text backButtonText;

	public static void staticInit()
	{
		aboutUICanvasGO = GameObject.Find("about");
		aboutUICanvas = aboutUICanvasGO.GetComponent<Canvas>();
		aboutUICanvas.renderMode = RenderMode.ScreenSpaceOverlay;
		aboutUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		aboutUICanvasGO.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1920, 1080);
		// A value of 0.5 weighs the width and height ratios equally, so the layout scales between
		// the two on non-16:9 screens.
		aboutUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;


		description1 = GameObject.Find("about/mainSheet/description1/text").GetComponent<Text>();
		description2 = GameObject.Find("about/mainSheet/description2/text").GetComponent<Text>();
		description3 = GameObject.Find("about/mainSheet/description3/text").GetComponent<Text>();
		description4 = GameObject.Find("about/mainSheet/description4/text").GetComponent<Text>();
		backButton = GameObject.Find("about/buttons/back/button").GetComponent<Button>();
		backButton.onClick.AddListener(() =>
		{
			backPressed();
		});
		backButtonText = GameObject.Find("about/buttons/back/button/text").GetComponent<Text>();
		
		hideAboutUI();
	}

	public static void refreshAll()
	{
		description1.text = gameStrings.getString((int)stringNames.aboutDescription1);
		description2.text = gameStrings.getString((int)stringNames.aboutDescription2);
		description3.text = gameStrings.getString((int)stringNames.aboutDescription3);
		description4.text = gameStrings.getString((int)stringNames.aboutDescription4);
		backButtonText.text = gameStrings.getString((int)stringNames.aboutBackButtonText);


	}

	public static void backPressed()
	{
		soundEffects.playButtonClick();
		hideAboutUI();
		calcs.currentGameState = (int)gameStates.mainMenu;
		mainMenuUI.showmainMenuUI();
	}

	public static void hideAboutUI()
	{
		aboutUICanvasGO.SetActive(false);
	}

	public static void showAboutUI()
	{
		// Texts are refreshed on every show, so a language change made while the screen was hidden
		// appears when it opens.
		refreshAll();
		aboutUICanvasGO.SetActive(true);
	}
}
