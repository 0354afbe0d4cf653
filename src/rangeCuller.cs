using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class rangeCuller : MonoBehaviour
{
	public float lowRange;
	public float midRange;
	public float treeCull;
	public float treeBGcull;
	public virtual void Start()
	{
		// Layers 8 to 11 get the four configured distances; the other layers stay 0, which makes
		// them use the camera's far clip plane.
		float[] distances = new float[32];
		distances[8] = lowRange;
		distances[9] = midRange;
		distances[10] = treeCull;
		distances[11] = treeBGcull;
		this.camera.layerCullDistances = distances;
	}
	
	public virtual void Main()
	{
	}
}
