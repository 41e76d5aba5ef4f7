/*
 * Builds the level at start: a grid of xLength by zLength cells where nbRock random distinct cells
 * become rocks at height 1 and the rest become floor tiles at height 0; it also provides the
 * restart and menu buttons.
 */
using UnityEngine;

public class gameManager : MonoBehaviour
{

    [SerializeField]
    GameObject floor, rock;
    [SerializeField]
    int nbRock;
    int[,] map;

    [SerializeField]
    public int xLength, zLength;
    void Start()
    {     
        map = new int[xLength, zLength];
        for(int i = 0; i < xLength; i++)
            for(int j = 0; j < zLength; j++)
                map[i,j] = 0;

        int nbPlaced = 0;
        // Retries until nbRock distinct cells are marked, so nbRock must not exceed
        // xLength*zLength or the loop never ends.
        do{
            int x = Random.Range(0, xLength);
            int z = Random.Range(0, zLength);
            if(map[x,z] == 0){
                map[x, z] = 1;
                nbPlaced++;
            }
        } while(nbPlaced < nbRock);


        for(int i = 0; i < xLength; i++) {
            for(int j = 0; j < zLength; j++){
                if(map[i,j] == 0)
                    Instantiate(floor, new Vector3(i, 0, j), Quaternion.identity);
                else
                    Instantiate(rock, new Vector3(i, 1, j), Quaternion.identity);
            }
        }
    }

    public void playAgain(){
        // Restores normal time, which characterController.loose set to 0.
        Time.timeScale = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene("solo");
    }

    public void backMenu(){
        Time.timeScale = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }

}
