/*
 * Keeps the game's key bindings in one static array of KeyCode: nine keyboard actions in slots 0–8
 * and a joystick-side set in slots 9–17, each read through its own accessor. staticInit must run
 * before any accessor or update, since it allocates the array sized by keyNames.size and fills the
 * defaults through loadKeys. Rebinding is a two-step handshake: changeKeyRequested stores a slot
 * index, then update writes the next pressed key into that slot, clears the request and calls
 * optionsUI.refreshKeys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class controlsData : MonoBehaviour {

    /// <summary>
    /// The slot index is the action. The array length comes from keyNames.size, and loadKeys writes
    /// up to slot 17, so that size must be at least 18.
    /// </summary>
    public static KeyCode[] keys;

    /// <summary>
    /// -1 means no rebind is pending; update acts only while this lies between 0 and keyNames.size
    /// - 1.
    /// </summary>
    public static int currentKeyToChange = -1;

    public static int mouseControlAllowed = 0;


    public static void staticInit () {

        mouseControlAllowed = 0;

        currentKeyToChange = -1;

        keys = new KeyCode[(int)keyNames.size];

        loadKeys ();    
    }

    public static void loadKeys () {
        // Overwrites every slot with its default, which discards any rebinding, and needs the
        // array that staticInit allocates.
        keys[0] = KeyCode.LeftArrow;
        keys[1] = KeyCode.RightArrow;
        keys[2] = KeyCode.A;
        keys[3] = KeyCode.D;
        keys[4] = KeyCode.Space;
        keys[5] = KeyCode.W;
        keys[6] = KeyCode.S;
        keys[7] = KeyCode.KeypadPlus;
        keys[8] = KeyCode.KeypadMinus;

        keys[9] = KeyCode.LeftArrow;
        keys[10] = KeyCode.RightArrow;
        keys[11] = KeyCode.A;
        keys[12] = KeyCode.D;
        // The joystick set reuses keyboard keys for movement, tilt and power, and uses joystick 1
        // buttons 0, 4 and 5 only for shoot and weapon switching.
        keys[13] = KeyCode.Joystick1Button0;
        keys[14] = KeyCode.W;
        keys[15] = KeyCode.S;
        keys[16] = KeyCode.Joystick1Button4;
        keys[17] = KeyCode.Joystick1Button5;
    }

    public static KeyCode keyMoveLeft () {return keys[0];}
    public static KeyCode keyMoveRight () {return keys[1];}
    public static KeyCode keyGunTiltLeft () {return keys[2];}
    public static KeyCode keyGunTiltRight () {return keys[3];}
    public static KeyCode keyShoot () {return keys[4];}
    public static KeyCode keyGunPowerUp () {return keys[5];}
    public static KeyCode keyGunPowerDown () {return keys[6];}
    public static KeyCode keyNextWeapon () {return keys[7];}
    public static KeyCode keyPreviousWeapon () {return keys[8];}

    public static KeyCode joyMoveLeft () {return keys[9];}
    public static KeyCode joyMoveRight () {return keys[10];}
    public static KeyCode joyGunTiltLeft () {return keys[11];}
    public static KeyCode joyGunTiltRight () {return keys[12];}
    public static KeyCode joyShoot () {return keys[13];}
    public static KeyCode joyGunPowerUp () {return keys[14];}
    public static KeyCode joyGunPowerDown () {return keys[15];}
    public static KeyCode joyNextWeapon () {return keys[16];}
    public static KeyCode joyPreviousWeapon () {return keys[17];}

    public static void update () {
        if (currentKeyToChange > -1 && currentKeyToChange < (int)keyNames.size) {
            if (Input.anyKey) {
                // Scans KeyCode values 0 to 320 and takes the first one pressed this frame; the
                // break stops after one rebind.
                for (int i = 0; i < 321; i++) {
                    if (Input.GetKeyDown((KeyCode)i)) {
                        // Escape still ends the rebind but leaves the old binding in place, which
                        // lets the player cancel.
                        if (i != (int)KeyCode.Escape) { keys[currentKeyToChange] = (KeyCode)i; }


                        clearCurrentKeyToChange ();


                        optionsUI.refreshKeys ();
                        break;
                    }
                }
                // Scans the joystick 1 button codes, unless the first loop already rebound and
                // currentKeyToChange is -1 by now.
                for (int i = (int)KeyCode.Joystick1Button0; i < (int)KeyCode.Joystick1Button19 && currentKeyToChange > -1; i++) {
                    if (Input.GetKeyDown((KeyCode)i)) {
                        if (i != (int)KeyCode.Escape) { keys[currentKeyToChange] = (KeyCode)i; }


                        clearCurrentKeyToChange ();


                        optionsUI.refreshKeys ();
                        break;
                    }
                }
            }
        }
    }

    public static void clearCurrentKeyToChange () {
        currentKeyToChange = -1;
    }

    /// <summary>
    /// No range check: a value outside 0 to keyNames.size - 1 is stored, but update ignores it
    /// until clearCurrentKeyToChange or another request replaces it.
    /// </summary>
    public static void changeKeyRequested (int n) {
        currentKeyToChange = n;
    }
}
