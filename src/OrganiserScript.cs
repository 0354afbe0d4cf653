/*
 * Runs one race scene: it shows a target time for the loaded track, spawns the player's chosen car
 * and keeps a running race clock. Start is a coroutine. After half a second it reads the car
 * number from the persistent RaceManager, instantiates that car at a spawn point, and starts the
 * car's HoldTyres coroutine. Eleven and a half seconds later it sets raceStarted, and only then
 * does Update begin adding frame time. Checkpoint and StopRace calls read the shared timePassed,
 * and every time shown or returned uses the same minutes : seconds : tenths formatting.
 */
using UnityEngine;
using System.Collections;

public class OrganiserScript : MonoBehaviour {

	public GameObject[] carList;

	/// <summary>
	/// Seconds since raceStarted became true; only Update adds to it, and the checkpoint, StopRace
	/// and GiveVictory methods all read it.
	/// </summary>
	public float timePassed;
	public GUIText timePassedUI; 

	public float cp1time;
	public GUIText cp1ui;

	public float cp2time;
	public GUIText cp2ui;

	/// <summary>
	/// GiveVictory compares against this value; Start only writes ttbui's text, chosen by scene
	/// name.
	/// </summary>
	public float ttb;
	public GUIText ttbui;

	public bool raceStarted=false;
	// Use this for initialization
	IEnumerator Start () {
	raceStarted = false;
	    string trackName = Application.loadedLevelName;

	    // Scene names are compared case-sensitively, so any other name leaves ttbui's text
	    // unchanged.
	    if (trackName == "Norway"){
	      ttbui.text = "1 : 34 : 1";
	    }else if (trackName == "finland")
	    	ttbui.text = "1 : 23 : 6";
	    else if (trackName == "canyon")
	    	ttbui.text = "1 : 45 : 3";

	    yield return new WaitForSeconds (0.5f);
	    RaceManagerScript3 raceManager = (RaceManagerScript3)GameObject.Find("RaceManager").GetComponent(typeof(RaceManagerScript3));
	    int car = raceManager.GiveCarNo();

	    Transform instantiatePointXUV = GameObject.FindWithTag("instPointXUV").transform;
	    Transform instantiatePointNormal = GameObject.FindWithTag("instPointNormal").transform;
	    
	    GameObject playerCar = null;


	    // Car index 0 spawns at the instPointXUV point and every other index at instPointNormal;
	    // car must be a valid carList index.
	    if(car != 0)
	    	playerCar = (GameObject)Instantiate(carList[car], instantiatePointNormal.position, instantiatePointNormal.localRotation);
	    else
	    	playerCar = (GameObject)Instantiate(carList[car], instantiatePointXUV.position, instantiatePointXUV.localRotation);

	    ((carCustomise)playerCar.GetComponent(typeof(carCustomise))).StartCoroutine(((carCustomise)playerCar.GetComponent(typeof(carCustomise))).HoldTyres());

	    
	    // Update adds no time until this wait ends, so the clock starts 12 seconds (0.5 + 11.5)
	    // after Start begins.
	    yield return new WaitForSeconds(11.5f);
	    raceStarted = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	    if(raceStarted){
	    timePassed += Time.deltaTime;
	      // Example: 83.47 s gives min 1, sec 23, tenths floor(4.7) = 4, shown as "1 : 23 : 4".
	      double min = timePassed/60;
	      min = Mathf.FloorToInt((float)min);

	      // Seconds are not zero-padded: 65.5 s gives min 1, sec 5, tenths 5, shown as "1 : 5 :
	      // 5".
	      double sec = timePassed%60;
	      sec = Mathf.FloorToInt((float)sec);

	      double mil = timePassed - min*60 - sec;
	      mil = Mathf.FloorToInt((float)(mil*10));

	      timePassedUI.text = min + " : " + sec + " : " + mil.ToString();

	    }
	}

	public void SetCheckPoint1()
	{
	    // Snapshots the running clock; calling it again overwrites the earlier checkpoint time.
	    cp1time = timePassed;
	     double min = cp1time/60;
	      min = Mathf.FloorToInt((float)min);

	      double sec = cp1time%60;
	      sec = Mathf.FloorToInt((float)sec);

	      double mil = cp1time - min*60 - sec;
	      mil = Mathf.FloorToInt((float)(mil*10));

	      cp1ui.text = min + " : " + sec + " : " + mil.ToString();
  	}

  	public void SetCheckPoint2()
  	{
    	cp2time = timePassed;

	     double min = cp2time/60;
	      min = Mathf.FloorToInt((float)min);

	      double sec = cp2time%60;
	      sec = Mathf.FloorToInt((float)sec);

	      double mil = cp2time - min*60 - sec;
	      mil = Mathf.FloorToInt((float)(mil*10));

	      cp2ui.text = min + " : " + sec + " : " + mil.ToString();
  	}

  	public string StopRace()
  	{
	     double min = timePassed/60;
	      min = Mathf.FloorToInt((float)min);

	      double sec = timePassed%60;
	      sec = Mathf.FloorToInt((float)sec);

	      double mil = timePassed - min*60 - sec;
	      mil = Mathf.FloorToInt((float)(mil*10));
		  // Clearing the flag stops Update from adding time, so timePassed keeps the final time
		  // for GiveVictory.
		  raceStarted = false;

	      return min + " : " + sec + " : " + mil.ToString(); 
  	}

  	public string GiveCP1()
  	{
  		double min = cp1time/60;
	      min = Mathf.FloorToInt((float)min);

	      double sec = cp1time%60;
	      sec = Mathf.FloorToInt((float)sec);

	      double mil = cp1time - min*60 - sec;
	      mil = Mathf.FloorToInt((float)(mil*10));

	      return min + " : " + sec + " : " + mil.ToString();
  	}

  	public string GiveCP2()
  	{
  		double min = cp2time/60;
	      min = Mathf.FloorToInt((float)min);

	      double sec = cp2time%60;
	      sec = Mathf.FloorToInt((float)sec);

	      double mil = cp2time - min*60 - sec;
	      mil = Mathf.FloorToInt((float)(mil*10));

	      return min + " : " + sec + " : " + mil.ToString();
  	}

  	public bool GiveVictory()
  	{
  		// A time equal to ttb counts as a win.
  		return (timePassed <= ttb) ? true : false;
  	}
}
