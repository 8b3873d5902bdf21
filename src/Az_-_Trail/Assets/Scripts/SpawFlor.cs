/*
 * When this trigger meets a SpawFloor-tagged collider, spawns objectSpaw at this x, at y -0.28 and
 * depth 3.
 */
using UnityEngine;

public class SpawFlor : MonoBehaviour
{

    public GameObject objectSpaw;
    
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "SpawFloor" )
        {
            Instantiate(objectSpaw, new Vector3(transform.position.x, -0.28f, 3), Quaternion.identity);
        }
    }
}
