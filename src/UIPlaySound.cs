/*
 * Plays one configured clip at the set volume and pitch through NGUITools.PlaySound, either when a
 * Unity message matching the chosen trigger arrives or when a public play method is called. Only
 * the click path checks canPlay.
 */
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

	/// <summary>
	/// The clip plays only when both checks pass: the trigger is OnClick and canPlay is true.
	/// </summary>
	private void OnClick()
	{
		if (canPlay && trigger == Trigger.OnClick)
		{
			NGUITools.PlaySound(audioClip, volume, pitch);
		}
	}

	/// <summary>
	/// Returns false whenever this component is disabled, before the UIButton lookup runs.
	/// </summary>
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
			// isEnabled flag decides.
			return component == null || component.isEnabled;
		}
	}

	/// <summary>
	/// Like every public play method below, this ignores both the trigger and canPlay, so it plays
	/// even when the component is disabled.
	/// </summary>
	public void PlaySound()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	/// <summary>
	/// The OnEnable and OnDisable handlers check only the trigger, not canPlay.
	/// </summary>
	private void OnEnable()
	{
		if (trigger == Trigger.OnEnable)
		{
			NGUITools.PlaySound(audioClip, volume, pitch);
		}
	}

	public void PlayClip()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	private void OnDisable()
	{
		if (trigger == Trigger.OnDisable)
		{
			NGUITools.PlaySound(audioClip, volume, pitch);
		}
	}

	public void PlayAudio()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	public void PlayEffect()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	public void PlayOnce()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	public void PlayNow()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	public void PlayFeedback()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	public void PlayCue()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	public void PlayTone()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	public void Play()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	public void PlayAgain()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	/// <summary>
	/// Plays the clip with no checks, using the current volume and pitch values.
	/// </summary>
	public void TriggerSound()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}
}
