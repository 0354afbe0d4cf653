/*
 * An arrow button that plays a sound and steps the linked window forward or back. It uses the
 * window's imgWindowUIelement if it has one, and its carWindowUIelement otherwise.
 */
using UnityEngine;

public class imgTogglerUIelement : MonoBehaviour {

	public int dir;
	public Transform window;
	public AudioClip sfx;

	void OnMouseDown()
  {
    audio.PlayOneShot(sfx);

    // Any dir other than 1 steps backward.
    if(dir ==1)
	{
    if(window.GetComponent(typeof(imgWindowUIelement)))
	((imgWindowUIelement)window.GetComponent(typeof(imgWindowUIelement))).Next();
    else if (window.GetComponent(typeof(carWindowUIelement))) 
		((carWindowUIelement)window.GetComponent(typeof(carWindowUIelement))).Next();
	}
	else
		if(window.GetComponent(typeof(imgWindowUIelement)))
	((imgWindowUIelement)window.GetComponent(typeof(imgWindowUIelement))).Previous();
    else if (window.GetComponent(typeof(carWindowUIelement)))
            ((carWindowUIelement)window.GetComponent(typeof(carWindowUIelement))).Previous();

  }
}
