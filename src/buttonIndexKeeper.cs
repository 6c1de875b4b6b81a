/*
 * Keeps an index on a button and routes its click to an options key change or a singleplayer level
 * start with that index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class buttonIndexKeeper : MonoBehaviour
{
	

	public int index;

	public void initAsKeyChanger(int n)
	{		
		// Each init call adds another listener, so one button initialised twice fires its handler
		// twice.
		GetComponent<Button>().onClick.AddListener(() =>
		{
			keyChangerButtonPressed();
		});
		index = n;
	}
	public void keyChangerButtonPressed()
	{
		optionsUI.keyChangePressed(index);
	}

	public void initAsLoadLevel(int n)
	{		
		GetComponent<Button>().onClick.AddListener(() =>
		{
			loadLevelPressed();
			});
		index = n;
	}

	public void loadLevelPressed()
	{
		singleStartUI.singleplayerStartPressed(index);
	}
}
