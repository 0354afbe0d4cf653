using UnityEngine;

public class frameRateSetterScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// -1 tells Unity to use the platform's default frame rate.
		Application.targetFrameRate = -1;
	}
}
