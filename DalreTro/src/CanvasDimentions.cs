/*
 * Caches this canvas's size in static fields during Start. They read zero until Start has run.
 */
using UnityEngine;

public class CanvasDimentions : MonoBehaviour {

	public static float screenWidth;
	public static float screenHeight;
	public static float aspectRatio;

	// Use this for initialization
	void Start () {
		screenWidth = GetComponent<RectTransform>().rect.width;
		screenHeight = GetComponent<RectTransform>().rect.height;
		// Truncates the ratio to two decimals: 1920 by 1080 gives 177, so 1.77.
		int aspectRatioInt = (int)((screenWidth / screenHeight) * 100);
        aspectRatio = aspectRatioInt/ 100.0f;
    }
	
}
