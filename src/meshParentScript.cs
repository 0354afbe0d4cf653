using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class meshParentScript : MonoBehaviour
{
	/// <summary>
	/// Waits 2.1 seconds and then adds a CombineChildren component to this game object.
	/// </summary>
	public virtual IEnumerator Start()
	{
		yield return (new WaitForSeconds(2.1f));
		this.gameObject.AddComponent(typeof(CombineChildren));
	}
	
	public virtual void Main()
	{
	}
}
