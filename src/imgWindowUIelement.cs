/*
 * Picks one of three tracks, each with a name and three preview images from grp1 to grp3. Next and
 * Previous wrap trackIndex between 0 and 2, reload the images and show the next one. Main repeats
 * SetAlpha every 0.02 seconds, and the fade it drives brings in the next image of the current
 * track each time it nears zero. Report returns the chosen track.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class imgWindowUIelement : MonoBehaviour
{
	public int trackIndex;
	public int maxTrackIndex;
	public AudioClip clickSound;
	public AudioClip failSound;
	public Texture2D[] grp1;
	public Texture2D[] grp2;
	public Texture2D[] grp3;
	public string[] names;
	public GameObject nameUI;
	public Texture2D[] currentImages;
	public int currentImageIndex;
	public float alphaDelay;
	public bool busyChanging;
	public virtual void Start()
	{
		trackIndex = 0;
		// The material starts fully transparent until SetAlpha runs.
		Color col = this.renderer.material.color;
		col.a = 0;
		this.renderer.material.color = col;
		currentImageIndex = 0;
		SetCurrentImages(0);
		return;
	}
	
	public virtual void Next()
	{
		if(trackIndex == 2)
		{
			trackIndex = 0;
		}
		else
		{
			trackIndex += 1;
		}
		SetCurrentImages(trackIndex);
		StartCoroutine_Auto(SetImg());
		return;
	}
	
	public virtual void Previous()
	{
		if(trackIndex == 0)
		{
			trackIndex = 2;
		}
		else
		{
			trackIndex -= 1;
		}
		SetCurrentImages(trackIndex);
		StartCoroutine_Auto(SetImg());
		return;
	}
	
	/// <summary>
	/// Any value other than 0 or 1 picks grp3. currentImages and every group need at least three
	/// slots.
	/// </summary>
	public virtual void SetCurrentImages(int rec)
	{
		if(rec == 0)
		{
			currentImages[0] = grp1[0];
			currentImages[1] = grp1[1];
			currentImages[2] = grp1[2];
		}
		else if(rec == 1)
		{
			currentImages[0] = grp2[0];
			currentImages[1] = grp2[1];
			currentImages[2] = grp2[2];
		}
		else
		{
			currentImages[0] = grp3[0];
			currentImages[1] = grp3[1];
			currentImages[2] = grp3[2];
		}
		((TextMesh)nameUI.GetComponent(typeof(TextMesh))).text = names[trackIndex];
		return;
	}
	
	public virtual void SetAlpha()
	{
		// tan² is near zero close to each multiple of pi, about every 3.14 seconds; at Time.time
		// 0.05 alpha is about 0.0025, below the 0.01 threshold, so the image changes.
		float alpha = Mathf.Abs(Mathf.Pow(Mathf.Tan(Time.time), 2));
		Color col = this.renderer.material.color;
		col.a = alpha;
		this.renderer.material.color = col;
		if(!(this.renderer.material.color.a >= 0.01f))
		{
			StartCoroutine_Auto(SetImg());
		}
		return;
	}
	
	public virtual IEnumerator SetImg()
	{
		// Alpha stays under 0.01 for about 0.2 seconds, so this guard allows only one change per
		// 0.1 seconds instead of one per call.
		if(!(busyChanging))
		{
			busyChanging = true;
			if(currentImageIndex == 2)
			{
				currentImageIndex = 0;
			}
			else
			{
				currentImageIndex += 1;
			}
			this.renderer.material.mainTexture = currentImages[currentImageIndex];
			yield return (new WaitForSeconds(0.1f));
			busyChanging = false;
		}
	}
	
	public virtual int Report()
	{
		return trackIndex;
	}
	
	public virtual void Main()
	{
		InvokeRepeating("SetAlpha", 0, 0.02f);
		return;
	}
}
