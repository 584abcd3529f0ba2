/*
 * Sets up references for a vault screen when it starts. It reads the saved cube id, and any
 * texture, shader, material or scene object not assigned in the inspector is filled in from
 * Resources or found in the scene by name. The "Plane" object is also enlarged on wide screens.
 */
using UnityEngine;

public class VaultScript : MonoBehaviour
{

    public Texture2D tex_Lock;

    public Texture2D tex_WhiteBorder;

    public Texture2D tex_vaultTitel;

    public Texture2D tex_cubeCost;

    public Texture gui;

    public Shader unlockShader;
    public Shader lockShader;
    public Shader cube_grayScale;
    public GameObject cardBg;
    public GUIStyle btn_selectBtn;
    public GUIStyle style_buyBtn;
    public GUIStyle style_backBtn;

    public GUIStyle BackStyle;
    public GUIStyle OkStyle;
    public GUIStyle selectStyle;
    public GUIStyle deselectStyle;

    public GUIStyle CubeStyle;

    public GameObject backBg;

    public Texture2D purchaseTexture;
    public Texture2D purchaseTexture1;

    public Material lockCubeMat;
    public Material unlockCube_Mat;

    public bool planeScale = false;
    public GameObject lock_obj;

    public int currenSelectedCubeId;
	
	void Start ()
    {
        // A missing key reads as 0, so cube 0 is the default selection.
        currenSelectedCubeId = PlayerPrefs.GetInt("CurrentCubeID");
        // Only tex_Lock is checked, so the title and border textures are loaded only when the lock
        // texture is unassigned.
        if (tex_Lock == null)
        {
            tex_vaultTitel = Resources.Load("Texture/my_cube_title") as Texture2D;
            tex_Lock = Resources.Load("Texture/lock_cube") as Texture2D;
            tex_WhiteBorder = Resources.Load("Texture/White_glow") as Texture2D;
        }
        if (gui == null)
            gui = Resources.Load("Texture/Vault_card_Camera_Texture") as Texture;
        
        if (tex_cubeCost == null)
            tex_cubeCost = Resources.Load("Texture/cost_block") as Texture2D;
        if (cube_grayScale == null)
            cube_grayScale = Resources.Load("greyScale_cube") as Shader;
        if (lockShader == null)
            lockShader = Resources.Load("Greyscale") as Shader;
            // cardBg has to be resolved before unlockShader, which takes the shader from cardBg's
            // material.
            if (cardBg == null)
            cardBg = GameObject.Find("InAppWindow");
        if (unlockShader == null)
            unlockShader = cardBg.renderer.material.shader;
        
        
        backBg = GameObject.Find("Plane");
        // At 740 pixels or wider, the plane is scaled once, and planeScale stops this instance
        // from scaling it again.
        if (Screen.width >= 740 && !planeScale)
        {
            backBg.transform.localScale = new Vector3(26, 10, 26.5f);
            planeScale = true;
        }
        if (unlockCube_Mat == null)
            unlockCube_Mat = Resources.Load("valutCardMat/card_cube_bg") as Material;
        if (lockCubeMat == null)
            lockCubeMat = Resources.Load("valutCardMat/card_cube_bg_lock") as Material;

        if (lock_obj == null)
        {
            lock_obj = GameObject.Find("lock_obj");
        }
	}
}
