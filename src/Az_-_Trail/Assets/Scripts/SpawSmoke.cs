/*
 * Reacts once to each phase step reported by _GameManager. It switches the character's Animator to
 * the walk flag for the new phase (boyWalk, adultWalk, oldWalk) and spawns SmokeSpawn at
 * positionSmoke if the timer has run out. lastFase records the steps already handled and moves up
 * by one per frame.
 */
using UnityEngine;

public class SpawSmoke : MonoBehaviour
{

    public GameObject SmokeSpawn;

    public GameObject positionSmoke;
    public GameObject Player;
    public GameObject GameManager;

   
    /// <summary>
    /// Never assigned, so it keeps its default 0; after the first spawn the timer resets to 0 and
    /// stays at or below it, so every later step spawns smoke.
    /// </summary>
    float spawnTime;
    float curSpawnTime;
    int fase;
    int lastFase;


    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        // A phase step within the first 3 seconds changes only the animation and spawns no smoke.
        curSpawnTime = 3f;
        GameManager = GameObject.Find("_GameManager");
        Player = GameObject.Find("character");
        
        lastFase = 1;
        anim = Player.GetComponent<Animator>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
        curSpawnTime -= 1 * Time.deltaTime;
        fase = GameManager.GetComponent<GameManager>().getFase();
        
        // A jump of two phases is caught up over frames: with fase 3 and lastFase 1, the fase 3
        // block runs twice, raising lastFase to 2 and then to 3.
        if(fase > lastFase)
        {
            //fase 2
            if(fase == 2)
            {
                if(curSpawnTime <= 0)
                {
                    Instantiate(SmokeSpawn, new Vector3(positionSmoke.transform.position.x, positionSmoke.transform.position.y, 1), Quaternion.identity);
                    curSpawnTime = spawnTime;
                }

                anim.SetBool("baby",false);
                anim.SetBool("adultWalk",false);
                anim.SetBool("boyWalk",true);
                anim.SetBool("oldWalk",false);

                lastFase++;
            }
            //fase 3
            if(fase == 3)
            {
                if(curSpawnTime <= 0)
                {
                    Instantiate(SmokeSpawn, new Vector3(positionSmoke.transform.position.x, positionSmoke.transform.position.y, 1), Quaternion.identity);
                    curSpawnTime = spawnTime;
                }
        
                anim.SetBool("baby",false);
                anim.SetBool("adultWalk",true);
                anim.SetBool("boyWalk",false);
                anim.SetBool("oldWalk",false);

                lastFase++;
            }
            if(fase == 4)
            {
                if(curSpawnTime <= 0)
                {
                    Instantiate(SmokeSpawn, new Vector3(positionSmoke.transform.position.x, positionSmoke.transform.position.y, 1), Quaternion.identity);
                    curSpawnTime = spawnTime;
                }

                anim.SetBool("baby",false);
                anim.SetBool("adultWalk",false);
                anim.SetBool("boyWalk",false);
                anim.SetBool("oldWalk",true);

                lastFase++;

            }
        }
    }
}
