/*
 * A race timer. Update adds up the time while keepCount is true and splits it into minutes and
 * seconds. The checkpoint coroutines and Finish copy those values, and ShowSummary displays them
 * with an average speed that CalcAvgSpeed samples from the player's car. Main starts the sampling
 * at 2.5 s and the display at 4 s, after Start finds the car at 2 s, so the first sample has a car
 * to read.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class timeKeeperScript : MonoBehaviour {
	public bool keepCount ;
	public float timePassed;
	public int mins, seconds;
	public GUIText cpTag, cpTime, minShow, secShow;
	public int checkPoint1Min, checkPoint1Sec;
	public int checkPoint2Min, checkPoint2Sec;
	public float finishMin, finishSec;
	public GameObject car; 
	public int avgSpeedEvents;
	public float speedSums, avgSpeed;
	public GUIText cp1,cp2,status,avgSpeedTag,timePassedTag,retry,retire;
	
	
	public virtual  IEnumerator Start (  ) 
	{
		keepCount=false;
		// Chained assignment zeroes all counters, with the int 0 widened into the float speedSums.
		speedSums=avgSpeedEvents=mins=seconds=(int)(timePassed=0);
		seconds=mins=(int)(timePassed=0);
		timePassed=0;
		yield return new WaitForSeconds( 2);
		car=GameObject.FindWithTag("Player");
	
	}
	
	public virtual void Update (  )
	{
		if ( keepCount ){
			timePassed+=Time.deltaTime;
			// Example: timePassed 135.7 gives mins 2 and seconds 15.
			mins=(int)Mathf.Abs (timePassed/60);
			seconds=(int)Mathf.Abs (timePassed-mins*60);
			
		}
	}
	
	public virtual IEnumerator  SetCheckPoint1 (  ) 
	{
		// Copies whatever the timer shows right now, then shows the labels for 2 seconds.
		checkPoint1Min=mins;
		checkPoint1Sec=seconds;
		this.cpTag.enabled= this.cpTime.enabled=true;
		cpTag.text="CP1 - : ";
		cpTime.text=mins.ToString() +" : "+ seconds.ToString ();
		yield return new WaitForSeconds( 2);
		this.cpTag.enabled= this.cpTime.enabled=false;
	}
	
	public virtual IEnumerator  SetCheckPoint2 (  ) 
	{
		checkPoint2Min=mins;
		checkPoint2Sec=seconds;
		this.cpTag.enabled= this.cpTime.enabled=true;
		cpTag.text="CP2 - ";
		cpTime.text=mins.ToString() +" : "+ seconds.ToString ();
		yield return new WaitForSeconds( 2);
		this.cpTag.enabled= this.cpTime.enabled=false;
	}
	
	public virtual void Finish (  ) 
	{
		Debug.Log("finish");
		finishMin=mins;
		finishSec=seconds;
	}
	
	public virtual void CalcAvgSpeed (  ) 
	{
		speedSums+=car.rigidbody.velocity.magnitude;
		avgSpeedEvents++;
		// Rounds to a whole number before storing; sums of 101 over 4 samples give 25.
		avgSpeed=Mathf.RoundToInt (speedSums / avgSpeedEvents);
	}
	
	public virtual void ShowSummary (  ) 
	{
		// Shows only values already stored, so Finish and the checkpoints must run first for real
		// numbers.
		this.timePassedTag.enabled=true;
		timePassedTag.text="TIME TAKEN - " + finishMin.ToString ()+" : "+finishSec.ToString ();
		this.avgSpeedTag.enabled=true;
		avgSpeedTag.text="AVERAGE SPEED - "+ avgSpeed.ToString () + "  Kmph  ";
		this.retry.enabled=this.retire.enabled=this.status.enabled=true;
		//show cps
		this.cp1.enabled=true;
		cp1.text="CHECKPOINT1 - "+ checkPoint1Min.ToString () +" : "+checkPoint1Sec.ToString();
		this.cp2.enabled=true;
		cp2.text="CHECKPOINT2 - "+checkPoint2Min.ToString () +" : "+checkPoint2Sec.ToString ();
		
	}
	
	public virtual void ShowTime (  ) 
	{
		minShow.text=mins.ToString ();
		secShow.text=seconds.ToString();
	}
	
	public virtual void Main (  ) 
	{
		InvokeRepeating ( "CalcAvgSpeed", 2.5f, 1);
		InvokeRepeating ( "ShowTime", 4, 1);
	}

}
