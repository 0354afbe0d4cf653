using UnityEngine;
using System;

/// <summary>
/// The parent of a group of backButtons: a click sends them to their final rects, and
/// initialiseChildren brings them all back to their first rects.
/// </summary>
[Serializable]
public class onMouseDownParent : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			((backButton) this.transform.GetChild(i).GetComponent(typeof(backButton))).finalise();
		}
	}
	
	public virtual void initialiseChildren()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			((backButton) this.transform.GetChild(i).GetComponent(typeof(backButton))).initialise();
		}
	}
	
	public virtual void Main()
	{
	}
}
