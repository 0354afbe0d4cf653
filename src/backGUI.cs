using UnityEngine;

/// <summary>
/// The back button among a parentGUI's children: shown while its level is up, and a click hands
/// control back to the previous level.
/// </summary>
[System.Serializable]
public class backGUI : MonoBehaviour
{
	public virtual void Stand ()
	{
		guiTexture.enabled = false;
	}
	
	public virtual void Busy ()
	{
		guiTexture.enabled = true;
	}
	
	public virtual void Appear ()
	{
		guiTexture.enabled = true;
	}
	
	public virtual void OnMouseDown ()
	{
		((parentGUI)transform.parent.gameObject.GetComponent(typeof(parentGUI))).HideAllChildren();
	}
	
	public virtual void Main ()
	{
	}
	
}
