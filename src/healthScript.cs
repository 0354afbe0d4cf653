/*
 * Keeps one static health value that Start resets to 100. Each decreaseHealth call takes away 10,
 * and at 0 or below the "abcnext" level is loaded.
 */
using UnityEngine;

[System.Serializable]
public class healthScript : MonoBehaviour
{
	[System.NonSerialized]
	public  static int HEALTH;
	public virtual void Start()
	{
		HEALTH = 100;
	}
	
	public virtual void decreaseHealth()
	{
		HEALTH -= 10;
		if((HEALTH) <= 0)
		{
			Application.LoadLevel("abcnext");
		}
	}
	
	public virtual void Main()
	{
	}
}
