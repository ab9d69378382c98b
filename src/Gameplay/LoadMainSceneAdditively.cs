/*
 * Starts an additive async load of "MainScene" in Start and calls onLoaded once, on the first
 * Update after the load is done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Gameplay
{
public class LoadMainSceneAdditively : MonoBehaviour 
{
	public System.Action onLoaded;

	private AsyncOperation loadOperation;

	private void Start()
	{
		loadOperation = SceneManager.LoadSceneAsync("MainScene", LoadSceneMode.Additive);
	}

	private void Update()
	{
		if (loadOperation.isDone) {
			if (onLoaded != null) {
				onLoaded();
				// Clearing the callback keeps it from running again; one assigned after loading
				// still runs on the next Update.
				onLoaded = null;
			}
		}
	}
}
}
