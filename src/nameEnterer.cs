/*
 * When clicked, saves the nameField's pName under the "PlayerName" preference, waits two seconds,
 * then loads scene 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class nameEnterer : MonoBehaviour
{
	public Transform nameTXT;
	public virtual IEnumerator OnMouseDown()
	{
		PlayerPrefs.SetString("PlayerName", ((nameField)nameTXT.GetComponent(typeof(nameField))).pName);
		yield return (new WaitForSeconds(2));
		Application.LoadLevel(0);
	}
	
	public virtual void Main()
	{
	}
}
