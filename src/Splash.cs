/*
 * Runs the splash screen and the loading bar. The Start coroutine sets a series of flags on a
 * timer: after 2 seconds the logo starts to darken, a second later the banner appears and
 * brightens, and 3 seconds after that both are hidden and loading is allowed. Update reads these
 * flags each frame and eases colours toward their targets. It also turns Application.streamedBytes
 * into a percentage for the text and the bar width. Once progress, the canLoad flag and streaming
 * of level 1 all allow it, it loads the menu.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

  public GUITexture loadBar;
  public GUIText loadText;
  public GUITexture logo;
  public GUITexture banner;

  public float done = 0;
  public float percent = 0;

  public bool canBlack = false;
  public bool canLoad = false;
  public bool canFade =false;
  public bool bringUp = false;
  public bool bringDown = false;

  // Use this for initialization
  IEnumerator Start () {
    
    done = 0;
    percent =0;

    canBlack = false;
    canLoad = false;
    canFade = false;
    bringUp = false;
    bringDown = false;

    // The bar starts with zero width, and Update widens it as bytes stream in.
    Rect inset = loadBar.pixelInset;
    inset.width = 0;
    loadBar.pixelInset = inset;
    yield return new WaitForSeconds(2);
    
    canBlack = true;
    yield return new WaitForSeconds(1);

    banner.enabled = true;
    bringUp = true;

    yield return new WaitForSeconds(3);
    banner.enabled = false;
    logo.enabled = false;
    canLoad = true;
  }
  
  
  // Update is called once per frame
  void Update () 
  {
    
    if (canBlack)
    {
      Color logoColor = logo.color;
      // Each frame moves the channel 6% of the remaining way to black, so 1 becomes 0.94 and then
      // about 0.884.
      logoColor.r =  Mathf.Lerp(logoColor.r, 0, 0.06f);
      logoColor.g =  Mathf.Lerp(logoColor.g, 0, 0.06f);
      logoColor.b =  Mathf.Lerp(logoColor.b, 0, 0.06f);
      logo.color = logoColor;
    }
	  
    if(canFade)
    {
      Color logoColor = logo.color;
      logoColor.a = Mathf.Lerp(logoColor.a, 0, 0.06f);
      logo.color = logoColor;
    }
	
    if(bringUp)
    {
      Color bannerColor = banner.color;
      bannerColor.r = Mathf.Lerp(bannerColor.r, 0.5f, 0.06f);
      bannerColor.g = Mathf.Lerp(bannerColor.g, 0.5f, 0.06f);
      bannerColor.b = Mathf.Lerp(bannerColor.b, 0.5f, 0.06f);
      banner.color = bannerColor;

      // Lerp only approaches 0.5 and never quite reaches it, so a threshold just below 0.5 is
      // needed to switch to bringDown.
      if(banner.color.r > 0.497f)
      {
	bringDown = true;
	bringUp = false;
      }
    }
    
    if(bringDown)
    {
      Color bannerColor = banner.color;
      bannerColor.r =  Mathf.Lerp(bannerColor.r, 0, 0.06f);
      bannerColor.g =  Mathf.Lerp(bannerColor.g, 0, 0.06f);
      bannerColor.b =  Mathf.Lerp(bannerColor.b, 0, 0.06f);
      banner.color = bannerColor;
    }
    for(int compensator=0; compensator < 5; compensator++)
    {
      done = Application.streamedBytes;
      // Example: 9052000 streamed bytes gives 50 percent and a bar 305 pixels wide, at 6.1 pixels
      // per percent.
      percent = ((done/18104000)*100);
      loadText.text = "... " + Mathf.RoundToInt(percent)+ " %";
      
      
      Rect inset = loadBar.pixelInset;
      inset.width = percent*6.1f;
      loadBar.pixelInset = inset;
      
      // All three must hold: progress of at least 99.5, the Start sequence finished, and level 1
      // able to load.
      if(percent >= 99.5f && canLoad == true && Application.CanStreamedLevelBeLoaded(1)==true)
      {
      Debug.Log(done+":"+percent+":");
	Application.LoadLevel("menu");
      }
    }
  }
}
