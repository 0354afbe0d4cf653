/*
 * Steps a quad's UVs through the atlas rectangles in rects. Start shows the texture's top-left
 * quarter, finds the Player after 2 seconds, and turns childCam on 6 seconds later. Five seconds
 * after that it destroys the camera's object. Main schedules change every timeDiff seconds,
 * starting after 9 seconds. Each change maps the next rectangle onto the quad. After noOfCalls
 * changes it frees the car's tyres, starts the timeKeeper's count and stops repeating.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class dynamicUVflip : MonoBehaviour
{
	public Texture2D mainTex;
	public Rect[] rects;
	public float timeDiff;
	public int currIndex;
	public Rect currRect;
	public int noOfCalls;
	public int callsMade;
	public AudioClip[] voices;
	public GameObject car;
	public bool enable;
	public GameObject timeKeeper;
	public Camera childCam;
	public virtual IEnumerator Start()
	{
		Mesh dmesh = ((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh;
		Vector3[] dvertices = dmesh.vertices;
		Vector2[] uvs = new Vector2[(dvertices).Length];
		// This reads rects at whatever currIndex holds before it is reset to 0 below.
		currRect = rects[currIndex];
		// The UV corners go to vertices 3, 0, 1 and 2 as bottom-left, bottom-right, top-right and
		// top-left, so the mesh needs at least four vertices in that order.
		uvs[3] = new Vector2(0, 0.5f);
		uvs[0] = new Vector2(0.5f, 0.5f);
		uvs[1] = new Vector2(0.5f, 1);
		uvs[2] = new Vector2(0, 1);
		dmesh.uv = uvs;
		childCam.enabled = false;
		enable = false;
		currIndex = 0;
		callsMade = 0;
		yield return (new WaitForSeconds(2));
		car = GameObject.FindWithTag("Player");
		yield return (new WaitForSeconds(6));
		childCam.enabled = true;
		yield return (new WaitForSeconds(5));
		Destroy(childCam.gameObject);
	}
	
	public virtual void change()
	{
		callsMade += 1;
		Mesh mesh = ((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh;
		Vector3[] vertices = mesh.vertices;
		Vector2[] uvs = new Vector2[(vertices).Length];
		currRect = rects[currIndex];
		// For rect (0.5, 0, 0.5, 0.5) the corners become (0.5,0), (1,0), (1,0.5) and (0.5,0.5).
		uvs[3] = new Vector2(currRect.x, currRect.y);
		uvs[0] = new Vector2((currRect.x) + (currRect.width), currRect.y);
		uvs[1] = new Vector2((currRect.x) + (currRect.width), (currRect.y) + (currRect.height));
		uvs[2] = new Vector2(currRect.x, (currRect.y) + (currRect.height));
		mesh.uv = uvs;
		currIndex += 1;
		// currIndex grows by one each call, so rects must hold at least noOfCalls entries.
		if((callsMade) == noOfCalls)
		{
			LetGo();
			((timeKeeperScript)timeKeeper.GetComponent(typeof(timeKeeperScript))).keepCount = true;
			CancelInvoke("change");
		}
	}
	
	public virtual void LetGo()
	{
		// car stays null until Start finds the Player, so freeing is skipped before then.
		if(car)
		{
			((carCustomise)car.GetComponent(typeof(carCustomise))).FreeTyres();
		}
	}
	
	public virtual void Main()
	{
		InvokeRepeating("change", 9, timeDiff);
	}
}
