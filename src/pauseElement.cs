/*
 * Handles a clickable pause-menu item. "restart" reloads the current level, "retire" destroys each
 * named manager object it finds and loads "menuMain", and other keys do nothing.
 */
using UnityEngine;

[System.Serializable]
public class pauseElement : MonoBehaviour
{
	public string key;
	public virtual void OnMouseDown()
	{
		if(key == "restart")
		{
			// timeScale is restored first because pausing sets it to 0.
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevelName.ToString());
		}
		else if(key == "retire")
		{
			Time.timeScale = 1;
			if(GameObject.Find("carMan"))
			{
				Destroy(GameObject.Find("carMan"));
			}
			if(GameObject.Find("soundMan"))
			{
				Destroy(GameObject.Find("soundMan"));
			}
			if(GameObject.Find("raceMan"))
			{
				Destroy(GameObject.Find("raceMan"));
			}
			if(GameObject.Find("videoMan"))
			{
				Destroy(GameObject.Find("videoMan"));
			}
			if(GameObject.Find("zzSTART"))
			{
				Destroy(GameObject.Find("zzSTART"));
			}
			Application.LoadLevel("menuMain");
		}
	}
	
	public virtual void Main()
	{
	}
}
