/*
 * Holds only inspector-assigned GUI styles and one texture as public fields, with no methods, so
 * any use of them happens in other scripts.
 */
using UnityEngine;

public class BallScript : MonoBehaviour
{

    public GUIStyle DisplayStyle;
    public GUIStyle LabelStyle1;
    public GUIStyle CoinStyle;
    public GUIStyle BuyStyle;
    public GUIStyle x1;
    public GUIStyle x3;
    public GUIStyle selectStyle;
    public GUIStyle OkStyle;

    public Texture2D purchaseTexture;
    public GUIStyle style_BackBtn;
    public GUIStyle style_VaultBtn;
    public GUIStyle OkBtnStyle;

}
