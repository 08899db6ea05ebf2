using UnityEngine;

/// <summary>
/// Root of an item group (a stretch of road's pickups and obstacles). Its Enter and Leave
/// colliders are direct children; ItemGroupCheck reads height when the runner enters.
/// </summary>
public class ItemGroup : MonoBehaviour
{
	/// <summary> 道具组地面高度：the ground height the runner keeps on this group. </summary>
	public float height;
}
