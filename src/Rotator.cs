using UnityEngine;

public class Rotator : MonoBehaviour
{
    public float speed;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Speed is degrees per second around the world-up axis.
        transform.Rotate(Vector3.up * speed * Time.deltaTime);
    }
}
