/*
 * Runs a coin-paid spin through the immediate-mode GUI. A spin press takes 99 coins and starts two
 * repeating invokes: TextureChange counts whole seconds into the shared time field, and Rotate
 * turns Gat_Cube until that count reaches 5. Rotate then stops both invokes, rolls a sphere or
 * coin prize, writes it to the Gatcha_Output text mesh and shows the winner background. The two
 * flags choose the button layout.
 */
using System;
using UnityEngine;

public class Gacha_Script : MonoBehaviour
{
    public static float Rotatiovalue = 5f;
    public GUIStyle SpinBtn;
    public GUIStyle TextStyle, TextStyle1;
    public GUIStyle OkBtnStyle;
    public GameObject Gat_Cube;
    
    public static float time;
    /// <summary>
    /// Kept only in this component and reset to 1000 on each load; a spin takes 99 and a coin prize
    /// adds 50, 100 or 500, e.g. 1000 − 99 + 100 = 1001.
    /// </summary>
    private int Totalcoins = 1000;
    public int CubeNum = 0;
    public int SphereNum = 0;
    public int CoinNum = 0;
    /// <summary>
    /// True from a spin press until Rotate picks the result; while set, both spin buttons ignore
    /// clicks.
    /// </summary>
    public bool Spinning_or_not;
    /// <summary>
    /// False during a spin and true once a result is shown; it selects between the single spin
    /// button and the OK-plus-spin layout.
    /// </summary>
    public bool Spinning_Stop_or_not;

    void Start()
    {
        
        GameObject.Find("BG_Winner_Gacha").renderer.enabled = false;
        GameObject.Find("Gacha").transform.localPosition = new Vector3(-0.25f, 12.5f, 0f);
    }

    void OnGUI()
    {
        // Turns off every control below while the chest popup flag is set, so no spin or level
        // load can start behind it.
        GUI.enabled = !GameController.isChestPopupEnable;
        

        GUI.Label(new Rect(Screen.width/2-100,Screen.height-900, 300, 30), "Total Coins : "+Totalcoins,TextStyle);

        GUI.Label(new Rect(Screen.width / 2 - 35, Screen.height - 400, 200, 30), "99", TextStyle);

        if (!Spinning_Stop_or_not)
        {
            // GUI.Button runs before the flag test, so the button is still drawn during a spin;
            // only the state change is skipped.
            if (GUI.Button(new Rect(Screen.width - 500, Screen.height - 400, 354, 230), string.Empty, SpinBtn) && !Spinning_or_not)
            {
                GameObject.Find("BG_Winner_Gacha").renderer.enabled = false;
                Spinning_or_not = true;
                Spinning_Stop_or_not = false;
                Totalcoins -= 99;
                GameObject.Find("Gatcha_Output").GetComponent<TextMesh>().text = string.Empty;
                time = 0;
                Rotatiovalue = 5f;
                // Both invokes start with no delay, so time reaches 5 about four seconds after the
                // press; Rotate adds 9 degrees per call from 5, e.g. 5, 14, 23.
                InvokeRepeating("Rotate", 0f, 0.01f);
                InvokeRepeating("TextureChange", 0f, 1f);
            }
        } else
        {
             if (GUI.Button(new Rect(Screen.width - 500, Screen.height - 350, 354, 180), string.Empty, OkBtnStyle))
             {
                 MySound.playSound(MySound.SOUND_CLIP.BUTTON, transform.audio);
                 Application.LoadLevel("Valut");
             }

             if (GUI.Button(new Rect(Screen.width - 500, Screen.height - 180, 354, 180), string.Empty, SpinBtn) && !Spinning_or_not)
             {
                 GameObject.Find("BG_Winner_Gacha").renderer.enabled = false;
                 Spinning_or_not = true;
                 Spinning_Stop_or_not = false;
                 Totalcoins -= 99;
                 GameObject.Find("Gatcha_Output").GetComponent<TextMesh>().text = string.Empty;
                 time = 0;
                 Rotatiovalue = 5f;
                 InvokeRepeating("Rotate", 0f, 0.01f);
                 InvokeRepeating("TextureChange", 0f, 1f);
             }
        }
    }

    void TextureChange()
    { 
        time++;   
    }

    void Rotate()
    {
        if (time < 5f)
        {
            Rotatiovalue += 9;
            Gat_Cube.transform.localEulerAngles = new Vector3(0, Rotatiovalue, 0);
        }
        else
        {
            Gat_Cube.transform.localEulerAngles = new Vector3(0, 0, 0);
            CancelInvoke("Rotate");
            CancelInvoke("TextureChange");
            // Integer Random.Range excludes its upper bound. roll is 1 to 99, so 1-45 give spheres
            // (45/99). SphereNum is 1 to 7, and coinRoll is 1 to 3, so each coin amount is equally
            // likely.
            var roll = UnityEngine.Random.Range(1, 100);
            if (roll > 0 && roll <= 45 )
            {
                SphereNum = UnityEngine.Random.Range(1,8);
                GameObject.Find("Gatcha_Output").GetComponent<TextMesh>().text = "Sphere " + SphereNum;
            }
            else
            {
                int coinRoll = UnityEngine.Random.Range(1, 4);
                // The three branches cover every value Random.Range(1, 4) can return, so CoinNum
                // is always 50, 100 or 500 before the text is set.
                if (coinRoll == 1)
                {
                    CoinNum = 50;
                    print("Coins50");
                    Totalcoins += 50;
                }
                else if (coinRoll == 2)
                {
                    CoinNum = 100;
                    Totalcoins += 100;
                }
                else if(coinRoll ==3)
                {
                    CoinNum = 500;
                    Totalcoins += 500;
                }

                GameObject.Find("Gatcha_Output").GetComponent<TextMesh>().text = "Coins " + CoinNum;
            }
            // Clearing Spinning_or_not makes the spin buttons respond again, and setting
            // Spinning_Stop_or_not switches OnGUI to the OK layout on its next pass.
            Spinning_or_not = false;
            Spinning_Stop_or_not = true;
            GameObject.Find("BG_Winner_Gacha").renderer.enabled = true;

        }
    }
}
