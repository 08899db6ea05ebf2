/*
 * Gives each T one shared instance, created lazily on first access.
 */
using System;

public abstract class SingletonBase<T> where T : new()
{
	private static T instance;

	protected SingletonBase ()
	{
	}

	public static T Instance {
		get {
			// The check and the creation are not synchronized across threads.
			if (instance == null) {
				instance = Activator.CreateInstance<T> ();
			}
			return instance;
		}
	}
}
