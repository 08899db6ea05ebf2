/*
 * Trigger volume that, when an object tagged Player enters, starts the obstacle on its parent: a
 * RockVehicle for Vehicle or a Sword for Sword.
 */
using UnityEngine;

public class TriggerCheck : MonoBehaviour
{
    public enum CheckType
    {
        Vehicle,
        Sword,
    }

    public CheckType triggleType;

	void OnTriggerEnter(Collider other)
	{
        if (other.CompareTag("Player"))
        {
            switch (triggleType)
            {
                case CheckType.Vehicle:
                    transform.parent.GetComponent<RockVehicle>().MoveVehicle();
                    break;
                case CheckType.Sword:
                    transform.parent.GetComponent<Sword>().MoveSword();
                    break;
            }
        }
	}
}
