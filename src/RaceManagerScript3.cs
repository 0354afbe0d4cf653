/*
 * Carries the menu's choices into the race scene. StartOff reads the track, car, audio and video
 * widgets by object name, stores the car index, and loads the chosen track scene. Later, GiveCarNo
 * hands the stored car index to the race scene.
 */
using UnityEngine;

public class RaceManagerScript3 : MonoBehaviour {

	public int car;
	
	public void Start()
	{
	   // Keeps this object alive across scene loads, so the race scene can still read car after
	   // the menu scene is unloaded.
	   DontDestroyOnLoad(transform.gameObject);	
	}

	public void StartOff()
	{
	  imgWindowUIelement track = (imgWindowUIelement)GameObject.Find("trackWindow").GetComponent(typeof(imgWindowUIelement));
	  carWindowUIelement carPick = (carWindowUIelement)GameObject.Find ("carWindow").GetComponent (typeof(carWindowUIelement));
	  NumericValueUI audio = (NumericValueUI)GameObject.Find("audioValue").GetComponent(typeof(NumericValueUI));
	  StringValueUI video = (StringValueUI)GameObject.Find("videoValue").GetComponent(typeof(StringValueUI));

	  int trackID = track.Report();
	  car = carPick.Report();
	  int audioLevel = audio.Report();
	  string videoQuality = video.Report();

	  // Track IDs: 0 loads canyon, 1 finland, any other value Norway.
	  if(trackID == 0)
	    Application.LoadLevel("canyon");
	  else if(trackID == 1)
	    Application.LoadLevel("finland");
	  else
	    Application.LoadLevel("Norway");
	}

	public int GiveCarNo()
	{
		return car;
	}


}
