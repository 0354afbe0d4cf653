/*
 * After 3 seconds, finds the object named "GUItex" and sets its GUITexture to the texture loaded
 * from the given asset path.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadAssetAtPath : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return (new WaitForSeconds(3));
		GameObject gui = GameObject.Find("GUItex");
		gui.guiTexture.texture = (Texture)Resources.LoadAssetAtPath("Assets/Scripts/machineGunGui.gif", typeof(Texture2D));
	}
	
	public virtual void Main()
	{
	}
}
