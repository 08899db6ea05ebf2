/*
 * Spins the object by rotateDelta degrees per axis on every frame, so the spin speed follows the
 * frame rate rather than elapsed seconds.
 */
using UnityEngine;

public class TrunAroundEffect : MonoBehaviour
{
    private Transform mTransform;

    public Vector3 rotateDelta = Vector3.zero;

    void Start()
    {
        mTransform = transform;
    }

    void Update()
    {
        mTransform.Rotate(rotateDelta);
    }
}
