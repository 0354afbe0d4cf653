using UnityEngine;

/// <summary>
/// Holds the tyre chosen for each car, set by the tyre togglers.
/// </summary>
[System.Serializable]
public class carManScript : MonoBehaviour
{
	public int focusTyre;
	public int celicaTyre;
	
	public virtual void Start ()
	{
		// Survives scene loads like raceManScript, so the choice reaches the race scene.
		DontDestroyOnLoad (transform.gameObject);
	}
	
	public virtual void Main ()
	{
	}
	
}
