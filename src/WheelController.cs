/*
 * Spins the object each frame while isRotating is set, by rotateSpeed degrees per second along
 * rotateDirection.
 */
using UnityEngine;

public class WheelController : MonoBehaviour
{
    public Vector3 rotateDirection;
    public float rotateSpeed;
    public bool isRotating = false;

    // Update is called once per frame
    void Update()
    {
        if (isRotating)
        {
            transform.Rotate(rotateDirection * rotateSpeed * Time.deltaTime);
        }
    }
}
