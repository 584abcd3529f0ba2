/*
 * Uses the same sprite-sheet cell calculation as a frame animation. It runs once in Start, so the
 * first cell shows before any physics step, and then in every FixedUpdate, so frames advance at
 * the fixed physics rate rather than the render rate.
 */
using UnityEngine;

public class TileScript2 : MonoBehaviour 
{
	public int numberOfFrames;
	public int StartFrame;
	public int currentframe;
	public float numberOfColumns;
	public float numberOfRows;
	public float framesPerSecond=10;
	// Use this for initialization
	void Start()
	{
		currentframe=(int)((Time.time*framesPerSecond)%numberOfFrames)+StartFrame;
		
		
		Vector2 size= new Vector2((float)(1.0/numberOfColumns),(float)(1.0/numberOfRows));
		
		int indexX= (int)(currentframe%numberOfColumns);
		// Dividing by the float column count and then casting truncates the result: frame 5 in 4
		// columns gives 1.25, which becomes row 1.
		int indexY= (int)(currentframe/numberOfColumns);
		
		Vector2 offset= new Vector2(indexX*size.x, 1.0f-size.y-indexY*size.y);
		
		renderer.material.SetTextureOffset("_MainTex",offset);
		renderer.material.SetTextureScale("_MainTex",size);
	
	}
	// Update is called once per frame
	void FixedUpdate()
	{
		currentframe=(int)((Time.time*framesPerSecond)%numberOfFrames)+StartFrame;
		
		
		Vector2 size= new Vector2((float)(1.0/numberOfColumns),(float)(1.0/numberOfRows));
		
		int indexX= (int)(currentframe%numberOfColumns);
		int indexY= (int)(currentframe/numberOfColumns);
		
		Vector2 offset= new Vector2(indexX*size.x, 1.0f-size.y-indexY*size.y);
		
		renderer.material.SetTextureOffset("_MainTex",offset);
		renderer.material.SetTextureScale("_MainTex",size);
	}
}
