/*
 * Flies the drake toward random grid points inside the gameManager's map and drops a bomb one unit
 * below itself on arrival, with each drop shortening the wait before the next.
 */
using UnityEngine;

public class drake : MonoBehaviour
{

    int x, y, z;
    int xLength, zLength, yMin;

    [SerializeField]
    GameObject bomb;

    [SerializeField]
    private GameObject player;

    [SerializeField]
    private gameManager gameManager;

    float lastDrop, timeForNext = 1f;
    int nbSpawn;
    void Start()
    {
        getXZlength();
        setXYZ();
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(x, y, z), Time.deltaTime * 2.5f);
        // Exact equality works because MoveTowards lands precisely on the target once it is within
        // one step.
        if(transform.position == new Vector3(x , y , z) && lastDrop + timeForNext < Time.time)
            drop();
    }

    void drop(){
        Instantiate(bomb, new Vector3(transform.position.x, transform.position.y - 1, transform.position.z), Quaternion.identity);
        lastDrop = Time.time;
        setXYZ();
        dropFaster();
    }

    void setXYZ(){
        // Lower height bound follows the player; if the player is above y=2, Range(yMin, 10)
        // returns yMin.
        yMin = (int)player.transform.position.y + 8;
        x = Random.Range(0, xLength); 
        z = Random.Range(0, zLength); 
        y = Random.Range(yMin, 10);
    }

    void getXZlength(){
        xLength = gameManager.xLength;
        zLength = gameManager.zLength;
    }

    void dropFaster(){
        // Shrinks the interval by 0.01 per drop while it is at least 0.25, so about 75 drops take
        // it from 1 down to roughly 0.25.
        if(timeForNext >= 0.25){
            timeForNext -= 0.01f;
        }
    }
}
