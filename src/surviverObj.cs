/*
 * Keeps this object alive across scene loads from Awake onward.
 */
using UnityEngine;

[System.Serializable]
public class surviverObj : MonoBehaviour {
	public virtual void Awake (  ) 
	{
		DontDestroyOnLoad ( transform.gameObject);
	}
	
	public virtual void Main (  ) 
	{
	}

}
