/*
 * Animates one GUITexture panel between two pixel rectangles. Clicks and parentGUI calls only set
 * myState. Update then eases pixelInset toward the target each frame and snaps to idle within 3
 * pixels, or just shows or hides the texture when justToggle is set. Reaching busyRect makes
 * myBack go busy. Reaching standby after a click makes nextParent bring its children in.
 */
using UnityEngine;

/// <summary>
/// Sliding GUI panel with two target rects: busy shows it in place, standby moves it out and, after
/// a click on it, passes control to nextParent's children.
/// </summary>
[System.Serializable]
public class elementGUI : MonoBehaviour
{
	public Rect busyRect;
	public Rect standbyRect;
		
	public bool nothingBeyond;
	public bool link;
	public string nextScene;
	
	public bool justToggle;
	
	public bool beenClicked;
		
	public GameObject myBack;
	public float moveRate;
	
	public int childIndex;
	
	public GameObject nextParent;
	
	public state myState;
	
	public virtual void Start ()
	{
		myState = state.idle;
		beenClicked = false;
	}
	
	public virtual void OnMouseDown ()
	{
        // nothingBeyond ignores the click entirely; link loads nextScene by name instead of
        // animating.
        if (!nothingBeyond)
			if (!link)
			{
				// Kept until the standby move ends, so only the clicked panel opens nextParent,
				// not siblings sent to standby through parentGUI.
				beenClicked = true;
       		 	Stand();
			}
			else
				Application.LoadLevel(nextScene);
	}
	
	public virtual void Stand ()
	{
		myState = state.standingby;
	}
	
	public virtual void Busy ()
	{
		myState = state.busying;
	}
	
	public virtual void Update()
	{
		if (myState == state.busying)
		{
			if (justToggle)
			{
				guiTexture.enabled = true;
             	((backGUI)myBack.GetComponent(typeof(backGUI))).Busy();
				myState = state.idle;
			}
			else
			{
				Rect inset = guiTexture.pixelInset;
				// t = deltaTime*moveRate closes a share of the remaining gap each frame: 0.02 s at
				// moveRate 5 covers 10%, so the panel slows near the target.
				inset.x = Mathf.Lerp (inset.x, busyRect.x, Time.deltaTime*moveRate);
				inset.y = Mathf.Lerp (inset.y, busyRect.y, Time.deltaTime*moveRate);
				inset.width = Mathf.Lerp (inset.width, busyRect.width, Time.deltaTime*moveRate);
				inset.height = Mathf.Lerp (inset.height, busyRect.height, Time.deltaTime*moveRate);
				guiTexture.pixelInset = inset;
				
				// Only x and y are tested: an inset at (102, 198) against (100, 200) is 2.83
				// pixels away, so it snaps to the whole rect, width and height included.
				if (Mathf.Abs(Mathf.Sqrt ((guiTexture.pixelInset.x - busyRect.x)*(guiTexture.pixelInset.x - busyRect.x) + (guiTexture.pixelInset.y - busyRect.y)*(guiTexture.pixelInset.y - busyRect.y))) < 3)
				{
					myState = state.idle;
					Equate (busyRect);
					((backGUI)myBack.GetComponent(typeof(backGUI))).Busy();
				}
			}
		}
		
		if (myState == state.standingby)
		{
			// myState stays standingby here, so the texture is disabled again every frame until
			// Busy is called.
			if (justToggle)
				guiTexture.enabled = false;
			else
			{
				Rect inset = guiTexture.pixelInset;
				inset.x = Mathf.Lerp (inset.x, standbyRect.x, Time.deltaTime*moveRate);
				inset.y = Mathf.Lerp (inset.y, standbyRect.y, Time.deltaTime*moveRate);
				inset.width = Mathf.Lerp (inset.width, standbyRect.width, Time.deltaTime*moveRate);
				inset.height = Mathf.Lerp (inset.height, standbyRect.height, Time.deltaTime*moveRate);
				guiTexture.pixelInset = inset;
				
				((parentGUI)transform.parent.gameObject.GetComponent(typeof(parentGUI))).HideAllButOne(childIndex);
				if (Mathf.Abs(Mathf.Sqrt ((guiTexture.pixelInset.x - standbyRect.x)*(guiTexture.pixelInset.x - standbyRect.x) + (guiTexture.pixelInset.y - standbyRect.y)*(guiTexture.pixelInset.y - standbyRect.y))) < 3)
				{
					Debug.Log ("now idle");
					myState = state.idle;
					Equate (standbyRect);
					if (beenClicked)
						((parentGUI)nextParent.GetComponent(typeof(parentGUI))).ResetAllChildren();
					beenClicked = false;
				}
			}
		}
	}
	
	public virtual void Equate (Rect rec)
	{
		Rect inset = guiTexture.pixelInset;
		inset.x = rec.x;
		inset.y = rec.y;
		inset.width = rec.width;
		inset.height = rec.height;
		guiTexture.pixelInset = inset;
	}
	
	public virtual void Vanish ()
	{
		guiTexture.enabled = false;
	}
	
	public virtual void Appear ()
	{
		guiTexture.enabled = true;
	}
	
	public virtual void Main ()
	{
	}
	
}
