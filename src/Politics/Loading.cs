/*
 * Boot controller. Awake sets up shared state in an order that matters: Main.Mono is assigned
 * before Settings.Load because that method starts a coroutine on it. Scene 1 then loads in the
 * background while the bar fills, and activation is held back until Instance and Statistics data
 * are loaded.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Politics
{
	public class Loading : MonoBehaviour
	{
		public UnityEngine.UI.Image Bar;

		AsyncOperation Async;

		void Awake()
		{
			Main.Mono = this;
			Main.previousScene = SceneManager.GetActiveScene().name;
			_Random.Value = new System.Random();
			Version.Check();
			Settings.Load();
		}

		void Start()
		{
			DontDestroyOnLoad(this);

			Application.backgroundLoadingPriority = ThreadPriority.High;

			StartCoroutine(Load());
		}

		IEnumerator Load()
		{
			Bar.fillAmount = 0.05f;
			yield return null;

			Async = SceneManager.LoadSceneAsync(1);
			Async.allowSceneActivation = false;

			// With activation disabled, Unity stops progress at 0.9, so the loop ends there. The
			// bar peaks at 0.1 + 0.9 × 0.9 = 0.91 before jumping to 1.
			while (Async.progress < 0.9f)
			{
				Bar.fillAmount = 0.1f + Async.progress * 0.9f;
				yield return null;
			}

			Instance.Load();
			Statistics.Load();
			Bar.fillAmount = 1;
			yield return null;

			Async.allowSceneActivation = true;
		}
	}
}
