/*
 * Shows the end-of-race result panel when a collider enters this trigger. Start hides the panel.
 * OnTriggerEnter runs as a coroutine: it holds the car, swaps the HUD for the panel and collects
 * the time, checkpoint splits and victory flag from the OrganiserScript on Organiser. After a
 * pause it slows the game and fills in the texts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FinishLineScriptNew : MonoBehaviour
{
	public GUITexture bg;
	public GUITexture tryHIgh;
	public GUITexture contHigh;
	public GUIText retry;
	public GUIText cont;
	public GUIText header;
	public GUIText taken;
	public GUIText c1;
	public GUIText c2;
	public GUIText ttb;
	
	public GUIText[] everyText;
	public GUITexture[] everyTexture;
	
	public Speedo speedometer;
	
	public virtual void  Start ()
	{
		bg.enabled = taken.enabled = c1.enabled = c2.enabled = ttb.enabled = retry.enabled = tryHIgh.enabled = contHigh.enabled = cont.enabled = header.enabled = false;
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		((carCustomise)other.transform.root.gameObject.GetComponent(typeof(carCustomise))).HoldForever ();
		for (var a = 0; a < everyText.Length; a++)
			everyText[a].enabled = false;
		
		for (var a = 0; a < everyTexture.Length; a++)
			everyTexture[a].enabled = false;
		
		speedometer.enabled = false;
		
		// Runs after both loops, so a panel element also listed in everyText or everyTexture ends
		// up visible.
		bg.enabled = taken.enabled = c1.enabled = c2.enabled = ttb.enabled = retry.enabled = tryHIgh.enabled = contHigh.enabled = cont.enabled = header.enabled = true;
		OrganiserScript organiser = (OrganiserScript)GameObject.Find("Organiser").GetComponent("OrganiserScript");
		string time = organiser.StopRace();
		string cp1 = organiser.GiveCP1();
		string cp2 = organiser.GiveCP2();
		bool vic = organiser.GiveVictory();
		// WaitForSeconds counts scaled time, so this one second passes before the scale drops to
		// 0.1; meanwhile the panel shows its previous text.
		yield return new WaitForSeconds(1);
	  Time.timeScale = 0.1F;bg.enabled = true;
		taken.text = "TImE taKen - " + time;
		c1.text = "cHecKpoInt 1 - " + cp1;
		c2.text = "cHecKpoInt 2 - " + cp2;
		if (vic == true)
			ttb.text = "You beat the high score!!!";
		else
			ttb.text = "You didn't beat the high score...";
	}

	
	public virtual void Main ()
	{
	}
	
}
