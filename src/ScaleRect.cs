using UnityEngine;

/// <summary>
/// Maps GUI rects laid out for one screen size onto the screen the game runs on.
/// </summary>
public class ScaleRect
{
	/// <summary>
	/// The screen size the scaledRect layouts were made for; GameManager.Awake sets it to the
	/// screen, so until then (0) rects are taken as made for this screen.
	/// </summary>
	public static float customWidth;
	public static float customHeight;

	/// <summary>
	/// A rect laid out for customWidth x customHeight, on this screen; no change while they equal
	/// the screen size.
	/// </summary>
	public static Rect scaledRect(float x, float y, float width, float height)
	{
		if(customWidth <= 0 || customHeight <= 0)
			return new Rect(x, y, width, height);
		float scaleX = Screen.width / customWidth;
		float scaleY = Screen.height / customHeight;
		return new Rect(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
	}

	/// <summary>
	/// A rect laid out for the 640x960 design screen, on this screen: on 1280x1920 (64, 96, 64, 96)
	/// becomes (128, 192, 128, 192).
	/// </summary>
	public static Rect scaledRect640(Rect rect)
	{
		float scaleX = Screen.width / 640f;
		float scaleY = Screen.height / 960f;
		return new Rect(rect.x * scaleX, rect.y * scaleY, rect.width * scaleX, rect.height * scaleY);
	}
}
