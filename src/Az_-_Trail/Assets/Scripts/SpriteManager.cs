using UnityEngine;
/// <summary>
/// Only holds a public level value; Start and Update are empty.
/// </summary>
public class SpriteManager : MonoBehaviour
{
      public int level;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
