/*
 * Fades this GUITexture's alpha by fadeSpeed per second divided by GameManager.TimeScale and
 * destroys it at zero; with fadeSpeed 0.3 and TimeScale 1 the fade takes about 3.3 seconds.
 */
using UnityEngine;

public class TapFadeeffect : MonoBehaviour {
	public float fadeSpeed = 0.3f;
	private float fadeProgress;
	private GUITexture texture;
	// Use this for initialization
	void Start () {
		 texture = transform.GetComponent<GUITexture>();
	}
	// Update is called once per frame
	void Update () {
		fadeProgress += fadeSpeed * (Time.deltaTime / GameManager.TimeScale);
        texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 1.0f - fadeProgress);

        if (texture.color.a <= 0.0)
        {
            Destroy(transform.gameObject);
        }
	}
}
