/*
 * A car picker that cycles carIndex and shows the matching image and name. RaceManagerScript3
 * reads the index through Report and later passes it to the race scene as the car number.
 */
using UnityEngine;

public class carWindowUIelement : MonoBehaviour {

	public int carIndex;

	public Texture2D[] carImages;

	public string[] carNames;
	
	public GameObject nameSpace;

	// Use this for initialization
	void Start () 
	{
		carIndex = 0;

		renderer.material.mainTexture = carImages [carIndex];

		nameSpace.GetComponent<TextMesh> ().text = carNames [carIndex];
	}

	public void Next()
	{
		// Wrapping is fixed at index 2, so carImages and carNames need at least three entries;
		// Next from 2 gives 0.
		if (carIndex == 2)
						carIndex = 0;
		    else
			carIndex++;

		renderer.material.mainTexture = carImages [carIndex];

		nameSpace.GetComponent<TextMesh> ().text = carNames [carIndex];
	}

	public void Previous()
	{
				if (carIndex == 0)
						carIndex = 2;
				else
						carIndex--;

		renderer.material.mainTexture = carImages [carIndex];

		nameSpace.GetComponent<TextMesh> ().text = carNames [carIndex];
	}

	public int Report()
	{
		return carIndex;
	}
}
