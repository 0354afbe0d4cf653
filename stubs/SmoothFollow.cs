// Stand-in for the engine package's SmoothFollow camera script: only the member src/ sets (target).
// After Update, each frame it moves its object a share of the way to the target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if (!target)
			return;
		Vector3 from = transform.position, to = target.position;
		var share = Time.deltaTime * 3;
		transform.position = new Vector3(Mathf.Lerp(from.x, to.x, share), Mathf.Lerp(from.y, to.y, share), Mathf.Lerp(from.z, to.z, share));
	}
}
