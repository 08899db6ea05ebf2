/*
 * Shows new-player guide hints as items tagged Item enter this trigger, choosing from the item's
 * type a jump, roll, or left or right dodge hint.
 */
using UnityEngine;

public class NewPlayerGuideCheck : MonoBehaviour
{
	private ItemBase item;

	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Item"))
		{
			item = col.GetComponent<ItemBase>();
			CheckItemType(item.itemType);
		}
	}

	/// <summary>
	/// 检查新手引导类型
	/// </summary>
	private void CheckItemType(ItemType type)
	{
		switch (type)
		{
		case ItemType.JumpObstacle:
			NewPlayerGuide.Instance.Show(GuideType.Jump);
			break;
		case ItemType.RollObstacle:
		case ItemType.WoodCask:
			NewPlayerGuide.Instance.Show(GuideType.Roll);
			break;
		case ItemType.AboutObstacle:
			// Items at or right of local x 0 get the Left hint, and the others get Right.
			if (item.transform.localPosition.x >= 0f)
				NewPlayerGuide.Instance.Show(GuideType.Left);
			else
				NewPlayerGuide.Instance.Show(GuideType.Right);
			break;
		case ItemType.DinosaurObstacle:
			if (item.transform.localPosition.x >= 0f)
			{
				NewPlayerGuide.Instance.Show(GuideType.Left);
				// Reaching a dinosaur obstacle marks the new-player guide finished, whichever side
				// it is on.
				NewPlayerGuide.Instance.isFinishNewPlayerGuide = true;
			}
			else
			{
				NewPlayerGuide.Instance.Show(GuideType.Right);
				NewPlayerGuide.Instance.isFinishNewPlayerGuide = true;
			}
			break;
		}
	}
}
