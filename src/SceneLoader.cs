/*
 * Loading screen that spins the loader icon every frame and shows localized loading text. It
 * replaces the current scene with NextScene, or with the player's saved region when one is set,
 * and fills the progress image from the async operation.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;

public class SceneLoader : MonoBehaviour
{
	private const float step = 0.05f;
	public Text textLoading;
	public Image Slider;
	public Transform loader;
	public string NextScene = "Island";
	public float SPEED = 10;

	private CompositeDisposable _disposable = new CompositeDisposable();

	private void Start()
	{
		SceneLoading.instance.sceneLoading.SetActive(true);

		Observable
		.EveryUpdate()
		.Subscribe(x =>
		{
			loader.transform.Rotate(0, 0, SPEED);
		})
		.AddTo(_disposable);

		textLoading.text = Localization.GetText("#Loading");

		if (ParseObjects.instance.Temp.playerRegion != null)
		{
			NextScene = ParseObjects.instance.Temp.playerRegion;
		}

		StartCoroutine(LoadLevelWithProgress());
	}

	IEnumerator LoadLevelWithProgress()
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(NextScene, LoadSceneMode.Single);

		while (!async.isDone)
		{
			Slider.fillAmount = async.progress;
			yield return null;
		}
	}

	private void OnDisable()
	{
		// Disposes the per-frame rotation subscription, so the spinning stops once this object is
		// disabled.
		_disposable.Clear();
	}
}
