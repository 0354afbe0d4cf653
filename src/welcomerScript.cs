/*
 * Logs at Start a welcome with the saved PlayerName, or a new-player message when no name is
 * stored.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class welcomerScript : MonoBehaviour {

	public virtual void Start (  ) 
	{
		if (PlayerPrefs.HasKey ( "PlayerName") ) 
			Debug.Log ( "welcome" + PlayerPrefs.GetString ( "PlayerName" ));
		else 
			Debug.Log ( "new player");
	}
	
	public virtual void Main (  ) 
	{
	}

}
