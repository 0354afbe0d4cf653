/*
 * An image carousel in which display and infoParent share imageIndex, so infoParent needs an entry
 * for each image. A step hides the old info panel, moves the index, shows the new texture and info
 * panel and plays a click. At either end it plays the deny sound instead.
 */
using UnityEngine;

[System.Serializable]
public class windowGUI : MonoBehaviour
{
	public Texture2D[] display;
	public int imageIndex;
	
	public GameObject[] infoParent;
	
	public AudioClip clickEffectSfx;
	public AudioClip clickDenySfx;
	
	public virtual void Start () 
	{
		imageIndex = 0;
		ChangeDisplay ();
	}
	
	public virtual void ChangeDisplay ()
	{
		guiTexture.texture = display[imageIndex];
		CallInfoShow ();
	}
	
	public virtual void NextImage ()
	{
		// Steps up to the last image of display.
		if (imageIndex < display.Length - 1)
		{
			// Must run before imageIndex changes, because CallInfoHide acts on the panel at the
			// current index.
			CallInfoHide ();
			imageIndex = imageIndex + 1;
			ChangeDisplay ();
			audio.PlayOneShot (clickEffectSfx);
		}
		else
			audio.PlayOneShot (clickDenySfx);
	}
	
	public virtual void PreviousImage ()
	{	
		if (imageIndex > 0)
		{
			CallInfoHide ();
			imageIndex = imageIndex - 1;
			ChangeDisplay ();
			audio.PlayOneShot (clickEffectSfx);
		}
		else
			audio.PlayOneShot (clickDenySfx);
	}
	
	public virtual void CallInfoShow ()
	{
		((infoParentGUI)infoParent[imageIndex].GetComponent(typeof(infoParentGUI))).ShowInfo();
	}
	
	public virtual void CallInfoHide ()
	{
		((infoParentGUI)infoParent[imageIndex].GetComponent(typeof(infoParentGUI))).HideInfo();
	}
	
	public virtual void Main ()
	{
	}
	
}
