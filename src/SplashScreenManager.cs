/*
 * Plays a splash screen that starts game time at timeScale and eases it back to 1 over one real
 * second, starts the banner sound from the second frame, then loads Menu once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreenManager : MonoBehaviour
{
	public float timeScale = 4f;

	public float nextSceneTime = 2f;

	private float startTime;

	public Cloth logoCloth;

	public AudioSource bannerSound;

	private bool loadPending = true;

	private bool firstFrame = true;

	private bool soundStarted;

	private void Update()
	{
		// Clamped progress means timeScale 4 gives 4, then 2.5 at 0.5s, then 1 from 1s on.
		Time.timeScale = Mathf.Lerp(timeScale, 1f, Mathf.InverseLerp(0f, 1f, Time.unscaledTime - startTime));
		if (firstFrame)
		{
			firstFrame = false;
		}
		else if (!bannerSound.isPlaying && !soundStarted)
		{
			soundStarted = true;
			bannerSound.Play();
		}
		if (loadPending && Time.unscaledTime > startTime + nextSceneTime)
		{
			// Cleared first, so the load starts only once.
			loadPending = false;
			if ((bool)PluginManager.manager)
			{
				PluginManager.manager.StartPluginManager();
			}
			SceneManager.LoadSceneAsync("Menu");
		}
	}

	private void Start()
	{
		startTime = Time.unscaledTime;
		Time.timeScale = timeScale;
	}
}
