/*
 * Each entry by a Player-tagged collider adds one to timesEntered and saves the count under
 * "enterd". It also costs the root object's healthScript ten health.
 */
using UnityEngine;

[System.Serializable]
public class painfullCube : MonoBehaviour
{
	public int timesEntered;
	public virtual void Start()
	{
		timesEntered = 0;
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			timesEntered += 1;
			((healthScript)other.transform.root.gameObject.GetComponent(typeof(healthScript))).decreaseHealth();
			PlayerPrefs.SetInt("enterd", timesEntered);
		}
	}
	
	public virtual void Main()
	{
	}
}
