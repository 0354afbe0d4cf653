using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class wayViewScript : MonoBehaviour {
	public Texture2D leftTex, rightTex, strtTex, slowTex;
	public bool ready, collapsing;
	
	public virtual void Start (  ) 
	{
		ready=true;
		collapsing=false;
		
	}
	
	/// <summary>
	/// Shows one direction icon at a time: calls while not ready are dropped. After 1 second it
	/// sets collapsing, and Update shrinks the square by 384 px/s. Once the square is under 5 px
	/// wide, RemoveWay clears it and makes it ready again.
	/// </summary>
	public virtual IEnumerator  DisplayWay ( object recDir ) 
	{
		
		if (ready) {
			ready=false;
			// recDir is compared by value as a boxed int. Codes other than 1 to 4 keep the current
			// texture.
			if (Equals(recDir, 1))
				this.guiTexture.texture=leftTex;
			else if (Equals(recDir, 2))
				this.guiTexture.texture=rightTex;
			else if (Equals(recDir, 3))
				this.guiTexture.texture=strtTex;
			else if (Equals(recDir, 4))
				this.guiTexture.texture=slowTex;
			yield return new WaitForSeconds( 1);
			collapsing=true;
			
		}
		
		
	}
	
	public virtual void RemoveWay (  ) 
	{
		this.guiTexture.texture=null;
		Rect inset=this.guiTexture.pixelInset;
		// Restores the full 128 px square for the next icon.
		inset.width=inset.height=128;
		this.guiTexture.pixelInset=inset;
		collapsing=false;
		ready=true;
	}
	
	public virtual void Update (  ) 
	{
		
		if (collapsing) {
			Rect inset=this.guiTexture.pixelInset;
			// From 128 px this takes about 0.32 s to drop below 5.
			inset.height-=Time.deltaTime*128*3;
			inset.width=inset.height;
			this.guiTexture.pixelInset=inset;
			if (this.guiTexture.pixelInset.width<5){
				RemoveWay ();
			}
			
		}
		
	}
	
	public virtual void Main (  ) 
	{
	}

}
