/*
 * Turns a GUITexture into a clickable on-screen toggle. Awake captures its screen rectangle once,
 * and each Update tests the mouse against it, flips State on a left click and sends the Callback
 * message to Receiver. UpdateTexture then shows the hover or normal texture, tinted by State, and
 * gives any child GUIText label a brighter tint.
 */
using System;
using UnityEngine;

public class CFX_Demo_GTToggle : MonoBehaviour
{
    private Rect screenRect;

    private bool isHovered;

    public Texture Normal;

    public Texture Hover;

    public Color NormalColor = new Color32(0x80, 0x80, 0x80, 0x80);

    public Color DisabledColor = new Color32(0x80, 0x80, 0x80, 0x30);

    public bool State = true;

    public string Callback;

    public GameObject Receiver;

    private GUIText label;

    private void OnClick()
    {
        this.State = !this.State;
        // State flips before the message is sent, so a receiver that reads State gets the new
        // value.
        this.Receiver.SendMessage(this.Callback);
    }

    private void UpdateTexture()
    {
        Color color = (!this.State) ? this.DisabledColor : this.NormalColor;
        if (this.isHovered)
        {
            base.GetComponent<GUITexture>().texture = this.Hover;
        }
        else
        {
            base.GetComponent<GUITexture>().texture = this.Normal;
        }
        base.GetComponent<GUITexture>().color = color;
        if (this.label != null)
        {
            // Scaling by 1.75 brightens each channel, alpha included; for example, 0.5 becomes
            // 0.875.
            this.label.color = color * 1.75f;
        }
    }

    private void Awake()
    {
        // The rectangle is computed only here, so moving the texture or the camera later leaves
        // clicks tested against the old area.
        this.screenRect = base.GetComponent<GUITexture>().GetScreenRect(Camera.main);
        this.label = base.GetComponentInChildren<GUIText>();
        this.UpdateTexture();
    }

    private void Update()
    {
        if (this.screenRect.Contains(Input.mousePosition))
        {
            this.isHovered = true;
            if (Input.GetMouseButtonDown(0))
            {
                this.OnClick();
            }
        }
        else
        {
            this.isHovered = false;
            base.GetComponent<GUITexture>().color = this.NormalColor;
        }
        this.UpdateTexture();
    }
}
