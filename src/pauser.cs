/*
 * While enable is set, holding P freezes time, pauses audio and shows the restart and retire
 * texts. Letting go restores all of them.
 */
using UnityEngine;

[System.Serializable]
public class pauser : MonoBehaviour
{
	public bool paused;
	public GUIText restart;
	public GUIText retire;
	public bool enable;
	public virtual void Start()
	{
		paused = false;
		enable = true;
	}
	
	public virtual void Update()
	{
		if(enable)
		{
			if(Input.GetKey("p"))
			{
				Time.timeScale = 0;
				AudioListener.pause = true;
				restart.enabled = true;
				retire.enabled = true;
			}
			else
			{
				// This branch runs every frame the key is up, so any other timeScale setting is
				// overwritten while enable is true.
				Time.timeScale = 1;
				AudioListener.pause = false;
				restart.enabled = false;
				retire.enabled = false;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
