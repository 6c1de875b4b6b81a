/*
 * Holds one player's row object and its won, name, score and gain labels.
 */
using UnityEngine;
using UnityEngine.UI;

public struct playerEntry {
	public GameObject go;
	public Text won;
	public Text name;
	public Text score;
	public Text gain;
}
