/*
 * Manages the editor's list of constraint buttons, one per possible level constraint. init clones
 * a single scene button up to calcs.maxLevelConstraints and hides them all. refreshButtons shows
 * one button per existing constraint, labels it with the constraint's angle text and colours it by
 * selection state. Pressing a button selects its constraint, centres the camera on it and
 * refreshes the list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class constrButtonCode : MonoBehaviour {
    public static GameObject[] buttons;
    /// <summary>
    /// Index in calcs' constraint list that this button selects.
    /// </summary>
    public int constrIndex;
    public static void init() {
    	int ii;

        Transform parentTr = GameObject.Find("editorUI/constrButtons").transform;
        buttons = new GameObject[calcs.maxLevelConstraints];
        buttons[0] = GameObject.Find("editorUI/constrButtons/constrButton");
        buttons[0].GetComponent<constrButtonCode>().setListener();
        for(ii=1; ii<buttons.Length; ii++){
            // Instantiate copies the template's field values, so each clone is given its own
            // constrIndex and its own click listener.
            buttons[ii] = Instantiate(buttons[0]);
            buttons[ii].transform.SetParent(parentTr);
            buttons[ii].GetComponent<constrButtonCode>().constrIndex = ii;
            buttons[ii].GetComponent<constrButtonCode>().setListener();
            buttons[ii].SetActive(false);
        }
        buttons[0].SetActive(false);
    }

    public static void refreshButtons() {
    	int ii;
        
        for(ii=0; ii<buttons.Length; ii++){
            buttons[ii].SetActive(false);
            buttons[ii].GetComponent<Image>().color = Color.white;
        }

        // Colours override in order: orange for the selected constraint, green for the copy
        // source, yellow when one constraint is both.
        for(ii=0; ii<calcs.numberOfLevelConstraints && ii<buttons.Length; ii++){
            buttons[ii].SetActive(true);
            buttons[ii].transform.GetChild(0).GetComponent<Text>().text = calcs.getTextAngleOfLevelConstraint(ii);
            if(ii == calcs.selectedLevelConstraint) {
                buttons[ii].GetComponent<Image>().color = new Color(1, 0.5f, 0.1f, 1);
            }
            if(ii == calcs.levelConstraintToCopyFrom) {
                buttons[ii].GetComponent<Image>().color = new Color(0.5f, 1, 0.1f, 1);
            }
            if(ii == calcs.selectedLevelConstraint && ii == calcs.levelConstraintToCopyFrom) {
                buttons[ii].GetComponent<Image>().color = new Color(1, 1, 0.1f, 1);
            }
        }

        tintButtonsBySelectedParticle();
    }

    /// <summary>
    /// Constraints attached to calcs.selectedParticle turn blue-grey, or pink when selected; the
    /// copy source turns green even if it is also selected.
    /// </summary>
    public static void tintButtonsBySelectedParticle() {
    	int ii;

        for(ii=0; ii<calcs.numberOfLevelConstraints; ii++){
            if(calcs.constraintHasParticle(ii, calcs.selectedParticle)){
                buttons[ii].GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.9f, 1);
                if(calcs.selectedLevelConstraint == ii) {
                    buttons[ii].GetComponent<Image>().color = new Color(1f, 0.7f, 0.9f, 1);
                }
                if(ii == calcs.levelConstraintToCopyFrom) {
                    buttons[ii].GetComponent<Image>().color = new Color(0.5f, 1, 0.1f, 1);
                }
            }
        }
    }

    public void setListener() {
        gameObject.GetComponent<Button>().onClick.AddListener(delegate {buttonPressed(); });
    }


    public void buttonPressed() {
        calcs.selectLevelConstraint(constrIndex);
        moveCamToConstraint();

        refreshButtons();
    }

    /// <summary>
    /// The midpoint is in level coordinates, so 512 is subtracted per axis to get the world
    /// position.
    /// </summary>
    public void moveCamToConstraint() {
        Camera.main.GetComponent<camMaster>().setCamPos(
            (calcs.getConstraintMiddlePoint(constrIndex)-new Vector2(512, 512)));
    }
}
