/*
 * Cycles through noOfTyres tyre choices on each click. It stores the choice in the carManScript
 * field picked by controlName and gives each listed renderer the matching material.
 */
using UnityEngine;

[System.Serializable]
public class tyreToggler : MonoBehaviour
{
	public int tyre;
	public int noOfTyres;
	public GameObject controlAgent;
	public Renderer[] controlTyres;
	public Material[] tyreMaterials;
	public string controlName;
	
	public virtual void Start ()
	{
		tyre = 0;
		SetTyre ();
	}
	public virtual void OnMouseDown ()
	{
		// With noOfTyres 3, successive clicks from 0 give 1, 2, 0, 1.
		if (tyre != noOfTyres - 1)
		{
			tyre = tyre + 1;
			SetTyre();
		}
		else
		{
			tyre = 0;
			SetTyre ();
		}
	}
	
	public virtual void SetTyre ()
	{
		// Other names store nothing, but the material is still applied below.
		switch (controlName)
		{
			case "focusTyre":
				((carManScript)controlAgent.GetComponent(typeof(carManScript))).focusTyre = tyre;
			break;
			
			case "celicaTyre":
				((carManScript)controlAgent.GetComponent(typeof(carManScript))).celicaTyre = tyre;
			break;
		}
		
		for (var a = 0; a < controlTyres.Length; a++)
		{
			controlTyres[a].material = tyreMaterials[tyre];
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
