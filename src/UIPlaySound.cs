using System;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Play Sound")]
public class UIPlaySound : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		Custom,
		OnEnable,
		OnDisable
	}

	public AudioClip audioClip;

	public Trigger trigger;

	[Range(0f, 1f)]
	public float volume = 1f;

	[Range(0f, 2f)]
	public float pitch = 1f;

	private void OnClick()
	{
		// Only clicks check canPlay and the trigger together; the enable and disable handlers
		// check just the trigger.
		if (canPlay && trigger == Trigger.OnClick)
		{
			HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
		}
	}

	private bool canPlay
	{
		get
		{
			if (!base.enabled)
			{
				return false;
			}
			UIButton component = GetComponent<UIButton>();
			// Without a UIButton on this object, clicks are always allowed; with one, its
			// HLHBCMJAODH flag decides.
			return component == null || component.HLHBCMJAODH;
		}
	}

	/// <summary>
	/// Every public Play method ignores both trigger and canPlay, so it sounds even while disabled.
	/// </summary>
	public void PlaySound()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	private void OnEnable()
	{
		if (trigger == Trigger.OnEnable)
		{
			HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
		}
	}

	public void PlayClip()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	private void OnDisable()
	{
		// This runs as the component is being disabled.
		if (trigger == Trigger.OnDisable)
		{
			HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
		}
	}

	public void PlayAudio()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void PlayEffect()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void PlayOnce()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void PlayNow()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void PlayFeedback()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void PlayCue()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void PlayTone()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void Play()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void PlayAgain()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}

	public void TriggerSound()
	{
		HHJELGEOCHH.BMIMBKLAMCI(audioClip, volume, pitch);
	}
}
