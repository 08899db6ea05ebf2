/*
 * Shows floating arrow prompts above items that enter this object's trigger. It shows a danger
 * arrow over dinosaur obstacles while the player is still in the new-player state. It shows a
 * mission arrow over any item whose type matches the current mission type held in GameData. Both
 * go through the MissionPromptCheckManager singleton, which spawns the arrow and makes it follow
 * the item's transform at the given upward offset.
 */
using UnityEngine;

public class MissionPromptCheck : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		// Only colliders tagged Item are handled, and each is expected to carry an ItemBase, whose
		// itemType drives every check below.
		if (col.CompareTag("Item"))
		{
			ItemBase item = col.GetComponent<ItemBase>();
			//新手引导提示
			if (PlayerData.Instance.GetNewPlayerState() == true && item.itemType == ItemType.DinosaurObstacle)
			{
				// The danger arrow sits 5 units up, the same height as the dinosaur mission arrow,
				// and it is not limited to one per lane.
				MissionPromptCheckManager.Instace.ShowDangerPrompt(Vector3.up * 5f, col.transform);
			}

			// At most one mission case runs per trigger, and mission types without a case show
			// nothing. The heights differ by item: 2 for small obstacles, 5 for dinosaurs and 2.5
			// for the rest.
			switch (GameData.Instance.curMissionType)
			{
				//击毁小型障碍物
				case MissionCheckManager.CheckType.KillLitttlObstacle:
					if (item.itemType == ItemType.LittleObstacle)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2f, col.transform);
					break;
				//击毁恐龙
				case MissionCheckManager.CheckType.KillDinosaur:
					if (item.itemType == ItemType.DinosaurObstacle)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 5f, col.transform);
					break;
				//收集金币
				case MissionCheckManager.CheckType.CollectCoin:
					if (item.itemType == ItemType.Coin)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//收集树叶
				case MissionCheckManager.CheckType.CollectLeaf:
					if (item.itemType == ItemType.Leaf)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//收集钱袋
				case MissionCheckManager.CheckType.CollectQianDai:
					if (item.itemType == ItemType.QianDai)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//收集茉莉
				case MissionCheckManager.CheckType.CollectLi:
					if (item.itemType == ItemType.Li)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//收集果子
				case MissionCheckManager.CheckType.CollectGuo2:
					if (item.itemType == ItemType.Guo2)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//收集茶壶
				case MissionCheckManager.CheckType.CollectChaHuGuo:
					if (item.itemType == ItemType.ChaHuGuo)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//收集宝箱
				case MissionCheckManager.CheckType.CollectCaiBaoXiang:
					// The treasure-chest mission matches items of type GoldHeap.
					if (item.itemType == ItemType.GoldHeap)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//躲避滚石
				case MissionCheckManager.CheckType.EscapeRollStone:
					if (item.itemType == ItemType.RollStone)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//躲避飞镖
				case MissionCheckManager.CheckType.EscapeKnife:
					if (item.itemType == ItemType.Knife)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
				//滚木桶
				case MissionCheckManager.CheckType.RollWoodCask:
					if (item.itemType == ItemType.WoodCask)
						MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
					break;
			}
		}
	}
}
