/*
 * Drifts a UI image around the canvas. Each frame it moves a fixed step along a random direction,
 * bounces off the edges held in CanvasDimentions, spins, and fades its alpha up and down.
 */
using UnityEngine;
using UnityEngine.UI;

public class BubbleMotion : MonoBehaviour {

	RectTransform rect;
	Image bubbleImg;
	int rotationDirecttion;
	int xDir;
	int yDir;
	float faddingSpeed = 0.5f;
	float alpha = 1.0f;
	int incFactor = 1;

	void Start()
	{
		rect = GetComponent<RectTransform>();
		bubbleImg = GetComponent<Image>();
		// Integer Random.Range excludes the upper bound, so the spin is -1, 0 or 1 degree per
		// frame.
		rotationDirecttion = Random.Range(-1, 2);
		xDir = Random.Range(-100, 100);
		yDir = Random.Range(-100, 100);
		alpha = Random.value;
	}

	void Update()
	{
		// Normalizing gives a speed of one canvas unit per frame whatever the random components
		// are. If both components are zero the bubble stays put.
		rect.anchoredPosition += new Vector2(xDir, yDir).normalized;
		AnimateAlpha();
		RotateAnimation();
		// The bounds are plus or minus half the canvas size, so this treats anchoredPosition as
		// measured from the canvas centre.
		if (rect.anchoredPosition.x + rect.rect.width / 2 > CanvasDimentions.screenWidth / 2 || rect.anchoredPosition.x - rect.rect.width / 2 < -CanvasDimentions.screenWidth / 2)
			xDir *= -1;

		if(rect.anchoredPosition.y + rect.rect.height / 2 > CanvasDimentions.screenHeight / 2 || rect.anchoredPosition.y - rect.rect.height / 2 < -CanvasDimentions.screenHeight / 2)
			yDir *= -1;
	}

	void RotateAnimation()
	{
		rect.Rotate(Vector3.forward, rotationDirecttion);
	}

	void AnimateAlpha()
	{
		if (bubbleImg.color.a <= 0)
		{
			incFactor = 1;
		}

		if (bubbleImg.color.a >= 1)
		{
			incFactor = -1;
		}

		// At 0.5 per second, one fade down and back up takes four seconds. Alpha can pass slightly
		// beyond 0 or 1 before the next frame's check flips the direction.
		alpha += faddingSpeed * Time.deltaTime * incFactor;

		bubbleImg.color = new Color(bubbleImg.color.r, bubbleImg.color.g, bubbleImg.color.b, alpha);
	}
}
