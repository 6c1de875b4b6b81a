/*
 * Drives the end-of-level screen. staticInit looks up the singleLevelEnd canvas and its child
 * texts and buttons by fixed hierarchy paths, scales the canvas against 1920×1080, wires both
 * buttons and hides it. The show methods fill the four texts with gameStrings entries for a
 * campaign win, a campaign loss or a hot-seat winner, then make the canvas visible. The button
 * handlers hide it again and hand over to the next screen by setting calcs.currentGameState.
 * staticInit must run before any show method, because they use the references it caches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class gameEndUI : MonoBehaviour {

    public static GameObject gameEndUICanvasGO;
    public static Canvas gameEndUICanvas;

    public static Text captionText;
    public static Text descriptionText;
    public static Button startNewLevelButton;
    public static Text startNewLevelButtonText;
    public static Button backToMenuButton;
    public static Text backToMenuButtonText;

    public static void staticInit () {
        gameEndUICanvasGO = GameObject.Find("singleLevelEnd");
        gameEndUICanvas = gameEndUICanvasGO.GetComponent<Canvas>();
        gameEndUICanvas.renderMode = RenderMode.ScreenSpaceOverlay;
        gameEndUICanvasGO.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        gameEndUICanvasGO.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1920f, 1080f);
        // A value of 0.5 weighs width and height equally when the screen's aspect differs from the
        // 1920×1080 reference.
        gameEndUICanvasGO.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;




        // GameObject.Find returns only active objects, so each path must exist and be active here;
        // otherwise GetComponent is called on null.
        captionText = GameObject.Find("singleLevelEnd/mainSheet/caption/text").GetComponent<Text>();
        descriptionText = GameObject.Find("singleLevelEnd/mainSheet/description/text").GetComponent<Text>();
        startNewLevelButton = GameObject.Find("singleLevelEnd/buttons/go/button").GetComponent<Button>();
        startNewLevelButton.onClick.AddListener(delegate {startNewLevelPressed();});
        startNewLevelButtonText = GameObject.Find("singleLevelEnd/buttons/go/button/text").GetComponent<Text>();
        backToMenuButton = GameObject.Find("singleLevelEnd/buttons/back/button").GetComponent<Button>();
        backToMenuButton.onClick.AddListener(delegate {backPressed();});
        backToMenuButtonText = GameObject.Find("singleLevelEnd/buttons/back/button/text").GetComponent<Text>();


        // Hiding comes last because the lookups above need the canvas active; once it is hidden, a
        // second staticInit call would no longer find it.
        hideGameEndUI();
    }   

    /// <summary>
    /// Routes by game state: afterHotSeatLevel goes to hotSeatsPlayers and the multiplayer setup.
    /// Otherwise, singleAfterLevelWin moves the campaign to the next level and sets
    /// singleBeforeLevel. Any other state reopens the pre-level screen for the same level.
    /// </summary>
    public static void startNewLevelPressed () {
        soundEffects.playButtonClick ();
        hideGameEndUI ();

        if (calcs.currentGameState == (int)gameStates.afterHotSeatLevel) {
            calcs.currentGameState = (int)gameStates.hotSeatsPlayers;
            hotSeatStartUI.showHotSeatStartUI ();
        } else {
            if (calcs.currentGameState == (int)gameStates.singleAfterLevelWin) {
                calcs.campaignCurrentLevel += 1;
                calcs.currentGameState = (int)gameStates.singleBeforeLevel;
            }
            singleBeforeLevelUI.showSingleBeforeLevelUI ();
        }
    }

    /// <summary>
    /// Returns to the main menu whatever state the game ended in.
    /// </summary>
    public static void backPressed () {
        soundEffects.playButtonClick ();
        hideGameEndUI ();
        calcs.currentGameState = (int)gameStates.mainMenu;
        mainMenuUI.showmainMenuUI ();
    }


    public static void showSingleWin () {

        

        // Keeps the furthest level unlocked. For example, a win on level index 2 with 5 already
        // reached gives max(3, 5) = 5, so replaying an early level never lowers progress. The
        // result is saved before the screen appears.
        calcs.campaignLevelReached = Mathf.Max (calcs.campaignCurrentLevel + 1, calcs.campaignLevelReached);

        Camera.main.GetComponent<camMaster> ().savePlayerPrefs ();

        captionText.text = gameStrings.getString ((int)stringNames.gameEndSingleWonCaption);
        descriptionText.text = gameStrings.getString ((int)stringNames.gameEndSingleWonDescription);
        startNewLevelButtonText.text = gameStrings.getString ((int)stringNames.gameEndSingleWonStartButton);
        backToMenuButtonText.text = gameStrings.getString ((int)stringNames.gameEndSingleWonBackButton);

        // This has to come before the last-level check below, because showGameEndUI reactivates
        // the continue button.
        showGameEndUI ();

        // On the last campaign level there is no next one, so the continue button is hidden;
        // showing the screen shows it again.
        if ((calcs.campaignCurrentLevel + 1) >= calcs.numberOfCampaignLevels) {
            startNewLevelButton.gameObject.SetActive (false);
        }
    }
    /// <summary>
    /// Leaves campaignCurrentLevel alone, so the continue button reopens the same level through the
    /// else branch of startNewLevelPressed.
    /// </summary>
    public static void showSingleLose () {

        captionText.text = gameStrings.getString ((int)stringNames.gameEndSingleLostCaption);
        descriptionText.text = gameStrings.getString ((int)stringNames.gameEndSingleLostDescription);
        startNewLevelButtonText.text = gameStrings.getString ((int)stringNames.gameEndSingleLostStartButton);
        backToMenuButtonText.text = gameStrings.getString ((int)stringNames.gameEndSingleLostBackButton);

        showGameEndUI ();
    }
    public static void showHotSeatWinner () {
        // Replaces the text formed by the hotSeatName string followed by the digit 1 with the name
        // of hotSeatPlayersSorted[0]. If the caption does not contain that text, it is shown
        // unchanged.
        captionText.text = gameStrings.getString ((int)stringNames.gameEndHotSeatGreetCaption).Replace (gameStrings.getString ((int)stringNames.hotSeatName) + 1, calcs.playerInfoArray [calcs.hotSeatPlayersSorted [0]].name);
        descriptionText.text = gameStrings.getString ((int)stringNames.gameEndHotSeatGreetDescription);
        startNewLevelButtonText.text = gameStrings.getString ((int)stringNames.gameEndHotSeatGreetStartButton);
        backToMenuButtonText.text = gameStrings.getString ((int)stringNames.gameEndHotSeatGreetBackButton);

        showGameEndUI ();
    }

    public static void hideGameEndUI () {
        gameEndUICanvasGO.SetActive (false);
    }
    public static void showGameEndUI () {
        gameEndUICanvasGO.SetActive (true);
        // Every show re-enables the continue button, so a screen hidden after the last campaign
        // level does not leave it hidden for the next one.
        startNewLevelButton.gameObject.SetActive (true);
    }



}
