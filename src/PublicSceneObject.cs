using System;
using UnityEngine;

/// <summary>
/// Scene-wide object: turns the back key (Escape on the editor, the Android back button) into
/// AndroidBackKeyEvent, which the scene's box manager routes to the top box.
/// </summary>
public class PublicSceneObject : MonoSingletonBase<PublicSceneObject>
{
	public event Action AndroidBackKeyEvent;

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && AndroidBackKeyEvent != null)
		{
			AndroidBackKeyEvent();
		}
	}
}
