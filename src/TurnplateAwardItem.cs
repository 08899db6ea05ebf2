/*
 * Component with an empty Start method and no other behaviour.
 */
using UnityEngine;

public class TurnplateAwardItem : MonoBehaviour 
{
	void Start() 
	{
	
	}
}
