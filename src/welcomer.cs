/*
 * Logs at Start the stored enterd count, which reads 0 when absent.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class welcomer : MonoBehaviour {

	public virtual void Start (  ) 
	{
		Debug.Log ( "last time you entered " + PlayerPrefs.GetInt ( "enterd" ) +" Times ");
	}
	
	public virtual void Main (  ) 
	{
	}

}
