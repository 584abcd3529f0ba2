/*
 * Shows a popup that fades out and then destroys itself, started by a click on it, a close button,
 * or a five-second timer. If the object has a child GUITexture, the fade lowers that texture's
 * alpha; otherwise it lowers the renderer material's alpha. While an object named
 * "Popup_BallBonus(Clone)" exists, OnGUI draws the bonus image and a close button. Closing on the
 * ball-bonus screen brings up the level-win screen.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class PopupEffect : MonoBehaviour {
	public float sw1p;
	public float sh1p;

	private float fadeProgress;
	private bool startFading = false;
	private RaycastHit hit;
	private GUITexture texture;
	
	public float x, y, w, h;
	
	private Texture bonusImage;
	private GUIStyle btn_close = new GUIStyle();
	
	void Start () {
		sw1p = 6.4f;
		sh1p = 9.6f;

		if (transform.childCount > 0) {
			texture = transform.GetChild(0).GetComponent<GUITexture> ();
			// The parent's own GUITexture image is stored and hidden so that OnGUI can draw it
			// instead.
			bonusImage = gameObject.guiTexture.texture;
			gameObject.guiTexture.enabled = false;
		}
		
		if (btn_close.normal.background == null) {
			btn_close.normal.background = Resources.Load("Texture/Popup/x-pop up_normal") as Texture2D;
			btn_close.active.background = Resources.Load("Texture/Popup/x-pop up_active") as Texture2D;
		}
		
		// The bonus popup gets no timer, so it closes only through a click or its button.
		if (GameObject.Find("Popup_BallBonus(Clone)") == null) {
			StartCoroutine (popWait ());
		}
	}
	
	// Update is called once per frame
	void Update () {
		int layerMask = 1 << 9;
		// The raycast checks every layer except layer 9.
		layerMask = ~layerMask;
		// Because && binds tighter than ||, the test reads as (the ray hits an object with this
		// name and there is no texture) or (a texture exists and contains the mouse).
		if (Input.GetMouseButton(0)){
			
			// We need to actually hit an object
			if (Physics.Raycast (Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000, layerMask) && hit.transform.name == transform.name && texture == null || (texture != null && texture.HitTest (Input.mousePosition))) {
				startFading = true;
				
				if (GameManager.currentScreen == GameManager.GAME_SCREEN.BALL_BONUS_POP_UP_SCREEN) {
					// display help popup
					GameManager.currentScreen = GameManager.GAME_SCREEN.HELP;				
					Destroy (transform.gameObject);
				}
				return;
			} 
		}
		
		if (startFading) {
			// With TimeScale at 1, alpha drops by 0.5 per second and reaches zero after two
			// seconds.
			fadeProgress += 0.5f * (Time.deltaTime/GameManager.TimeScale);
			if (texture != null) {
				textureFading ();
			} else {
				materialFading ();
			}
		}
	}
	
	void OnGUI () {
		// Scaling maps a 640x960 layout to the screen, so on a 1280x1920 screen every Rect doubles
		// in size.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 640.0f , Screen.height  / 960.0f , 1));
		
		if (GameObject.Find("Popup_BallBonus(Clone)") != null)
			GUI.DrawTexture(new Rect(123, 372, 398, 147), bonusImage);
		
		if (GameObject.Find("Popup_BallBonus(Clone)") != null) {
			if (GUI.Button (new Rect( 109f, 366f, 66f, 62f), "", btn_close)) {
				MySound.playSound(MySound.SOUND_CLIP.BtnClick, GameObject.Find("GameManager").transform.audio);
				startFading = true;
				
				if (GameManager.currentScreen == GameManager.GAME_SCREEN.BALL_BONUS_POP_UP_SCREEN) {
					GameObject.FindGameObjectWithTag("Player").GetComponent<GameController>().showLevelWinScreen();
				}
				
				Destroy (transform.gameObject);
			}
		}
    }
	
	void materialFading() {
		transform.renderer.material.color = new Color(1, 1, 1,1-fadeProgress);
		if (transform.renderer.material.color.a <= 0) {
			Destroy(transform.gameObject);
		}
	}
	
	void textureFading() {
		texture.color = new Color(texture.color.r, texture.color.g, texture.color.b,1-fadeProgress);
		if (texture.color.a <= 0) {
			if (GameManager.currentScreen == GameManager.GAME_SCREEN.BALL_BONUS_POP_UP_SCREEN) {
				GameObject.FindGameObjectWithTag("Player").GetComponent<GameController>().showLevelWinScreen();
			}
			
			Destroy(transform.gameObject);
		}
	}
	
	IEnumerator popWait() {
		yield return new WaitForSeconds (5f);
		startFading = true;
	}
}
