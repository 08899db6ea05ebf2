/*
 * Obstacle that, once MoveVehicle is called, picks a direction from its type and translates at
 * moveSpeed every unpaused frame while active.
 */
using UnityEngine;
using System.Collections;

public class RockVehicle : ObstacleBase
{

	public enum VehicleType
	{
		Forward,
		RightToLeft,
		LeftToRight,
		Static
	}

	public VehicleType vehicleType;
	public float moveSpeed;
	private Vector3 moveDir;

	public void MoveVehicle()
	{
		switch (vehicleType)
		{
			case VehicleType.Forward:
				moveDir = Vector3.back;
				Debug.Log ("Forward");
				break;
			case VehicleType.LeftToRight:
				moveDir = Vector3.right;
				Debug.Log ("LeftToRight");
				break;
			
			case VehicleType.RightToLeft:
				moveDir = Vector3.left;
				Debug.Log ("RightToLeft");
				break;

			case VehicleType.Static:
				// Static leaves moveDir unchanged, so zeroing the speed is what keeps the vehicle
				// still.
				moveSpeed = 0;
				break;
		}
    	StartCoroutine(Move());
    }


	/// <summary>
	/// 移动
	/// </summary>
	private IEnumerator Move()
    {
		while (transform.gameObject.activeInHierarchy)
		{
			while (GameData.Instance.IsPause)
			{
				yield return 0;
			}

			// Translate works in local space by default, so the direction follows the object's
			// rotation.
			transform.Translate( moveSpeed * Time.deltaTime * moveDir);
			yield return 0;
		}
    }

}
