using System.Collections;
using UnityEngine;

/// <summary>
/// Scene loader (prefab "UIScene/LoadingPage", made once on the first scene and kept across
/// scenes). On entering the menu scene it opens GlobalConst.ShowBoxType, and the sign-in box over
/// it while today's sign-in is still open, once UIController has built every box.
/// </summary>
public class LoadingPage : MonoBehaviour
{
	public static LoadingPage Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Starts the scene GlobalConst.SceneName names, which is already loaded.
	/// </summary>
	public void InitScene()
	{
		StartCoroutine(ShowFirstBox());
	}

	/// <summary>
	/// Loads the scene GlobalConst.SceneName names and starts it.
	/// </summary>
	public void LoadScene()
	{
		Application.LoadLevel(GlobalConst.SceneName.ToString());
		StartCoroutine(ShowFirstBox());
	}

	IEnumerator ShowFirstBox()
	{
		// The run scene opens its own boxes.
		if (GlobalConst.SceneName != SceneStyle.UIScene)
		{
			yield break;
		}
		// UIController builds one box a frame and the black background last, under itself; Show
		// needs them all. The old scene's objects count as gone once it is unloaded.
		while (UIController.Instance == null || BlackBgControl.Instance == null
			|| BlackBgControl.Instance.transform.parent != UIController.Instance.transform)
		{
			yield return null;
		}
		UIController.Instance.Show(GlobalConst.ShowBoxType);
		if (!GlobalConst.IsSignIn)
		{
			UIController.Instance.Show(UIBoxType.SignInBox);
		}
	}
}
