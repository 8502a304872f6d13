/*
 * Once, at start, repositions and rescales every direct child from a 1920 by 1080 layout to the
 * current screen size.
 */
using UnityEngine;
using UnityEngine.UI;

public class setSizeScreen : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        foreach (Transform child in transform)
        {
            if(child.tag != "ImageFond" && child.tag != "ImageObjet" && child.tag != "ImageTonneau" && child.tag != "Image_puzzle")
            {
                float x = child.position.x;
                float y = child.position.y;

                

                // Position scales proportionally: x 960 on a 1280-wide screen gives prx 2 and a
                // new x of 640.
                float prx = 1920.0f / x;
                float pry = 1080.0f / y;


                float ratiox = Screen.width / 1920.0f;
                float ratioy = Screen.height / 1080.0f;

                child.position = new Vector3(Screen.width / prx, Screen.height / pry, 0);

                // These tags use the width ratio on both axes, keeping their proportions.
                if (child.tag == "ImageCadran" || child.tag == "ImageBoulet" || child.tag == "ImageButton")
                {
                    ratioy = ratiox;
                }

                child.localScale = new Vector3(ratiox, ratioy, 1.0f);

            }

            // Puzzle children keep their own scale, multiplied by the screen ratios. Background,
            // object and barrel tags are left untouched.
            if (child.tag == "Image_puzzle")
            {
                float x = child.position.x;
                float y = child.position.y;

                float prx = 1920.0f / x;
                float pry = 1080.0f / y;

                float ratiox = (Screen.width / 1920.0f)* child.localScale.x;
                float ratioy = (Screen.height / 1080.0f)* child.localScale.y;

                child.position = new Vector3(Screen.width / prx, Screen.height / pry, 0);

                child.localScale = new Vector3(ratiox, ratioy, 1.0f);

            }


        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
