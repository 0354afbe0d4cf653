/*
 * Keeps sound and music volumes across scenes, and Report copies them, truncated to int, into
 * zzSTART's STARTRallyScript.
 */
using UnityEngine;

[System.Serializable]
public class soundManScript : MonoBehaviour
{
	public float sfxVol;
	public float musicVol;
	
	public virtual void Start ()
	{
		// GameObject.Find returns the first active object with this name; if that is another
		// object, this copy is destroyed.
		if (GameObject.Find (gameObject.name) == gameObject)
			{
			}
			else
				Destroy(transform.gameObject);
			DontDestroyOnLoad (transform.gameObject);
	}
		
	public virtual void Report ()
	{
		((STARTRallyScript)GameObject.Find("zzSTART").GetComponent(typeof(STARTRallyScript))).sfx = (int)sfxVol;
		((STARTRallyScript)GameObject.Find("zzSTART").GetComponent(typeof(STARTRallyScript))).music = (int)musicVol;
	}
	
	public virtual void Main ()
	{
	}
	
}
