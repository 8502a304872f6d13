/*
 * Moves a hidden sprite leftward, rising one unit per frame, once the public activate flag is set,
 * and triggers the current scene's "ImagePlume" when it crosses a screen-scaled x threshold. Start
 * caches the Master from the canvas, which Update uses to find that plume.
 */
using UnityEngine;
using UnityEngine.UI;
public class RandomTraverser : MonoBehaviour
{
    Animator anim;
    public GameObject canvas;
    Vector3 position;
    float aleaY;
    public int sens;
    public float speed = 1;
    public bool activate=false;

    Master master;

    // Start is called before the first frame update
    void Start()
    {

        anim = gameObject.GetComponent<Animator>();

        anim.enabled = false;
        anim.GetComponent<Image>().enabled = false;
        aleaY = 1;
        position = transform.position;
        transform.localScale = new Vector3(1, 1, 1);
        master = canvas.GetComponent<Master>();
    }

    // Update is called once per frame
    void Update()
    {
        if (activate==true)
        {

            PlayerPrefs.SetInt("Pigeon", 1);
            position.y += Mathf.RoundToInt(aleaY);

            // sens sets direction: a positive value moves left, and the speed is scaled by frame
            // time.
            position.x -= sens * 100 * speed * Time.deltaTime;

            transform.position = position;

            // Integer math scales 555 from a 1920-wide layout, e.g. 555*1280/1920 = 370.
            int seuil = 555 * Screen.width / 1920;
            if (position.x < seuil)
            {
                Transform plume = master.getSceneEnCours().Find("ImagePlume");
                // Only the first crossing sets the plume's position.
                if (plume.gameObject.GetComponent<plume>().activate == false)
                {
                    plume.gameObject.GetComponent<plume>().pos = position;
                    plume.gameObject.GetComponent<Image>().enabled = true;
                    plume.gameObject.GetComponent<plume>().activate = true;
                }

            }

            // Stops motion once the sprite is 100 units past the left edge.
            if (position.x < -100)
            {
                activate = false;
                anim.enabled = false;
            }



        }
        else
        {
            if (PlayerPrefs.GetInt("Pigeon") == 0)
            {
                // Resyncs the cached position only while the "Pigeon" preference is still 0.
                position = transform.position;
            }

        }




    }


}
