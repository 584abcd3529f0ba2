/*
 * Plays a sprite-sheet animation each frame by moving the material's main texture offset and scale
 * onto the cell for the current frame.
 */
using UnityEngine;

public class TileScript1 : MonoBehaviour 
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
	
	}
	// Update is called once per frame
	void Update()
	{
		

		currentframe=(int)((Time.time*framesPerSecond)%numberOfFrames)+StartFrame;


		Vector2 size= new Vector2((float)(1.0/numberOfColumns),(float)(1.0/numberOfRows));

		// With 10 fps, 8 frames, StartFrame 0, 4 columns and 2 rows at time 1.25, 12.5 mod 8 gives
		// frame 4, so indexX is 0, indexY is 1 and the offset is (0, 0), the bottom-left cell.
		int indexX= (int)(currentframe%numberOfColumns);
	int indexY= (int)(currentframe/numberOfColumns);
		
		Vector2 offset= new Vector2(indexX*size.x, 1.0f-size.y-indexY*size.y);
		
		renderer.material.SetTextureOffset("_MainTex",offset);
		renderer.material.SetTextureScale("_MainTex",size);
			
	}
}
