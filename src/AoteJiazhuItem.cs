/*
 * Shows the player icon whose id is modelType*100+1 (type 2 gives 201).
 */
using UnityEngine;

public class AoteJiazhuItem : MonoBehaviour {
	public tk2dSprite Icon;
	
	public void Init(int modelType)
	{
		Icon.SetSprite(ModelData.Instance.GetPlayerIcon(modelType * 100+1));
	}
}
