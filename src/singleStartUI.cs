/*
 * Runs the single-player level selection screen, with one button per campaign level. staticInit
 * takes the scene's level0 button as a template, clones it for the remaining levels and tags each
 * button with its index through initAsLoadLevel. refreshAll unlocks the buttons up to
 * calcs.campaignLevelReached. singleplayerStartPressed saves the chosen level and opens the
 * briefing screen, while backPressed returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class singleStartUI : MonoBehaviour {

    public static GameObject    singleStartUICanvasGO;
    public static Canvas        singleStarUICanvas;

    /// <summary>
    /// Parallel arrays: loadLevelText[i] is the label of button loadLevel[i], and i is the campaign
    /// position.
    /// </summary>
    public static Button[]      loadLevel;
    public static Text[]        loadLevelText;

    public static Button        backButton;
    public static Text          backButtonText;

    public static Text          loadLevelCaption;

    public static void staticInit() {
        singleStartUICanvasGO                                  = GameObject.Find("singleplayerStart");
        singleStarUICanvas                                     = singleStartUICanvasGO.GetComponent<Canvas>();
        singleStarUICanvas.renderMode                          = RenderMode.ScreenSpaceOverlay;

        singleStartUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        singleStartUICanvasGO.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1920f, 1080f);
        singleStartUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;

        // calcs.numberOfCampaignLevels must be at least 1, because slot 0 is filled from the
        // scene's level0 button.
        loadLevel = new Button[calcs.numberOfCampaignLevels];
        loadLevelText = new Text[calcs.numberOfCampaignLevels];

        loadLevel[0] = GameObject.Find("singleplayerStart/mainSheet/loadGamePanel/level0").GetComponent<Button>();
        loadLevel[0].GetComponent<buttonIndexKeeper>().initAsLoadLevel(0);
        loadLevelText[0] = GameObject.Find("singleplayerStart/mainSheet/loadGamePanel/level0/text").GetComponent<Text>();
        // Every clone is copied from the level0 template and placed under the same parent; since
        // the copy keeps the template's index, initAsLoadLevel is called again with the clone's
        // own index.
        for (int i = 1; i < loadLevel.Length; i++) {
            GameObject levelButtonClone         = GameObject.Instantiate(loadLevel[0].gameObject);
            levelButtonClone.transform.SetParent(loadLevel[0].transform.parent);
            levelButtonClone.name               = "level" + i.ToString();
            loadLevel[i]                        = levelButtonClone.GetComponent<Button>();
            loadLevel[i].GetComponent<buttonIndexKeeper>().initAsLoadLevel(i);
            // For clones the label is taken as the first child, so the text object must stay first
            // under the button.
            loadLevelText[i]                    = levelButtonClone.transform.GetChild(0).GetComponent<Text>();
        }

        loadLevelCaption = GameObject.Find("singleplayerStart/mainSheet/loadGamePanel/text").GetComponent<Text>();

        backButton                                           = GameObject.Find("singleplayerStart/mainSheet/back/button").GetComponent<Button>();
        backButton.onClick.AddListener(()                    => { backPressed(); });
        backButtonText                                       = GameObject.Find("singleplayerStart/mainSheet/back/button/text").GetComponent<Text>();

        hideSingleStartUI();
    }

    /// <summary>
    /// Levels up to and including campaignLevelReached are enabled and show their captions; later
    /// ones are disabled and show the "not reached" text. For example, with a reached value of 2,
    /// levels 0 to 2 are open and level 3 onward are locked.
    /// </summary>
    public static void refreshAll() {
        for (int i = 0; i < loadLevel.Length; i++) {
            if (i <= calcs.campaignLevelReached) {
                loadLevel[i].interactable = true;
                loadLevelText[i].text = gameStrings.getString(gameStrings.getLevelCaptionIndex(i));
                // 220/256 ≈ 0.86 grey for open levels, and 160/256 = 0.625 grey for locked ones.
                loadLevelText[i].color = new Color(220f/256f, 220f/256f, 220f/256f, 1f);
            } else {
                loadLevel[i].interactable = false;
                loadLevelText[i].text = gameStrings.getString((int)stringNames.singleBeforeLevelNotReached);
                loadLevelText[i].color = new Color(160f/256f, 160f/256f, 160f/256f, 1f);
            }
        }

        loadLevelCaption.text = gameStrings.getString((int)stringNames.singleplayerLoadGame);
        backButtonText.text                                             = gameStrings.getString((int)stringNames.singleplayerBackToMainMenu);
    }

    /// <summary>
    /// levelIndex is a campaign position; it is stored in campaignCurrentLevel before the briefing
    /// screen opens, because that screen reads it in refreshAll.
    /// </summary>
    public static void singleplayerStartPressed(int levelIndex) {
        soundEffects.playButtonClick();
        calcs.campaignCurrentLevel                                      = levelIndex;
        hideSingleStartUI();
        calcs.currentGameState                                          = (int)gameStates.singleBeforeLevel;
        singleBeforeLevelUI.showSingleBeforeLevelUI();
    }

    public static void backPressed() {
        soundEffects.playButtonClick();
        hideSingleStartUI();
        // Sets the state to mainMenu before the main menu screen is shown.
        calcs.currentGameState                                      = (int)gameStates.mainMenu;
        mainMenuUI.showmainMenuUI();
    }

    public static void hideSingleStartUI() {
        singleStartUICanvasGO.SetActive(false);
    }

    /// <summary>
    /// Texts and unlock states are refreshed on every show, so a newly reached level is enabled
    /// when the player comes back to this screen.
    /// </summary>
    public static void showSingleStartUI() {
        refreshAll();
        singleStartUICanvasGO.SetActive(true);
    }
}
