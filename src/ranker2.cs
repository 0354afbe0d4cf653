using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class ranker2 : MonoBehaviour {
	/// <summary>
	/// Both arrays are kept in the same order, sorted by distance from small to large.
	/// </summary>
	public string[] candidateNames;
	public int candReg;
	public float[] candidateDist;
	
	public virtual void Start () 
	{
		candReg=0;
	}
	
	/// <summary>
	/// Adds a name with a placeholder of 100000, so any real distance sorts ahead of it.
	/// </summary>
	public virtual void RegisterCandidates ( object recName ) 
	{
		candidateNames[candReg]=(string)recName;
		candidateDist[candReg]=100000f;
		candReg++;
	}
	
	/// <summary>
	/// The shift writes index candReg, so both arrays need room for at least candReg + 1 entries.
	/// </summary>
	public virtual void UpdateCandidates ( object recName ,  float recDistleft ) 
	{
		for ( int i=0; i<candReg; i++) {
			if (candidateDist[i]>recDistleft){
				// Moves the later entries up by one to open slot i, up to the name's old entry where it
				// lies after i, which is overwritten, else up to candReg.
				int end=System.Array.IndexOf(candidateNames, recName, i, candReg-i);
				for ( int t=(end<0 ? candReg : end); t>i; t--) {
					candidateDist[t]=candidateDist[t-1];
					candidateNames[t]=candidateNames[t-1];
				}
				candidateDist[i]=recDistleft;
				candidateNames[i]=(string)recName;
				break;
			}
		}
	}
	
	public virtual void Main (  ) 
	{
	}

}
