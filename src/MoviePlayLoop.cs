/*
 * Starts the movie texture on one of this renderer's materials, looping or not.
 */
using UnityEngine;

public class MoviePlayLoop : MonoBehaviour
{
	public int MaterialID;
	public bool LoopFlag = true;
	
	void Start ()
    {
		// A MaterialID past the end of the material list falls back to the first material.
		if (MaterialID >= this.GetComponent<Renderer> ().materials.Length)
			MaterialID = 0;
		
		MovieTexture movie = (MovieTexture)this.GetComponent<Renderer> ().materials [MaterialID].mainTexture;
		
		movie.loop = LoopFlag;
		movie.Play ();
	}
}
