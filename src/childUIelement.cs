/*
 * A menu item that handles clicks and hover. A starter item waits 2 seconds and then tells the
 * RaceManager to load the track. Any other item points the main camera's SmoothFollow at
 * nextParent. Hover shows the highlighter only for specialCase items.
 */
using UnityEngine;
using System.Collections;

public class childUIelement : MonoBehaviour {
  
  public Transform nextParent;
  
  public bool specialCase;
  public Renderer highlighter;
  public bool starter;
  
  public IEnumerator OnMouseDown()
  {
    if(starter == true)
      {
	GameObject raceManager = GameObject.Find("RaceManager");
	// The RaceManager is looked up before the 2-second wait and is used after it.
	yield return new WaitForSeconds(2);
        ((RaceManagerScript3)raceManager.GetComponent(typeof(RaceManagerScript3))).StartOff();
      }else
      {  
	GameObject cam = GameObject.Find("Main Camera");
	((SmoothFollow)cam.GetComponent(typeof(SmoothFollow))).target = nextParent;
     }

  }
  
  void OnMouseEnter()
  {
    if(specialCase)
      highlighter.enabled = true;
  }

  void OnMouseExit()
  {
    if(specialCase)
      highlighter.enabled = false;
  }
}
