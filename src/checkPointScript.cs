/*
 * The first trigger entry plays a beep and reports checkpoint 1 or 2 to the organiser's
 * OrganiserScript. used blocks any repeats.
 */
using UnityEngine;

[System.Serializable]
public class checkPointScript : MonoBehaviour
{
	public bool used;
	public AudioClip checkBeep;
	public int checkPointNumber;
	public GameObject organiser;
	public virtual void Start()
	{
		used = false;
	}
	
	public virtual void OnTriggerEnter()
	{
		if(!(used))
		{
			audio.PlayOneShot(checkBeep);
			// Any number other than 1 is reported as checkpoint 2.
			if((checkPointNumber) == 1)
			{
				((OrganiserScript)organiser.GetComponent(typeof(OrganiserScript))).SetCheckPoint1();
			}
			else
			{
				((OrganiserScript)organiser.GetComponent(typeof(OrganiserScript))).SetCheckPoint2();
			}
			used = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
