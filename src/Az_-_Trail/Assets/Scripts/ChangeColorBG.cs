/*
 * Fades this object's renderer color from cyan to yellow to red to dark purple, then jumps back to
 * cyan. colorstep grows by 0.0055 per frame, so with every set to 1 each fade takes about 182
 * frames.
 */
using UnityEngine;

public class ChangeColorBG : MonoBehaviour
{
    

    public float every;
    float colorstep;

    Color[] colors = new Color[4];

    int i;
    Color lerpedColor = Color.cyan;

    // Start is called before the first frame update
    void Start()
    {
        colors[0] = Color.cyan;
        colors[1] = Color.yellow;
        colors[2] = Color.red;
        colors[3] = new Color(0.2f, 0, 0.3f);
       
    }

    // Update is called once per frame
    void Update()
    {
        if(colorstep < every)
        {
            lerpedColor = Color.Lerp(colors[i], colors[i+1], colorstep);
            GetComponent<Renderer>().material.color = lerpedColor;
            colorstep += 0.0055f;

        }else{
            colorstep = 0;
            // Capped at 2 because the fade reads colors[i+1], which must stay inside the
            // four-entry array.
            if(i < colors.Length - 2)
            {
                i++;
            }else
            {
                i = 0;
            }
        }
        

    }
}
