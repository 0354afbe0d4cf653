/*
 * A clickable text option that steps through str, wrapping back to the first entry, and sets the
 * render quality level from the chosen entry. While the pointer hovers, Update eases the x and y
 * scale toward finalSize, and otherwise back toward the starting x scale. Report returns the entry
 * currently shown.
 */
using UnityEngine;

public class StringValueUI : MonoBehaviour {

  public string[] str;
  public int index, maxIndex;
  public bool enlarge;
  public float iniSize, finalSize, rate;


  // Use this for initialization
  void Start () {
    index = 0;
    // Last valid index; OnMouseDown wraps back to 0 after reaching it.
    maxIndex = str.Length-1;
    iniSize = transform.localScale.x;
    enlarge = false;
  }
  
  
  // Update is called once per frame
  void Update () 
    {
    Vector3 scale = transform.localScale;
    if(enlarge)
      {
	scale.x = Mathf.Lerp(scale.x,finalSize, rate);
	scale.y = Mathf.Lerp(scale.y,finalSize, rate);
      }
    else
      {
	scale.x = Mathf.Lerp(scale.x,iniSize, rate);
	scale.y = Mathf.Lerp(scale.y,iniSize, rate);
      }
    transform.localScale = scale;
  }
  
  void OnMouseEnter()
  {
    enlarge = true;
  }
  
  void OnMouseExit()
  {
    enlarge = false;
  }
  
  
  void OnMouseDown()
  {
    if(index != maxIndex)
      index++;
    else index = 0;

    ((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).text = str[index];

    Debug.Log(str[index].ToString());

    // Only the exact string "med" selects quality level 1; every other entry selects level 0.
    if(str[index] == "med")
      QualitySettings.SetQualityLevel(1, true);
    else	QualitySettings.SetQualityLevel(0, true);
    Debug.Log((QualitySettings.GetQualityLevel()).ToString());
  }
  
  public string Report()
  {
    return str[index];
  }
}
