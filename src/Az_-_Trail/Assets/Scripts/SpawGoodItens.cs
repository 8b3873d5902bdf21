/*
 * Spawns good items at this object's x each time a spawnTime countdown expires. It picks from
 * Itensfase2 in phase 2 and from Itensfase3 in phase 3, and spawns nothing in other phases. The
 * phase is read from _GameManager every frame.
 */
using UnityEngine;

public class SpawGoodItens : MonoBehaviour
{

    public GameObject firstItem;
    public GameObject secondItem;
    public GameObject thirdItem;

    public GameObject[] Itensfase2;
    public GameObject[] Itensfase3;

    public GameObject GameManager;

    public float spawnTime;    

    int fase;
    int lastFase;

    float curSpawnTime;
    // Start is called before the first frame update
    void Start()
    {
        lastFase = 1;
        curSpawnTime = spawnTime;
        GameManager = GameObject.Find("_GameManager");
        
    }

    // Update is called once per frame
    void Update()
    {
        fase = GameManager.GetComponent<GameManager>().getFase();
        
        // The countdown runs in every phase, so an already expired timer spawns on the first frame
        // of phase 2.
        curSpawnTime -= 1 * Time.deltaTime;
        if(fase == 2)
        {
            if(curSpawnTime <= 0)
            {
                // The int overload returns 2 to 7, so items appear only at whole-number heights.
                float rand = Random.Range(2,8);
                // The upper bound is exclusive, giving indices 0 to 2, so Itensfase2 needs at
                // least three entries; phase 3 below needs six.
                int randGIitem = Random.Range(0,3);
                instantiate(Itensfase2[randGIitem], rand);
                curSpawnTime = spawnTime;
            }
        }
        if(fase == 3)
        {
            if(curSpawnTime <= 0)
            {
                float rand = Random.Range(2,8);
                int randGIitem = Random.Range(0,6);
                instantiate(Itensfase3[randGIitem], rand);
                curSpawnTime = spawnTime;
            }

        }
        
    }


    void instantiate(GameObject obj, float _y)
    {
        Instantiate(obj, new Vector3(transform.position.x, _y, 2), Quaternion.identity);
    }

}
