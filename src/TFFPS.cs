/*
 * Counts rendered frames against elapsed seconds and, about twice a second, shows their integer
 * ratio as a shadowed on-screen label.
 */
using UnityEngine;
public class TFFPS : MonoBehaviour
{
	float updateInterval = 2F;
	string label = "---";
	float accum;
	float frames;
	void Start ()
	{
	}
	void OnGUI ()
	{
		Rect r1 = new Rect(10,10,200,30);
		Rect r2 = new Rect(11,11,200,30);

		GUI.color = Color.black;
		GUI.Label(r2, label);

		GUI.color = Color.white;
		GUI.Label(r1, label);
	}
	void OnPreRender ()
	{
		accum++;
		frames += Time.deltaTime;
		if (frames > 1f / updateInterval)
		{
			// Here frames holds seconds, so 30 frames over 0.51 s gives 58.
			label = ""+(int)(accum/frames);
			accum = 0;
			// Subtracting keeps the overshoot for the next window.
			frames -= 1f / updateInterval;
		}
	}
}
