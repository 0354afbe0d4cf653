/*
 * Colours this object's GUI texture white while the mouse is over it and black otherwise.
 */
using UnityEngine;
using System;

[Serializable]
public class borderOnMouseOver : MonoBehaviour
{
	public borderOnMouseOver()
	{
	}
	
	public virtual void Start()
	{
		this.guiTexture.color = Color.black;
	}
	
	public virtual void OnMouseOver()
	{
		this.guiTexture.color = Color.white;
	}
	
	public virtual void OnMouseExit()
	{
		this.guiTexture.color = Color.black;
	}
	
	public virtual void Main()
	{
	}
}
