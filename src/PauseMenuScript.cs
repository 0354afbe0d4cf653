/*
 * Escape toggles between paused and running. Pause freezes game time, shows the pause texts and
 * background, and hides the banner, speedometer and secondary camera. Resume reverses every one of
 * these changes. The paused flag picks which of the two runs on each key press.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {

	public GUIText[] texts;
	public GUITexture bg;
	public GUITexture banner;
	public bool paused;
	public Speedo speedometer;
	public Camera secondaryCam;

	public void Start()
	{
	  paused = false;
	}

	public void Update()
	{
	  if(Input.GetKeyDown(KeyCode.Escape) && paused == false)
	  {
	    Pause();
	  }
	  else if (Input.GetKeyDown(KeyCode.Escape) && paused == true)
	  {
	    Resume();
	  }
	}

	public void Pause()
	{
	  // With a time scale of 0, Time.deltaTime becomes 0, so the OrganiserScript race clock stops
	  // as well.
	  Time.timeScale = 0;

	  for(int containCount=0; containCount < texts.Length; containCount++)
	    texts[containCount].enabled=true;
	  bg.enabled = true;
	  banner.enabled = false;
	  speedometer.enabled = false;
	  paused = true;

	 secondaryCam.enabled = false;
	}

	public void Resume()
	{
	  Time.timeScale = 1;

	  for(int containCount=0; containCount < texts.Length; containCount++)
	    texts[containCount].enabled=false;
	  bg.enabled = false;
	  banner.enabled = true;
	  speedometer.enabled = true;
	  paused = false;
	  secondaryCam.enabled = true;
	}
}
