/*
 * Fades a new sprite's alpha from 1 toward 0.2 over a half-second tween, checking it is partway
 * after 16 frames, exact after 60, with onFinished run once.
 */
using UnityEngine;
using Xunit;

public class NguiTests : EngineTest
{
	[Fact]
	public void TweenAlphaMovesTheWidgetAndCallsOnFinishedOnce()
	{
		GameObject go = new GameObject("sprite");
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.alpha = 1f;
		TweenAlpha tween = TweenAlpha.Begin(go, 0.5f, 0.2f);
		tween.ignoreTimeScale = false;
		int finished = 0;
		EventDelegate.Add(tween.onFinished, () => finished++);
		Frames(16);
		Assert.InRange(sprite.alpha, 0.21f, 0.99f);
		Frames(44);
		Assert.Equal(0.2f, sprite.alpha, 4);
		Assert.Equal(1, finished);
		Assert.False(tween.enabled);
	}
}
