/*
 * Hides the splash screen once the gameplay scene loads. It listens to scene loads from Awake
 * until it is destroyed, then plays the Hide animator trigger, or destroys itself if there is no
 * Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
	public class SplashScreen : MonoBehaviour
	{
		[SerializeField] private string hidingTriggerName = "Hide";


		private void Awake()
		{
			SceneManager.sceneLoaded += OnLoadScene;
		}

		private void OnLoadScene(Scene scene, LoadSceneMode mode)
		{
			if (scene.name == SceneName.GAMEPLAY)
			{
				TryHideSplashScreen();
			}
		}

		private void TryHideSplashScreen()
		{
			Hide();
		}


		private void Hide()
		{
			var animator = GetComponent<Animator>();
			if (animator != null)
			{
				animator.SetTrigger(hidingTriggerName);
			}
			else
			{
				Destroy(gameObject);
			}
		}


		private void OnDestroy()
		{
			SceneManager.sceneLoaded -= OnLoadScene;
		}
	}
}
