/*
 * ShowInfo and HideInfo switch every direct child on or off as a group, using the child's GUIText,
 * or its GUITexture when there is no GUIText.
 */
using UnityEngine;
using System;

[Serializable]
public class infoParentGUI : MonoBehaviour
{
	public infoParentGUI()
	{
	}
	
	public virtual void ShowInfo()
	{
		int i = 0;
		while (i < this.transform.childCount)
		{
			// A child with neither a GUIText nor a GUITexture would fail on the GUITexture access.
			if (this.transform.GetChild(i).gameObject.guiText != null)
			{
				this.transform.GetChild(i).gameObject.guiText.enabled = true;
			}
			else
			{
				this.transform.GetChild(i).gameObject.guiTexture.enabled = true;
			}
			i++;
		}
	}
	
	public virtual void HideInfo()
	{
		int i = 0;
		while (i < this.transform.childCount)
		{
			if (this.transform.GetChild(i).gameObject.guiText != null)
			{
				this.transform.GetChild(i).gameObject.guiText.enabled = false;
			}
			else
			{
				this.transform.GetChild(i).gameObject.guiTexture.enabled = false;
			}
			i++;
		}
	}
	
	public virtual void Main()
	{
	}
}
