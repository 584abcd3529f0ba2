using UnityEngine;

public class GetBallScript : MonoBehaviour {

	public Texture2D purchaseTexture1;
	public Texture2D purchaseTexture;
	public GUIStyle OkStyle;
	public GUIStyle BackStyle;
	public Texture2D getcoinbg;
	
	public GUIStyle style_buyBtn;

	public Transform MenuBG;
	// Use this for initialization
	void Start () {
	
		// Loads a fallback heading texture only when none was assigned in the Inspector.
		if(getcoinbg == null){
			getcoinbg = (Texture2D)Resources.Load ("Texture/upgradecannon-heading");			
		}
		Debug.Log(Screen.width);
		// Only screens at least 700 pixels wide get the larger background scale, and narrower ones
		// keep MenuBG's existing scale.
		if(Screen.width >= 700){
				MenuBG.localScale = new Vector3(19.42f,10f,26.5f);
			}	

		//========assign button textures
		
		style_buyBtn.normal.background=Resources.Load ("Texture/buy_normal") as Texture2D;
		// If the asset is missing, the as cast leaves this background null.
		style_buyBtn.active.background=Resources.Load ("Texture/buy_active") as Texture2D;
	}
}
