using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's scenes by build index. Listeners hear OnPreSceneLoad first, while the old
/// scene's objects still exist, so they can drop what they hold from it.
/// </summary>
public class LoadingController : MonoBehaviour
{
	public event System.Action OnPreSceneLoad;

	public void Load(int sceneIndex)
	{
		if(OnPreSceneLoad != null)
		{
			OnPreSceneLoad();
		}

		SceneManager.LoadScene(sceneIndex);
	}
}
