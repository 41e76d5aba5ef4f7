/*
 * Any collision on this object ends the game through the parent's characterController.
 */
using UnityEngine;

public class head : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision){
        transform.parent.GetComponent<characterController>().loose();
    }
}
