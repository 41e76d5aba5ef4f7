/*
 * Turns the camera every frame to face the assigned player object.
 */
using UnityEngine;

public class camDeplacement : MonoBehaviour
{
    [SerializeField]
    private GameObject player;
    void Start()
    {

    }

    void Update()
    {
        transform.LookAt(player.transform);
    }
}
