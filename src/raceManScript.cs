/*
 * Carries the selected track index across scene loads. Once Main starts it, saveTrack copies
 * source.imageIndex every half second, and Report writes it to the STARTRallyScript on zzSTART.
 */
using UnityEngine;

[System.Serializable]
public class raceManScript : MonoBehaviour
{
	public int track;
	public windowGUI source;
	
	public virtual void Start ()
	{
		DontDestroyOnLoad (transform.gameObject);
		track = 0;		
	}
	
	public virtual void saveTrack ()
	{
		track = source.imageIndex;
	}
	
	public virtual void Report ()
	{
		((STARTRallyScript)GameObject.Find ("zzSTART").GetComponent(typeof(STARTRallyScript))).track = track;
	}
	
	public virtual void Main ()
	{
		InvokeRepeating("saveTrack",0.5F,0.5F);
	}
	
}
