/*
 * When clicked, opens link in a new browser tab through the page's window.open if newTab is set,
 * otherwise with Application.OpenURL.
 */
using UnityEngine;

[System.Serializable]
public class r2dglinker : MonoBehaviour
{
	public string link;
	public bool newTab;
	public virtual void OnMouseDown()
	{
		if(newTab)
		{
			Application.ExternalCall("window.open('" + link + "','_blank')");
		}
		else
		{
			Application.OpenURL(link);
		}
		return;
	}
	
	public virtual void Main()
	{
	}
}
