/*
 * Collapses a row of menu bars on click. Start records the starting widths from the first child of
 * each group. A mouse click starts a timer and sets moving, and each Update then eases every
 * menuParent child's width toward 0 and every matching menuChildren child's width toward 128.
 */
using UnityEngine;
using System;

[Serializable]
public class PrimaryGUI : MonoBehaviour
{
	public Transform menuParent ;
	
	public Transform menuChildren ;
	
	public bool moving = false;
	
	public float parentIni ;
	
	public float parentFin ;
	
	public float childIni ;
	
	public float childFin ;
	
	/// <summary>
	/// Seconds since the first click. It is never reset, so a later click snaps the widths straight
	/// to their final values.
	/// </summary>
	public float timeIndex = 0;
	
	public bool timeIndexIncrement = false;
	
	public PrimaryGUI()
	{
	}
	
	public virtual void Start()
	{
		this.parentIni = this.menuParent.GetChild(0).guiTexture.pixelInset.width;
		this.parentFin = 0;
		this.childIni = this.menuChildren.GetChild(0).guiTexture.pixelInset.width;
		this.childFin = 128;
		this.timeIndexIncrement = false;
		this.moving = false;
	}
	
	public virtual void OnMouseDown()
	{
		this.timeIndexIncrement = true;
		if (!this.moving)
		{
			this.moving = true;
		}
	}
	
	public virtual void Update()
	{
		if (this.timeIndexIncrement)
		{
			this.timeIndex += Time.deltaTime;
		}
		if (this.moving)
		{
			int i = 0;
			// Child i of menuParent is paired with child i of menuChildren, so menuChildren needs
			// at least as many children.
			while (i < this.menuParent.childCount)
			{
				// The Lerp weight is timeIndex * 3, so the animation ends after about a third of a
				// second. At timeIndex 0.1, a parent width of 200 becomes 140 and a child width of
				// 32 becomes 60.8.
				float parentWidth = Mathf.Lerp(this.parentIni, this.parentFin, this.timeIndex * 3);
				Rect parentInset = this.menuParent.GetChild(i).guiTexture.pixelInset;
				parentInset.width = parentWidth;
				this.menuParent.GetChild(i).guiTexture.pixelInset = parentInset;
				
				float childWidth = Mathf.Lerp(this.childIni, this.childFin, this.timeIndex * 3);
				Rect childInset = this.menuChildren.GetChild(i).guiTexture.pixelInset;
				childInset.width = childWidth;
				this.menuChildren.GetChild(i).guiTexture.pixelInset = childInset;
				i++;
			}
			// Stops once the first bar's width has reached parentFin, where both lerps end.
			if (this.menuParent.GetChild(0).guiTexture.pixelInset.width == this.parentFin)
			{
				this.moving = false;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
