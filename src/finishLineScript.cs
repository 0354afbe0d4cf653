/*
 * A trigger entry starts the end-of-race summary. If the entering object's root is tagged Player,
 * it also stops the timer and pins the car's wheels through carCustomise.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class finishLineScript : MonoBehaviour
{
	public GameObject timeKeeper;
	public GameObject pauseAgent;
	public virtual void OnTriggerEnter(Collider other)
	{
		// Summarise starts for any collider, not only the player.
		StartCoroutine_Auto(Summarise());
		if(other.transform.root.gameObject.tag == "Player")
		{
			((timeKeeperScript)timeKeeper.GetComponent(typeof(timeKeeperScript))).Finish();
			((carCustomise)other.transform.root.gameObject.GetComponent(typeof(carCustomise))).StartCoroutine_Auto(((carCustomise)other.transform.root.gameObject.GetComponent(typeof(carCustomise))).HoldTyres());
		}
	}
	
	public virtual IEnumerator Summarise()
	{
		yield return (new WaitForSeconds(2));
		((pauser)pauseAgent.GetComponent(typeof(pauser))).enable = false;
		Time.timeScale = 0.1f;
		((timeKeeperScript)timeKeeper.GetComponent(typeof(timeKeeperScript))).ShowSummary();
	}
	
	public virtual void Main()
	{
	}
}
