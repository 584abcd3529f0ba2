/*
 * Plays a sprite-sheet animation on the material: the frame mostly rests at 0 and now and then
 * runs up to the last frame and back. Each step maps the frame to a texture offset and scale.
 */
using UnityEngine;

public class MonsterAnim : MonoBehaviour {
	public int numberOfFrames;
	public int StartFrame;
	public int currentframe;
	public float numberOfColumns;
	public float numberOfRows;
	public float framesPerSecond = 10f;
	private int frame = 0;
	private int frameCtr;
	private bool up;
	private bool wait;
	private int[] animFrameSequence = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
	void Start ()
	{	
	}

	void FixedUpdate()
	{
		try {
		// Direction is rerolled only at either end; Random.Range(0,100) returns 0 to 99, so up has
		// a 3 in 100 chance per fixed step.
		if(frame == 0 || frame == (animFrameSequence.Length - 1))
		{
			up = Random.Range(0,100) <= 2; 
		}
		frameCtr++;
		// The frame changes once every 11 fixed steps.
		if(frameCtr > 10)
		{
			frameCtr = 0;
			if(up)
			{
				frame++;
				if(frame >= (animFrameSequence.Length - 1))
				{
					frame = (animFrameSequence.Length - 1);
				}
			}
			else
			{
				frame--;
				if(frame<=0)
				{
					frame = 0;
				}
			}
		}
		currentframe = animFrameSequence[frame];
		// Example with 4 columns, 3 rows and frame 5: size (0.25, 0.333), column 1, row 1, offset
		// (0.25, 0.333). Rows count down from the top because texture v starts at the bottom.
		Vector2 size = new Vector2((float)(1d / numberOfColumns), (float)(1d / numberOfRows));
		int uIndex = (int)(currentframe % numberOfColumns);
		int vIndex = (int)(currentframe / numberOfColumns);
		Vector2 offset = new Vector2(uIndex*size.x,(float) (1d - size.y - vIndex*size.y));
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
		}
		catch (System.Exception e)
		{
			Debug.Log("Exception at TileScript->Update" + e);
		}
	}
}
