/*
 * Arrow button for a windowGUI: dir "right" steps forward, and any other value, empty included,
 * steps back.
 */
using UnityEngine;

[System.Serializable]
public class togglerGUI : MonoBehaviour
{
	
	public string dir;
	public GameObject correspondingWindow;
	
	public virtual void OnMouseDown ()
	{
		if (dir == "right")
			((windowGUI)correspondingWindow.GetComponent(typeof(windowGUI))).NextImage ();
		else
			((windowGUI)correspondingWindow.GetComponent(typeof(windowGUI))).PreviousImage ();
		
	}
	
	public virtual void Main ()
	{
	}
	
}
