/*
 * Drives the main camera and the per-frame update loop, and keeps player settings in PlayerPrefs.
 * Start builds the preference key names, sets up the orthographic camera, initialises calcs, loads
 * saved settings and shows the main menu unless the constraint editor is on. Each Update calls the
 * subsystem updates. It then eases the camera toward the current player, pushing it back from the
 * level edges. Last it handles zoom and middle-button dragging and, in editor mode, the mouse and
 * key shortcuts that edit level constraints. Level coordinates map to world coordinates by
 * subtracting 512 on each axis.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class camMaster : MonoBehaviour {

	/// <summary>
	/// Language index loaded from and saved to PlayerPrefs, shared as a static.
	/// </summary>
	public static int language;

	GameObject imageControl;
	/// <summary>
	/// True while the middle mouse button is held; controlCamera then skips its follow movement so
	/// the drag has full control.
	/// </summary>
	bool moveImage;
	/// <summary>
	/// Per-frame camera displacement in world units, eased toward the player each frame and
	/// multiplied by 0.92 after it is applied.
	/// </summary>
	Vector2 camVelocity;
	Camera cam;

	public static optionsStruct optionsValues;
	/// <summary>
	/// PlayerPrefs key names, indexed by playerPrefsKeys values; renaming an entry leaves any value
	/// saved under the old name unread.
	/// </summary>
	public static string[] playerPrefKeyStrings;

	// Use this for initialization
	void Start () {

		// Must come before loadPlayerPrefsStuff, which indexes playerPrefKeyStrings.
		initPlayerPrefsKeyStrings();

		initCamera();
		calcs.init();
		loadPlayerPrefsStuff();

		visEffects.staticInit();

		imageControl = GameObject.Find("mainCanvas/image");
		moveImage = false;

		if(!calcs.constraintsEditorModeOn) {
			mainMenuUI.showmainMenuUI();
		}
	}

	void initPlayerPrefsKeyStrings() {
		// Joystick bindings sit at 12 to 14 and language and mouse control at 15 and 16; load and
		// save use these same indices.
		playerPrefKeyStrings = new string[(int)playerPrefsKeys.size];
		playerPrefKeyStrings[0] = "Sound volume";
		playerPrefKeyStrings[1] = "Music volume";
		playerPrefKeyStrings[2] = "Campaign level reached";
		playerPrefKeyStrings[3] = "Move left";
		playerPrefKeyStrings[4] = "Move right";
		playerPrefKeyStrings[5] = "Gun tilt left";
		playerPrefKeyStrings[6] = "Gun tilt right";
		playerPrefKeyStrings[7] = "Shoot";
		playerPrefKeyStrings[8] = "Gun power up";
		playerPrefKeyStrings[9] = "Gun power down";
		playerPrefKeyStrings[10] = "Next weapon";
		playerPrefKeyStrings[11] = "Previous weapon";
		playerPrefKeyStrings[15] = "Language";
		playerPrefKeyStrings[16] = "Mouse control allowed";
		playerPrefKeyStrings[12] = "Joystick shoot";
		playerPrefKeyStrings[13] = "Joystick next weapon";
		playerPrefKeyStrings[14] = "Joystick previous weapon";
	}

	/// <summary>
	/// Every read supplies a default used when the key was never saved, such as full volume, arrow
	/// keys to move and Space to shoot. Preferences 3 to 11 fill controlsData.keys 0 to 8, while
	/// preferences 12, 13 and 14 go to keys 13, 16 and 17; savePlayerPrefs must keep the same
	/// pairing.
	/// </summary>
	void loadPlayerPrefsStuff() {
		optionsValues.soundVolume = PlayerPrefs.GetFloat(playerPrefKeyStrings[0], 1.0F);
		optionsValues.musicVolume = PlayerPrefs.GetFloat(playerPrefKeyStrings[1], 1.0F);
		calcs.campaignLevelReached = PlayerPrefs.GetInt(playerPrefKeyStrings[2], 0);

		// Key codes are stored as their integer enum value and cast back to KeyCode here.
		controlsData.keys[0] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[3], (int) KeyCode.LeftArrow);
		controlsData.keys[1] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[4], (int) KeyCode.RightArrow);
		controlsData.keys[2] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[5], (int) KeyCode.A);
		controlsData.keys[3] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[6], (int) KeyCode.D);
		controlsData.keys[4] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[7], (int) KeyCode.Space);
		controlsData.keys[5] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[8], (int) KeyCode.W);
		controlsData.keys[6] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[9], (int) KeyCode.S);
		controlsData.keys[7] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[10], (int) KeyCode.KeypadPlus);
		controlsData.keys[8] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[11], (int) KeyCode.KeypadMinus);

		controlsData.keys[13] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[12], (int) KeyCode.Joystick1Button0);
		controlsData.keys[16] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[13], (int) KeyCode.Joystick1Button5);
		controlsData.keys[17] = (KeyCode)PlayerPrefs.GetInt(playerPrefKeyStrings[14], (int) KeyCode.Joystick1Button4);
		Debug.Log(controlsData.keys[13]);

		language = PlayerPrefs.GetInt(playerPrefKeyStrings[15], 0);
		controlsData.mouseControlAllowed = PlayerPrefs.GetInt(playerPrefKeyStrings[16], 0);
	}

	/// <summary>
	/// Mirror of loadPlayerPrefsStuff: each value goes back under the same key name and
	/// controlsData slot it was read from.
	/// </summary>
	public void savePlayerPrefs() {
		PlayerPrefs.SetFloat(playerPrefKeyStrings[0], optionsValues.soundVolume);
		PlayerPrefs.SetFloat(playerPrefKeyStrings[1], optionsValues.musicVolume);
		PlayerPrefs.SetInt(playerPrefKeyStrings[2], calcs.campaignLevelReached);

		PlayerPrefs.SetInt(playerPrefKeyStrings[3], (int)controlsData.keys[0]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[4], (int)controlsData.keys[1]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[5], (int)controlsData.keys[2]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[6], (int)controlsData.keys[3]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[7], (int)controlsData.keys[4]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[8], (int)controlsData.keys[5]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[9], (int)controlsData.keys[6]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[10], (int)controlsData.keys[7]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[11], (int)controlsData.keys[8]);

		PlayerPrefs.SetInt(playerPrefKeyStrings[12], (int)controlsData.keys[13]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[13], (int)controlsData.keys[16]);
		PlayerPrefs.SetInt(playerPrefKeyStrings[14], (int)controlsData.keys[17]);

		PlayerPrefs.SetInt(playerPrefKeyStrings[15], language);
		PlayerPrefs.SetInt(playerPrefKeyStrings[16], controlsData.mouseControlAllowed);
	}

	void initCamera () {
		cam = Camera.main;
		// Start position (0, -300) with half-height 140 puts the bottom of the view at -440,
		// inside the -512 lower bound that controlCamera enforces.
		cam.orthographic = true;
		cam.transform.position = new Vector3(0f, -300, -200f);
		cam.orthographicSize = 140;
		camVelocity = new Vector2(0, 0);
	}

	
	// Update is called once per frame
	void Update () {
		// Camera control runs after the calcs and effects updates and before controls, so zoom and
		// drag input adjust the camera after the follow step of the same frame.
		calcs.update();
		visEffects.update();
		controlCamera();
		controls();
		gameUI.update();
		soundEffects.update();
		controlsData.update();
	}
	
	/// <summary>
	/// The camera follows with a velocity eased toward a target, so it lags and settles softly
	/// instead of snapping. Skipped entirely in editor mode.
	/// </summary>
	public void controlCamera () {
		if(calcs.constraintsEditorModeOn){
			return;
		}
		
		Vector2 currentCamPos, moveCamBy, moveCamTo, moveCamBy2, extraMove;
		float playerCamDist;

		Rect camDims = getCamBorders();

		currentCamPos = new Vector2(cam.gameObject.transform.position.x , cam.gameObject.transform.position.y);
		// Target is the player's level position shifted into world space, plus four times the
		// reported velocity so the view leads the motion.
		moveCamTo = new Vector2(calcs.playerPositionsReported[calcs.currentPlayer].x, 
			calcs.playerPositionsReported[calcs.currentPlayer].y);
		moveCamTo -= (new Vector2(512,512));
		moveCamTo += 4f*calcs.playerVelocityReported[calcs.currentPlayer];

		playerCamDist = (moveCamTo - currentCamPos).magnitude;
		// Far targets take a 25% step and near ones a 5% step; at distance 100 the desired step is
		// 25 units, at distance 50 it is 2.5 units.
		if(playerCamDist > 90){
			moveCamBy = Vector2.Lerp(currentCamPos, moveCamTo, 0.25f);
		}else{
			moveCamBy = Vector2.Lerp(currentCamPos, moveCamTo, 0.05f);
		}
		moveCamBy2 = moveCamBy - currentCamPos;
		
		// Within 24 units the velocity is not pulled at all and only decays, giving a dead zone
		// around the target; between 24 and 30 it is pulled half as hard.
		if (playerCamDist > 30){
			camVelocity = Vector2.Lerp(camVelocity, moveCamBy2, 0.02f);
		}else if(playerCamDist > 24){
			camVelocity = Vector2.Lerp(camVelocity, moveCamBy2, 0.01f);
		}

		extraMove = new Vector2(0,0);
		// Past the left edge, push back by 1 plus 30% of the overshoot; a left border at -520 adds
		// 1 + 0.3*8 = 3.4 units to the right.
		if(camDims.x < -512){
			extraMove.x += 1f-0.3f*(camDims.x+512);
		}

		// If the next step would cross -502 moving left, velocity loses 10% per unit of crossing;
		// a border that would reach -505 keeps 70% of its speed, and 10 or more units stops it.
		if(camDims.x + camVelocity.x < -502 && camVelocity.x < 0){
			camVelocity.x *= 0.1f*(10f - Mathf.Clamp(-camDims.x - camVelocity.x - 502f, 0f, 10f));
		}

		// Same pushback and braking for the right edge at 512 and 502.
		if(camDims.x + camDims.width > 512){
			extraMove.x += -1f-0.3f*(camDims.x+camDims.width-512);
		}

		if(camDims.x + camDims.width + camVelocity.x > 502 && camVelocity.x > 0){
			camVelocity.x *= 0.1f*(10f - Mathf.Clamp(camDims.x + camDims.width + camVelocity.x - 502f, 0f, 10f));
		}


		// On the y axis only the bottom edge is checked, with the same pushback and braking.
		if(camDims.y < -512){
			extraMove.y += 1f-0.3f*(camDims.y+512);
		}

		if(camDims.y + camVelocity.y < -502 && camVelocity.y < 0){
			camVelocity.y *= 0.1f*(10f - Mathf.Clamp(-camDims.y - camVelocity.y - 502f, 0f, 10f));
		}


		// While dragging, neither the pushback nor the velocity is applied, and the velocity is
		// not decayed.
		if(!moveImage){
			cam.transform.position += new Vector3(extraMove.x, extraMove.y, 0);
			cam.transform.Translate(camVelocity);
			camVelocity *= 0.92f;
		}
	}

	/// <summary>
	/// Unity calls this after the camera renders; calcs gets its post-render step here.
	/// </summary>
	public void OnPostRender() {
		calcs.postRenderUpdate();
	}

	void OnDestroy() {
		calcs.destroy();
	}


	/// <summary>
	/// The implicit Vector2-to-Vector3 conversion sets z to 0, replacing the -200 from initCamera.
	/// </summary>
	public void setCamPos(Vector2 p) {
		cam.transform.position = p;
	}


	/// <summary>
	/// orthographicSize is half the visible height and aspect scales it to half the width; size 140
	/// at aspect 1.6 with the camera at the origin gives x -224, y -140, width 448, height 280.
	/// </summary>
	public Rect getCamBorders() {
		Vector2 currentCamPos;
		Rect rectR;

		currentCamPos = new Vector2(cam.transform.position.x , cam.transform.position.y); 
		rectR = new Rect(currentCamPos.x - cam.aspect*cam.orthographicSize, 
			currentCamPos.y - cam.orthographicSize, 
			2*cam.aspect*cam.orthographicSize, 
			2*cam.orthographicSize);

		return rectR;
	}

	/// <summary>
	/// Unlike the eased pushback in controlCamera, this shifts the camera by the full overshoot so
	/// the left, right and bottom borders land on the 512 limits; a left border at -520 moves the
	/// camera 8 units right.
	/// </summary>
	void fixCamPos() {
		Vector3 moveCamBy;
		Vector2 moveCamBy2;
		Rect camDims = getCamBorders();

		Vector2 currentCamPos = new Vector2(cam.gameObject.transform.position.x , cam.gameObject.transform.position.y); 
		moveCamBy = currentCamPos;
		moveCamBy2 = new Vector2(0, 0);

		if(camDims.x < -512){
			moveCamBy2.x -= (camDims.x+512);
		}

		if(camDims.x + camDims.width > 512){
			moveCamBy2.x -= camDims.x+camDims.width-512;
		}


		if(camDims.y < -512){
			moveCamBy2.y -= (camDims.y+512);
		}

		cam.transform.position += new Vector3(moveCamBy2.x, moveCamBy2.y, 0);

	}

	void controls () {
		Vector3 mousePos, mousePos2;
		Vector2 mouseInp;

        mouseInp = Input.mouseScrollDelta;
        if(mouseInp.y != 0){
            // Each scroll notch changes the half-height by 16, applied only if the result stays
            // strictly between 36 and 230; 140 scrolled in once becomes 124.
            if(cam.orthographicSize - 16f*Input.mouseScrollDelta.y > 36){
                if(cam.orthographicSize - 16f*Input.mouseScrollDelta.y < 230){
                    cam.orthographicSize -= 16f*Input.mouseScrollDelta.y;
                }
            }
            // Runs on every scroll, even when the zoom was rejected.
            fixCamPos();
        }

        if(Input.GetMouseButtonDown(2)){
        	moveImage = true;
        }
        if(Input.GetMouseButtonUp(2)){
        	moveImage = false;
        }
        if(moveImage) {
        	mousePos = cam.transform.position;
            // Camera moves opposite to the mouse, scaled by orthographicSize/540 so pan speed
            // follows zoom; at size 140 a one-unit mouse delta moves it about 4.1 units.
            mousePos -= 16f*new Vector3(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"), 0) * (cam.orthographicSize/540f);
            cam.transform.position = mousePos;
    		// In editor mode the dragged view is not held to the level borders.
    		if(!calcs.constraintsEditorModeOn) {
            	fixCamPos();
    		}
        }


		if (calcs.constraintsEditorModeOn) {
        	if(Input.GetMouseButtonDown(0)) {
        		// Screen point converted to world and shifted by 512 into level coordinates;
        		// clicks over UI elements are ignored so the editor panels stay usable.
        		mousePos2 =  Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(512, 512, 0);
        		if (!EventSystem.current.IsPointerOverGameObject()) {
					calcs.editorLeftClick(new Vector2(mousePos2.x, mousePos2.y));
				}
    		}

    		if(Input.GetMouseButtonDown(1)){
				mousePos2 =  Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(512, 512, 0);
        		if (!EventSystem.current.IsPointerOverGameObject()) {
					calcs.editorRightClick(new Vector2(mousePos2.x, mousePos2.y));
				}
    		}

        	if(Input.GetKeyDown(KeyCode.KeypadEnter)) {
        		calcs.saveLevelConstraintsToFile();
        	}



        	if(Input.GetKeyDown(KeyCode.C)){
        		calcs.copyConstraint();
        	}

        	if(Input.GetKeyDown(KeyCode.V)){
        		calcs.pasteConstraint();
        	}

        	if(Input.GetKeyDown(KeyCode.B)){
        		calcs.pasteConstraintStats();
        	}
        	if(Input.GetKeyDown(KeyCode.X)){
        		calcs.editorLevelConstraintPanel.swapVisibility();
        	}

        	// Selects by mouse position without the pointer-over-UI check that the clicks use.
        	if(Input.GetKeyDown(KeyCode.Z)){
				mousePos2 =  Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(512, 512, 0);
				calcs.selectLCByMousePosition(new Vector2(mousePos2.x, mousePos2.y));
        	}
        	// Removes the selected constraint first, then rebuilds the editor texture and the
        	// button list so both reflect the removal.
        	if(Input.GetKeyDown(KeyCode.D)) {
        		calcs.removeLevelConstraint(calcs.selectedLevelConstraint);
        		calcs.refreshEditorTexture();
        		constrButtonCode.refreshButtons();
        	}
        	if(Input.GetKeyDown(KeyCode.DownArrow)) {
        		calcs.editorLevelConstraintPanel.makeConstraintShorter();
        	}
        	if(Input.GetKeyDown(KeyCode.UpArrow)) {
        		calcs.editorLevelConstraintPanel.makeConstraintLonger();
        	}


		}
    }
}
