/*
 * A clickable numeric setting that drives the master audio volume. Update eases the scale up while
 * hovered and back otherwise. Each click steps val through 0..maxVal, relabels the TextMesh, moves
 * the collider and sets AudioListener.volume.
 */
using UnityEngine;

[System.Serializable]
public class NumericValueUI : MonoBehaviour
{
	public int val;
	public int maxVal;
	public float finalSize;
	public float iniSize;
	public bool enlarge;
	public float rate;
	
	public virtual void  Start ()
	{
		// Only the x scale is recorded, and Update applies it to both x and y.
		iniSize = transform.localScale.x;
		enlarge = false;
		
		AudioListener.volume = 0.6F;
	}
	
	public virtual void  Update ()
	{
		Vector3 scale = transform.localScale;
		if (enlarge == true)
		{
			scale.x = Mathf.Lerp (scale.x, finalSize, rate);
			scale.y = Mathf.Lerp (scale.y, finalSize, rate);
		}
		else
		{
			scale.x = Mathf.Lerp (scale.x, iniSize, rate);
			scale.y = Mathf.Lerp (scale.y, iniSize, rate);
		}
		transform.localScale = scale;
	}
	
	public virtual void  OnMouseEnter ()
	{
		enlarge = true;
	}
	
	public virtual void  OnMouseExit ()
	{
		enlarge = false;
	}
	
	public virtual void  OnMouseDown ()
	{
		// Wraps to 0 after maxVal; at 0 the label reads Mute and the collider centre moves to x 3
		// instead of 0.75.
		if (val != maxVal)
			val += 1;
		else
		    val = 0;
		
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = val.ToString ();
		
		if (val == 0)
		{
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = "Mute";
			((BoxCollider)GetComponent(typeof(BoxCollider))).center = new Vector3 (3, -0.88F, 0);
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3 (6, 1.77F, 0);
		}
		else
		{
			((BoxCollider)GetComponent(typeof(BoxCollider))).center = new Vector3 (0.75F, -0.88F, 0);
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3 (6, 1.77F, 0);
		}
			
		
		// Integer division happens before the float conversion, so val 3 and maxVal 4 give 75 and
		// a volume of 0.75.
		float calc = (val*100)/maxVal;
		AudioListener.volume = calc/100;
	}
	
	public virtual int Report ()
	{
		return val;
	}
	
	public virtual void Main ()
	{
	}
	
}
