/*
 * Moves the character right each frame at ballSpeed, jumps on a new touch or the space key, and
 * allows one weaker jump in the air. Touching objects tagged GI or BI stores their names in itens
 * or badItens and destroys them. Each frame those names set the phase on _GameManager and the
 * speed, or call GameOver.
 */
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{

    public GameObject GameManager;
    public GameObject Spawer;
    public GameObject bg;

    public AudioSource AudioTheme;

    GameObject blockManager;
    GameObject gameManager;
    GameObject MainCamera;

    /// <summary>
    /// Lags ballSpeed by one frame, because Translate uses it before it is refreshed, so on the
    /// first frame the character does not move.
    /// </summary>
    float currentSpeed;

    public float ballSpeed = 2.0f;
    float jumpForce = 350.0f;


    ArrayList itens;

    public  ArrayList badItens;

    Animator anim;
    Rigidbody2D rb;

    bool grounded;
    bool doubleJump;

    // Start is called before the first frame update
    void Start()
    {
        MainCamera = GameObject.Find("MainCamera");
        GameManager = GameObject.Find("_GameManager");

        itens = new ArrayList();
        badItens = new ArrayList();

        
        anim = GetComponent<Animator>();
        doubleJump = false;

        rb = GetComponent<Rigidbody2D>();
        grounded = true;

        AudioTheme.Play();
    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i<itens.Count; i++)
        {
        }

        //Fezes de Acumulo de Itens
        if(itens.Count == 3)
        {
            // Only an exact count of 3 sets phase 2. The name checks below run later in the same
            // frame, so if the first three items are the Piao, Bola and Livro clones, phase 3 and
            // speed 7 win.
            GameManager.GetComponent<GameManager>().setFase(2);
             ballSpeed = 4.0f;
        }
        if(itens.Contains("Piao(Clone)") && itens.Contains("Bola(Clone)") && itens.Contains("Livro(Clone)"))
        {
            GameManager.GetComponent<GameManager>().setFase(3);
            ballSpeed = 7f;
        }
        // Checked last, so it overrides the blocks above, and while these three names stay in
        // itens it runs again every frame.
        if(itens.Contains("Dim(Clone)") && itens.Contains("Sexo(Clone)") && itens.Contains("Trampo(Clone)"))
        {
            GameManager.GetComponent<GameManager>().setFase(4);
            ballSpeed = 2.0f;
             GameManager.GetComponent<GameManager>().GameOver();
        }

        //GameOver
        if(badItens.Count == 1)
        {
            Debug.Log("ta mais ou menos");
        }
        if(badItens.Count == 2)
        {
            Debug.Log("aqui a coisa fico preta");
        }
        // Only an exact count of 3 ends the game, and this call also repeats each frame while the
        // count holds.
        if(badItens.Count == 3)
        {
             GameManager.GetComponent<GameManager>().GameOver();
        }

       
       
        transform.Translate(Vector2.right * currentSpeed * Time.deltaTime);
        currentSpeed = ballSpeed;


        if (grounded)
        {
      
            anim.SetBool("grounded", true);
            // Restores the air jump on every grounded frame, so one extra jump is available after
            // each takeoff.
            doubleJump = true;

            // Each touch that begins this frame adds its own force, and the space key below can
            // add one more in the same frame.
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began && grounded == true)
                {
                    rb.AddForce(Vector2.up * jumpForce);
                }
            }

            if (Input.GetKeyDown("space"))
            {
                rb.AddForce(Vector2.up * jumpForce);

            }

        }
        else
        {
            anim.SetBool("grounded", false);
            if (doubleJump)
            {
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        doubleJump = false;
                        rb.AddForce(Vector2.up * 300.0f);
                    }
                }

                if (Input.GetKeyDown("space"))
                {
                    doubleJump = false;
                    rb.AddForce(Vector2.up * 300.0f);
                }
            }

        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        //pisando no chão
        if (coll.gameObject.tag == "FloorColl" || coll.gameObject.tag == "Plataform")
        {
            grounded = true;
            
        }
        
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "GI")
        {
            
            itens.Add(other.gameObject.name);
            Destroy(other.gameObject);
            
        }
        if (other.gameObject.tag == "BI")
        {
            badItens.Add(other.gameObject.name);
            Destroy(other.gameObject);

        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "FloorColl" || other.gameObject.tag == "Plataform")
        {
            // Leaving a floor or platform trigger is what marks the character airborne, and
            // OnCollisionEnter2D sets it back.
            grounded = false;
        }
    }

}
