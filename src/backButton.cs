/*
 * Moves this button's GUI texture rectangle between two layouts. initialise targets iniRect and
 * finalise targets finRect. A click calls initialise and also initialiseChildren on the ancester
 * and father objects' onMouseDownParent components. Update eases the rectangle toward each active
 * target until it is close enough.
 */
using UnityEngine;
using System;

[Serializable]
public class backButton : MonoBehaviour
{
	public GameObject ancester ;
	
	public GameObject father;
	
	public Rect iniRect ;
	
	public Rect finRect ;
	
	public bool finalising = false;
	
	public bool initialising = false;
	
	public float moveRate ;
	
	/// <summary>
	/// Distance in pixels, counted on x and y only, at which a move counts as finished.
	/// </summary>
	public float approx ;
	
	public backButton()
	{
	}
	
	public virtual void Start()
	{
		this.finalising = false;
		this.initialising = false;
	}
	
	public virtual void OnMouseDown()
	{
		this.initialise();
		((onMouseDownParent) this.ancester.GetComponent(typeof(onMouseDownParent))).initialiseChildren();
		((onMouseDownParent) this.father.GetComponent(typeof(onMouseDownParent))).initialiseChildren();
	}
	
	public virtual void initialise()
	{
		if (!this.initialising)
		{
			this.initialising = true;
		}
	}
	
	public virtual void finalise()
	{
		if (!this.finalising)
		{
			this.finalising = true;
		}
	}
	
	public virtual void Update()
	{
		if (this.finalising)
		{
			// A Lerp weight of deltaTime * moveRate moves a fixed share of the gap each frame.
			// With deltaTime 0.02 and moveRate 5 that share is 0.1, so x goes 100, 90, 81 toward
			// 0.
			float newX = Mathf.Lerp(this.guiTexture.pixelInset.x, this.finRect.x, Time.deltaTime * this.moveRate);
			Rect inset = this.guiTexture.pixelInset;
			inset.x = newX;
			this.guiTexture.pixelInset = inset;
			
			float newY = Mathf.Lerp(this.guiTexture.pixelInset.y, this.finRect.y, Time.deltaTime * this.moveRate);
			inset = this.guiTexture.pixelInset;
			inset.y = newY;
			this.guiTexture.pixelInset = inset;
			
			float newWidth = Mathf.Lerp(this.guiTexture.pixelInset.width, this.finRect.width, Time.deltaTime * this.moveRate);
			inset = this.guiTexture.pixelInset;
			inset.width = newWidth;
			this.guiTexture.pixelInset = inset;
			
			float newHeight = Mathf.Lerp(this.guiTexture.pixelInset.height, this.finRect.height, Time.deltaTime * this.moveRate);
			inset = this.guiTexture.pixelInset;
			inset.height = newHeight;
			this.guiTexture.pixelInset = inset;
			
			// Width and height are not checked, so a move can stop while they are still short of
			// the target.
			if (Mathf.Abs(Mathf.Sqrt((this.guiTexture.pixelInset.x - this.finRect.x) * (this.guiTexture.pixelInset.x - this.finRect.x) + (this.guiTexture.pixelInset.y - this.finRect.y) * (this.guiTexture.pixelInset.y - this.finRect.y))) < this.approx)
			{
				this.finalising = false;
				// Each finished move doubles moveRate, so every later move eases faster.
				this.moveRate *= 2;
			}
		}
		// If both flags are set, both blocks run in the same frame and pull toward different
		// rectangles.
		if (this.initialising)
		{
			float newX = Mathf.Lerp(this.guiTexture.pixelInset.x, this.iniRect.x, Time.deltaTime * this.moveRate);
			Rect inset = this.guiTexture.pixelInset;
			inset.x = newX;
			this.guiTexture.pixelInset = inset;
			
			float newY = Mathf.Lerp(this.guiTexture.pixelInset.y, this.iniRect.y, Time.deltaTime * this.moveRate);
			inset = this.guiTexture.pixelInset;
			inset.y = newY;
			this.guiTexture.pixelInset = inset;
			
			float newWidth = Mathf.Lerp(this.guiTexture.pixelInset.width, this.iniRect.width, Time.deltaTime * this.moveRate);
			inset = this.guiTexture.pixelInset;
			inset.width = newWidth;
			this.guiTexture.pixelInset = inset;
			
			float newHeight = Mathf.Lerp(this.guiTexture.pixelInset.height, this.iniRect.height, Time.deltaTime * this.moveRate);
			inset = this.guiTexture.pixelInset;
			inset.height = newHeight;
			this.guiTexture.pixelInset = inset;
			
			if (Mathf.Abs(Mathf.Sqrt((this.guiTexture.pixelInset.x - this.iniRect.x) * (this.guiTexture.pixelInset.x - this.iniRect.x) + (this.guiTexture.pixelInset.y - this.iniRect.y) * (this.guiTexture.pixelInset.y - this.iniRect.y))) < this.approx)
			{
				this.initialising = false;
				this.moveRate *= 2;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
