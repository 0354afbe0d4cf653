/*
 * Hides the system cursor and draws yourCursor centred on the mouse in each GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class customCursor : MonoBehaviour
{
	public Texture2D yourCursor;
	public customCursor()
	{
		cursorSizeX = 16;
		cursorSizeY = 16;
	}
	
	public virtual void Start()
	{
		Screen.showCursor = false;
	}
	
	public virtual void OnGUI()
	{
		// Integer halving centres the image: at the default size of 16, it is drawn 8 pixels up
		// and left of the pointer.
		GUI.DrawTexture(new Rect((((Event.current.mousePosition.x) - ((cursorSizeX) / 2))), (((Event.current.mousePosition.y) - ((cursorSizeY) / 2))), cursorSizeX, cursorSizeY), yourCursor);
	}
	
	public virtual void Main()
	{
	}
	public int cursorSizeX;
	public int cursorSizeY;
}
