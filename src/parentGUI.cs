/*
 * Drives the elementGUI and backGUI children of one menu level. HideAllChildren sends each child
 * to standby and then has preParent bring its level back. ResetAllChildren shows each child and
 * sets it busy. Children without elementGUI are handled as backGUI.
 */
using UnityEngine;

[System.Serializable]
public class parentGUI : MonoBehaviour
{
	
	public GameObject preParent;
	
	public virtual void HideAllChildren ()
	{
		for (var a = 0; a < transform.childCount; a++)
			{
				if (transform.GetChild(a).GetComponent(typeof(elementGUI)))
				    ((elementGUI)transform.GetChild(a).GetComponent(typeof(elementGUI))).Stand();
				else
					((backGUI)transform.GetChild(a).GetComponent(typeof(backGUI))).Stand();
			}		
			
			((parentGUI)preParent.GetComponent(typeof(parentGUI))).ResetAllChildren();
				Debug.Log ("success");
	}
	
	public virtual void ResetAllChildren ()
	{
		for (var a = 0; a < transform.childCount; a++)
		{
			if (transform.GetChild(a).GetComponent(typeof(elementGUI)))
			{
			    ((elementGUI)transform.GetChild(a).GetComponent(typeof(elementGUI))).Appear();
				((elementGUI)transform.GetChild(a).GetComponent(typeof(elementGUI))).Busy();
			}
			else
			{
				((backGUI)transform.GetChild(a).GetComponent(typeof(backGUI))).Appear();
				((backGUI)transform.GetChild(a).GetComponent(typeof(backGUI))).Busy();
			}
		}
	}
	
	public virtual void HideAllButOne (object rec)
	{
			for (var a = 0; a < transform.childCount; a++)
			{
				// rec arrives boxed; int.Equals(object) matches only a boxed int of the same
				// value, such as elementGUI's childIndex. Children without elementGUI are skipped
				// rather than hidden.
				if (!a.Equals(rec) && transform.GetChild(a).GetComponent(typeof(elementGUI)))
				    ((elementGUI)transform.GetChild(a).GetComponent(typeof(elementGUI))).Vanish();
			}
	}
	
	public virtual void Main ()
	{
	}
	
}
