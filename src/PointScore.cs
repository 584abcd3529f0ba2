using UnityEngine;

/// <summary>
/// A floating score label that rises up the screen and fades out, then destroys itself.
/// </summary>
public class PointScore : MonoBehaviour {
	public string Point;
	private float fadeProgress;
	private float targY;
	public GUISkin PointSkin;
	public GUISkin PointSkinShadow;
	private Vector3 PointPosition;
	public int fontWidth;
	public int fontHeight;
	// Use this for initialization
	void Start () {
		PointPosition = transform.position;
		targY = transform.position.y + 250;
	}
	
	void OnGUI()
	{
		GUI.enabled = !GameController.isChestPopupEnable;
		if(GameManager.currentScreen != GameManager.GAME_SCREEN.IN_GAME)
			return;
		Vector3 position = Camera.main.camera.WorldToScreenPoint(PointPosition);
		
		fadeProgress += ((Time.deltaTime/GameManager.TimeScale) * 30.0f);
		// Alpha stays at 1 or above until fadeProgress reaches 50, about 1.7 s, then falls to 0
		// over the next 7 units, about 0.23 s.
		GUI.color = new Color (1,1,1,(1 - ((fadeProgress-50)/7)));
		GUI.skin = PointSkinShadow;
		GUI.Label(new Rect(position.x - 10,targY-2,fontWidth+40,fontHeight+40) , Point);
		GUI.skin = PointSkin;
		GUI.Label(new Rect(position.x + 4 - 10,targY,fontWidth+40,fontHeight+40) , Point);
		
		// Cleanup happens inside OnGUI, so it waits until the fade has fully finished.
		if(GUI.color.a <= 0)
			Destroy(transform.gameObject);
	}
	void Update () {
		targY -= ((Time.deltaTime/GameManager.TimeScale) * 200);
	}
}
