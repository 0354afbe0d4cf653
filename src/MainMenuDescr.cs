/*
 * Places a line and a text transform between two preset positions while the pointer is over this
 * object's collider. Each axis uses the fixed fraction rate, so the objects jump to one fixed
 * point rather than animating.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuDescr : MonoBehaviour
{
	public Vector3 lineIniLoc;
	public Vector3 lineFinalLoc;
	public Vector3 textIniLoc;
	public Vector3 textFinalLoc;
	public float rate;
	
	public Transform line;
	public Transform text;
	
	public virtual void OnMouseOver ()
	{
		Vector3 linePos = line.position;
		// Mathf.Lerp clamps rate to 0..1, so with x from 0 to 10 and rate 0.3 the line sits at x =
		// 3 while hovered.
		linePos.x = Mathf.Lerp (lineIniLoc.x, lineFinalLoc.x, rate);
		linePos.y = Mathf.Lerp (lineIniLoc.y, lineFinalLoc.y, rate);
		linePos.z = Mathf.Lerp (lineIniLoc.z, lineFinalLoc.z, rate);
		line.position = linePos;
		
		Vector3 textPos = text.position;
		textPos.x = Mathf.Lerp (textIniLoc.x, textFinalLoc.x, rate);
		textPos.y = Mathf.Lerp (textIniLoc.y, textFinalLoc.y, rate);
		textPos.z = Mathf.Lerp (textIniLoc.z, textFinalLoc.z, rate);
		text.position = textPos;
	}
	
	public virtual void OnMouseExit ()
	{
		Vector3 linePos = line.position;
		// Interpolates from the final point back toward the initial one, so the same numbers put
		// the line at x = 7; it matches the initial point only when rate is 1.
		linePos.x = Mathf.Lerp (lineFinalLoc.x, lineIniLoc.x, rate);
		linePos.y = Mathf.Lerp (lineFinalLoc.y, lineIniLoc.y, rate);
		linePos.z = Mathf.Lerp (lineFinalLoc.z, lineIniLoc.z, rate);
		line.position = linePos;
		
		Vector3 textPos = text.position;
		textPos.x = Mathf.Lerp (textFinalLoc.x, textIniLoc.x, rate);
		textPos.y = Mathf.Lerp (textFinalLoc.y, textIniLoc.y, rate);
		textPos.z = Mathf.Lerp (textFinalLoc.z, textIniLoc.z, rate);
		text.position = textPos;
	}
	
	public virtual void Main ()
	{
	}
	
}
