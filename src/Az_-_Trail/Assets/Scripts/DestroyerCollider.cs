using UnityEngine;

public class DestroyerCollider : MonoBehaviour
{

    GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("character");
    }

    // Update is called once per frame
    void Update()
    {
        float velocity = Player.GetComponent<Player>().ballSpeed;
        // Moves at the player's ballSpeed so it keeps pace with the player.
        transform.Translate(new Vector2(velocity, 0) * Time.deltaTime);
    }

    private void OnTriggerExit2D(Collider2D other) {
        // Destroys any object leaving the trigger, whatever its tag.
        Destroy(other.gameObject);
    }
}
