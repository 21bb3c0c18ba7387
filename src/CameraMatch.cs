/*
 * Fits the attached camera's viewport to the 720:1280 aspect ratio, centred between bars, and does
 * it only once, because isMatched stops the work on later frames.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraMatch : MonoBehaviour 
{
	const int RESOLUTION_X = 720;
	const int RESOLUTION_Y = 1280;

	bool isMatched = false;

	void Update () 
	{
		if( isMatched 	)
		  return;
		Camera camera = this.gameObject.GetComponent<Camera>();

		if( null == camera )
		{
			return;
		}
		float x = 0;
		float y = 0;			
		float w = 1;
		float h = 1;

		float curW = RESOLUTION_X * 1.0f / camera.pixelWidth;
		float curH = RESOLUTION_Y * 1.0f / camera.pixelHeight;

		// Example at 1440x1920: curW 0.5 is below curH 0.667, so w = 720 / 0.667 / 1440 = 0.75 and
		// x = 0.125, which leaves bars on both sides.
		if( curW < curH )
		{
			w = RESOLUTION_X * 1.0f / curH / camera.pixelWidth;
			x = (1 - w) / 2;
		}
		else
		{
			h = RESOLUTION_Y * 1.0f / curW / camera.pixelHeight;
			y = (1 - h) / 2;
		}
		camera.rect = new Rect(x, y, w,h);
        isMatched = true;
	}
}
