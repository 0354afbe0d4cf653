/*
 * On click it sets the time scale back to 1, then reloads the current scene or loads the menu and
 * destroys the persistent RaceManager object.
 */
using UnityEngine;

public class PauseElementScript : MonoBehaviour {

	public bool restart;
	public bool retire;

	void OnMouseDown()
	{
		Time.timeScale = 1;

		if(restart)
			Application.LoadLevel(Application.loadedLevelName);

		if(retire)
			{
			Application.LoadLevel("menu");
			Object.Destroy(GameObject.Find("RaceManager"));
			}
	}

}
