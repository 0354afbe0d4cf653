using UnityEngine;

[System.Serializable]
public class nameField : MonoBehaviour
{
	public string pName;
	public nameField()
	{
		pName = "Hello World";
	}
	
	public virtual void OnGUI()
	{
		// Draws a 200 by 20 text field at (10,10) that edits pName, capped at 25 characters.
		pName = GUI.TextField(new Rect(10, 10, 200, 20), pName, 25);
	}
	
	public virtual void Main()
	{
	}
}
