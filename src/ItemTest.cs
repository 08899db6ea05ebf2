/*
 * Switches to the GameScene level when LoadGameScene is called.
 */
using UnityEngine;

public class ItemTest : MonoBehaviour 
{
	public void LoadGameScene()
	{
		Application.LoadLevel("GameScene");
	}
}
