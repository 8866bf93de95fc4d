/*
 * Splash screen that shows the logo for the build market and initializes the application. It then
 * loads NextScene after three seconds, or at once on the first mouse click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Logo : MonoBehaviour
{
	private const float SHOW_DELAY = 3f;

	public GameObject logoIos;
	public GameObject logoAndorid;

	public string NextScene = "SceneLoader";

	private void Start()
	{
		if (BuildSettings.Market == TargetMarket.IOS)
		{
			logoIos.SetActive(true);
			logoAndorid.SetActive(false);
		}
		else
		{
			logoIos.SetActive(false);
			logoAndorid.SetActive(true);
		}

		MApplication.instance.Init();

		Invoke("LoadScene", SHOW_DELAY);
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// Cancels the pending timed call so the scene is not loaded a second time.
			CancelInvoke();
			LoadScene();
		}
	}

	private void LoadScene()
	{
		SceneManager.LoadScene(NextScene);
	}
}
