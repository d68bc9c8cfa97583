/*
 * Turns a GUITexture into a button: each frame it tints by hover state, and a left click inside
 * sends the Callback message to Receiver.
 */
using UnityEngine;


public class CFX_Demo_GTButton : MonoBehaviour
{
	public Color NormalColor = new Color32(128, 128, 128, 128);
	public Color HoverColor = new Color32(128, 128, 128, 128);
	public string Callback;
	public GameObject Receiver;
	
	Rect screenRect;

	void Awake()
	{
		// Computed once here, so later camera or texture moves don't change the hit area.
		screenRect = GetComponent<GUITexture>().GetScreenRect(Camera.main);
	}
	void Update()
	{
		if (screenRect.Contains(Input.mousePosition))
		{
			GetComponent<GUITexture>().color = HoverColor;
			if (Input.GetMouseButtonDown(0))
				OnClick();
		}
		else
			GetComponent<GUITexture>().color = NormalColor;
	}
	void OnClick()
	{
		Receiver.SendMessage(Callback);
	}
}
