/*
 * Spawns objectSpaw at this object's x during phase 2 only, on a countdown of spawnTime seconds,
 * with itenSpaw choosing the mode. Mode 2 uses a fixed height, modes 1 and 3 a random one, and any
 * other value spawns nothing.
 */
using UnityEngine;

public class spaw : MonoBehaviour
{
    public float spawnTime;
    public int itenSpaw;
    public GameObject objectSpaw;
   
    public int fase;

    GameObject GameManager;

    float curSpawnTime;

    float y;
    // Start is called before the first frame update
    void Start()
    {
        GameManager = GameObject.Find("_GameManager");

        if(itenSpaw == 2)
        {
            // The int overload picks a whole number of seconds from 5 to 9, once per object.
            spawnTime = Random.Range(5, 10);
        }
        curSpawnTime = spawnTime;
        
    }

    // Update is called once per frame
    void Update()
    {
        curSpawnTime -= 1 * Time.deltaTime;
        fase = GameManager.GetComponent<GameManager>().getFase();

        if(fase == 2)
        {
            switch(itenSpaw)
            {
                case 1:
                    if(curSpawnTime <= 0)
                    {
                        instantiate(9, 7, 1);
                        curSpawnTime = spawnTime;
                    }
                    break;
                    
                case 2:
                    if(curSpawnTime <= 0)
                    {
                        // The range arguments are ignored for item 2.
                        instantiate(0, 0, 2);
                        curSpawnTime = spawnTime;
                    }
                    break;

                case 3:
                    if(curSpawnTime <= 0)
                    {
                        instantiate(5, 2, 3);
                        curSpawnTime = spawnTime;
                    }
                    break;

                default:
                    
                    break;
            }
            
        }


        
    }

    private void instantiate(float range_n, float range_pos, int item)
    {
        if(item == 2)
        {   
            y = 2.5f;
            Instantiate(objectSpaw, new Vector3(transform.position.x, y, 2), Quaternion.identity);
        }else
        {
            // The float overload is used because the parameters are floats, so the height is not
            // rounded.
            y = Random.Range(range_n, range_pos);
            // Item 3 gets an extra copy at depth 1 and then falls through to the depth-3 spawn, so
            // each of its spawns makes two objects at the same height, while item 1 makes one.
            if(item == 3)
            {
                Instantiate(objectSpaw, new Vector3(transform.position.x, y, 1), Quaternion.identity);
            }
            Instantiate(objectSpaw, new Vector3(transform.position.x, y, 3), Quaternion.identity);
        }
        
    }
    private void spawItemPlat()
    {
        
    }    
}
