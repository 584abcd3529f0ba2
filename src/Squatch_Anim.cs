using UnityEngine;

/// <summary>
/// The monster's look: plays its sprite sheet frame by frame on the renderer and swaps between the
/// chapter monster's normal and angry sheet. Squatch_Blink, on a child, makes it angry for a while
/// after each hit.
/// </summary>
public class Squatch_Anim : MonoBehaviour
{
	/// <summary>True while a hit blink runs; Squatch_Blink sets and clears it.</summary>
	public static bool isBlinking = false;
	/// <summary>True once the monster has started animating; hits before that count for nothing.</summary>
	public static bool startFraming = false;

	public int numberOfColumns = 4;
	public int numberOfRows = 3;
	public float framesPerSecond = 10f;

	private MONSTER_STATE currentState = MONSTER_STATE.NORMAL;
	private int frame = 0;
	private float frameTime = 0;

	void Awake()
	{
		// Both are static, so a new level starts them afresh.
		isBlinking = false;
		startFraming = false;
	}

	void Update()
	{
		// Frames step in unscaled time, like the other sheet animations.
		if(startFraming && Time.time / GameManager.TimeScale - frameTime < 1f / framesPerSecond)
			return;
		frameTime = Time.time / GameManager.TimeScale;
		if(startFraming)
			frame = (frame + 1) % (numberOfColumns * numberOfRows);

		// Rows are counted from the top of the sheet, and texture v from the bottom.
		Vector2 size = new Vector2(1f / numberOfColumns, 1f / numberOfRows);
		Vector2 offset = new Vector2((frame % numberOfColumns) * size.x, 1f - size.y - (frame / numberOfColumns) * size.y);
		renderer.material.SetTextureScale("_MainTex", size);
		renderer.material.SetTextureOffset("_MainTex", offset);
		startFraming = true;
	}

	/// <summary>
	/// Shows the normal or the angry sheet of this chapter's monster; the frame carries on.
	/// </summary>
	public void setCurrentMonsterStateTo(MONSTER_STATE state)
	{
		currentState = state;
		string look = (currentState == MONSTER_STATE.ANGRY) ? "_angry" : "_normal";
		renderer.material.mainTexture = Resources.Load("Animals/" + monsterName() + look) as Texture;
	}

	/// <summary>
	/// Each block of 12 levels has its monster, as in Squatch_Blink.
	/// </summary>
	string monsterName()
	{
		if(Application.loadedLevel <= 12)
			return "monkey";
		else if(Application.loadedLevel <= 24)
			return "bear";
		else if(Application.loadedLevel <= 36)
			return "scorpio";
		else if(Application.loadedLevel <= 48)
			return "octopus";
		return "dragon";
	}
}
