/*
 * A loading screen. Once a second, UpdateBar adds up the stream progress of levels 0 to 4 into a
 * percentage, shown as text and as bar width. Near 100 it plays a sound and then loads the menu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sceneShow : MonoBehaviour {
	public GUITexture loadBar;
	public GUIText loadText;
	public float done=0, percent=0;
	public AudioClip loadSound;
	public float guiStep;
	
	
	public virtual void Start (  ) 
	{
		
		done=0;
		percent=0;
		
		Rect barInset=loadBar.pixelInset;
		barInset.width=0;
		loadBar.pixelInset=barInset;
	}
	
	public virtual IEnumerator  UpdateBar (  ) 
	{
		
		
		
		
		for ( int i=0; i<5; i++) {
			done+=Application.GetStreamProgressForLevel ( i );
			// Each level adds up to 1, so 20 per level makes five loaded levels 100; progress of
			// 1, 1 and 0.5 gives 50 and a bar width of 305 px.
			percent=done*20;
			loadText.text= "... " + Mathf.RoundToInt(percent) + " %" ;
			
			Rect barInset=loadBar.pixelInset;
			barInset.width=percent*6.1f;
			loadBar.pixelInset=barInset;
			
			
			if (percent>=99.5f){
				Debug.Log (done.ToString() + ":" +percent.ToString()+":");
				// No further run while the sound plays, so it plays and loads once.
				CancelInvoke ( "UpdateBar" );
				audio.PlayOneShot ( loadSound );
				yield return new WaitForSeconds( loadSound.length);
				Application.LoadLevel ( "menu" );
			}
		}
		
		// Resets the sum so the next run counts again from zero.
		done=0;
	}
	
	public virtual void Main (  ) 
	{
		InvokeRepeating ( "UpdateBar", 1, 1);
	}

}
