/*
 * A menu text item that rises while hovered and sinks back when the pointer leaves. The mouse
 * callbacks set isOver and an expanding or shrinking state. Update then eases the local y toward
 * finDist or iniDist, switches the state at fixed y thresholds, and turns the highlighter on or
 * off. Hover and click sounds play through the object's audio source.
 */
using UnityEngine;

public class TextUIelement : MonoBehaviour {

  public State myState;
  public AudioClip hoverSound;
  public AudioClip click;

  public bool isOver;
  public float iniDist, deltaDist, finDist, approxExpansionTime;
  public float expandRate, shrinkRate;

  public Renderer text;
  public Renderer highlighter;
  public GameObject explainer;

  // Use this for initialization
  void Start () {
    isOver = false;
    myState = State.idle;
    
    iniDist = transform.localPosition.y;
    // Raised local y used while hovered; deltaDist sets how far the item rises.
    finDist = iniDist + deltaDist;
    highlighter.enabled = false;
 
  }
  
  void OnMouseOver()
  {
    // Hovering during a shrink is ignored until Update sets the state back to idle.
    if(myState != State.shrinking)
      {
	isOver = true;
	myState = State.expanding;
	
	if(isOver == true)
	  highlighter.enabled = true;
      }
  }

  void OnMouseEnter()
  {
    audio.PlayOneShot(hoverSound);
  }
  
  void OnMouseExit()
  {
    isOver = false;
   
   if (myState != State.shrinking)
    {
      myState = State.shrinking;
      highlighter.enabled = false;
    }
  }
  
  
  // Update is called once per frame
  void Update () 
  {
    if(myState == State.expanding)
      {
	Vector3 position = transform.localPosition;
	position.y = Mathf.Lerp(position.y, finDist, expandRate);
	transform.localPosition = position;
      }
    else if (myState == State.shrinking)
      {
	Vector3 position = transform.localPosition;
	position.y = Mathf.Lerp(position.y, iniDist, shrinkRate);
	transform.localPosition = position;
	}
    
    // A shrinking item returns to idle only once its y falls below 0.1.
    if(transform.localPosition.y<0.1f)
      {
	myState = State.idle;
	highlighter.enabled = false;
      }
    // Above 0.96 the item stops rising if it is still hovered, and otherwise starts shrinking.
    if(transform.localPosition.y > 0.96f)
      if(isOver == true)
	myState = State.idle;
      else myState = State.shrinking;
    
    // Whenever the pointer is off, the item is pulled toward iniDist whatever its state.
    if (isOver == false)
      {
	Vector3 position = transform.localPosition;
	position.y = Mathf.Lerp(position.y, iniDist, shrinkRate);
	transform.localPosition = position;
	highlighter.renderer.enabled = false;
      }
  }
  
  void OnMouseDown()
  {
    audio.PlayOneShot(click);
  }
  
}
