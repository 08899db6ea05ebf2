using UnityEngine;

/// <summary>
/// Base of the scene's managers: one T per scene, reached through Instance and set up through
/// Init, which GameController calls in order.
/// </summary>
public abstract class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
{
	private static T instance;

	/// <summary>
	/// The scene's T. A destroyed one (after a scene change) counts as none; if the scene has none,
	/// one is made on a new GameObject named after T.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	public virtual void Init()
	{
	}
}
