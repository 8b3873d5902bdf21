/*
 * In phase 3 only, spawns the Plataform prefab at this object's x and depth -2 every spawnTime
 * seconds, reading the phase from _GameManager each frame. The timer keeps counting down in other
 * phases.
 */
using UnityEngine;

public class SpawPlataform : MonoBehaviour
{
    public GameObject Plataform;
    public float spawnTime;

    GameObject GameManager;

    float curSpawnTime;
    int fase;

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
                // The int overload gives whole-number heights from 1 to 6.
                float rand = Random.Range(1, 7);
                instantiate(Plataform, rand);
                curSpawnTime = spawnTime;
            }
        }
    }

    void instantiate(GameObject obj, float _y)
    {
        Instantiate(obj, new Vector3(transform.position.x, _y, -2), Quaternion.identity);
        Debug.Log("opaopa");
    }
}
