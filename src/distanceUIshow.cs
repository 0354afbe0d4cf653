/*
 * Draws a progress bar. After 2 seconds it finds the Player and picks the route length by level,
 * and SetGUI sets the GUITexture width from the distance already covered.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class distanceUIshow : MonoBehaviour
{
	public GameObject car;
	public float totalDist;
	public float preDist;
	public virtual IEnumerator Start()
	{
		yield return (new WaitForSeconds(2));
		car = GameObject.FindWithTag("Player");
		if(Application.loadedLevelName == "finland")
		{
			totalDist = 3575;
		}
		else
		{
			totalDist = 4384;
		}
	}
	
	public virtual void SetGUI()
	{
		// The full bar is 500 pixels; with totalDist 4384 and distleft 2192, the width is 250.
		float width = (500 * (totalDist - ((nodeSearch)car.GetComponent(typeof(nodeSearch))).distleft)) / (totalDist);
		Rect inset = this.guiTexture.pixelInset;
		inset.width = width;
		this.guiTexture.pixelInset = inset;
	}
	
	public virtual void Main()
	{
		// SetGUI then repeats every 2 seconds, starting 3 seconds after this call.
		InvokeRepeating("SetGUI", 3, 2);
	}
}
