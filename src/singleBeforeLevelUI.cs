/*
 * Shows the briefing screen for the chosen campaign level, with its caption, description and Start
 * and Back buttons. singleStartUI sets calcs.campaignCurrentLevel and opens this screen, and
 * refreshAll reads the texts for that level each time it is shown. Start hides the screen and
 * launches the level; Back returns to the level selection screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class singleBeforeLevelUI : MonoBehaviour {

    public static GameObject        singleBeforeLevelUICanvasGO;
    public static Canvas            singleBeforeLevelUICanvas;

    public static Text              levelCaptionText;
    public static Text              levelDescriptionText;

    public static Button            startLevelButton;
    public static Text              startLevelButtonText;

    public static Button            backButton;
    public static Text              backButtonText;

    /// <summary>
    /// Must run while the "singleBeforeLevel" objects are active, since GameObject.Find skips
    /// inactive ones; it hides the canvas at the end.
    /// </summary>
    public static void staticInit() {
        singleBeforeLevelUICanvasGO                                  = GameObject.Find("singleBeforeLevel");
        singleBeforeLevelUICanvas                                    = singleBeforeLevelUICanvasGO.GetComponent<Canvas>();
        singleBeforeLevelUICanvas.renderMode                         = RenderMode.ScreenSpaceOverlay;

        singleBeforeLevelUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        singleBeforeLevelUICanvasGO.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1920f, 1080f);
        singleBeforeLevelUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;

        levelCaptionText = GameObject.Find("singleBeforeLevel/mainSheet/levelCaption/text").GetComponent<Text>();
        levelDescriptionText = GameObject.Find("singleBeforeLevel/mainSheet/description/text").GetComponent<Text>();

        startLevelButton                                            = GameObject.Find("singleBeforeLevel/buttons/go/button").GetComponent<Button>();
        startLevelButton.onClick.AddListener(()                     => { startLevelPressed(); });
        startLevelButtonText                                        = GameObject.Find("singleBeforeLevel/buttons/go/button/text").GetComponent<Text>();

        backButton                                                  = GameObject.Find("singleBeforeLevel/buttons/back/button").GetComponent<Button>();
        backButton.onClick.AddListener(()                           => { backPressed(); });
        backButtonText                                              = GameObject.Find("singleBeforeLevel/buttons/back/button/text").GetComponent<Text>();

        hideSingleBeforeLevelUI();
    }

    public static void refreshAll() {
        // Caption and description are looked up by the campaign position campaignCurrentLevel, not
        // by the level id stored in campaignLevelIndexes.
        levelCaptionText.text = gameStrings.getString(gameStrings.getLevelCaptionIndex(calcs.campaignCurrentLevel));
        levelDescriptionText.text = gameStrings.getString(gameStrings.getLevelDescriptionIndex(calcs.campaignCurrentLevel));
        startLevelButtonText.text                                       = gameStrings.getString((int)stringNames.singleBeforeLevelStart);
        backButtonText.text                                             = gameStrings.getString((int)stringNames.singleBeforeLevelBack);
    }

    public static void startLevelPressed() {
        soundEffects.playButtonClick();
        hideSingleBeforeLevelUI();
        calcs.currentGameState                                      = (int)gameStates.singleplayerGameInProgress;
        // campaignLevelIndexes maps the campaign position to the level id given to startLevel; the
        // third argument is 1 here, where the hot-seat start passes nHotSeatPlayers.
        calcs.startLevel(calcs.campaignLevelIndexes[calcs.campaignCurrentLevel], 0, 1);
    }

    public static void backPressed() {
        soundEffects.playButtonClick();
        hideSingleBeforeLevelUI();
        // Sets the state back to newSingleGame before the level selection screen is shown again.
        calcs.currentGameState                                      = (int)gameStates.newSingleGame;
        singleStartUI.showSingleStartUI();
    }

    public static void hideSingleBeforeLevelUI() {
        singleBeforeLevelUICanvasGO.SetActive(false);
    }

    /// <summary>
    /// Texts are refreshed before showing, so the briefing always matches the current
    /// campaignCurrentLevel and language.
    /// </summary>
    public static void showSingleBeforeLevelUI() {
        refreshAll();
        singleBeforeLevelUICanvasGO.SetActive(true);
    }
}
