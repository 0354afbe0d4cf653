using UnityEngine;

/// <summary>
/// The start button of the earlier menu, on "zzSTART": the managers report the chosen settings into
/// it, and a click loads the chosen track.
/// </summary>
[System.Serializable]
public class STARTRallyScript : MonoBehaviour
{
	public int track;
	public int draw;
	public int detail;
	public int sfx;
	public int music;
	
	public virtual void Start ()
	{
		// Kept across scene loads like the managers; retiring from a race destroys it with them.
		DontDestroyOnLoad (transform.gameObject);
	}
	
	public virtual void OnMouseDown ()
	{
		((raceManScript)GameObject.Find ("raceMan").GetComponent(typeof(raceManScript))).Report();
		((soundManScript)GameObject.Find ("soundMan").GetComponent(typeof(soundManScript))).Report();
		((videoManScript)GameObject.Find ("videoMan").GetComponent(typeof(videoManScript))).Report();
		
		// Track 0 is canyon and 1 is finland; any other track loads Norway.
		if (track == 0)
			Application.LoadLevel ("canyon");
		else if (track == 1)
			Application.LoadLevel ("finland");
		else
			Application.LoadLevel ("Norway");
	}
	
	public virtual void Main ()
	{
	}
	
}
