/*
 * In phase 3 only, spawns one of the Predios prefabs at this object's x, a fixed height of 2.2 and
 * depth 5, each time the spawnTime countdown expires.
 */
using UnityEngine;

public class SpawPredios : MonoBehaviour
{
    public GameObject[] Predios;
    public float spawnTime;

    GameObject GameManager;

    float curSpawnTime;
    int fase;

    int predioEscolhido;

    void Start()
    {
        curSpawnTime = spawnTime;
        GameManager = GameObject.Find("_GameManager");
    }

    // Update is called once per frame
     void Update()
    {
        curSpawnTime -= 1 * Time.deltaTime;

        fase = GameManager.GetComponent<GameManager>().getFase();
        
        if(fase == 3)
        {
            if(curSpawnTime <= 0)
            {
                // The exclusive upper bound gives indices 0 to 2, so only the first three entries
                // are used and Predios needs at least three.
                predioEscolhido = Random.Range(0,3);
                
                instantiate(Predios[predioEscolhido]);
                curSpawnTime = spawnTime;
            }
        }
    }

    void instantiate(GameObject obj)
    {
        Instantiate(obj, new Vector3(transform.position.x, 2.2f, 5), Quaternion.identity);
        Debug.Log("opaopa");
    }
}
