/*
 * Moves a feather from pos once activate is set, and stops it below the ImageFinPlume marker in
 * the current scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class plume : MonoBehaviour
{
    public bool activate = false;
    public Vector3 pos;
    public float speed = 100.0f;
    private float aleaY;
    public float angle = -45.0f;
    private Master master;

    void Start()
    {
        aleaY = -1;
        // Master must sit on the grandparent of this object.
        master = transform.parent.parent.gameObject.GetComponent<Master>();
    }
    void Update()
    {
        if (activate)
        {
            // With aleaY at -1 and speed 100, it falls 100 units per second and drifts right 20.
            // The angle is overwritten each frame, so it turns -5 degrees per second.
            pos.y = pos.y + (speed * Mathf.RoundToInt(aleaY) * Time.deltaTime);
            pos.x = pos.x + (speed * Time.deltaTime / 5);
            angle = -Time.deltaTime * 5;
            transform.Rotate(0, 0, angle);
            transform.position = pos;

            Transform finPlume = master.getSceneEnCours().Find("ImageFinPlume");
            if (transform.position.y < finPlume.position.y)
            {
                activate = false;
                // Stores the final z rotation and hides the marker.
                PlayerPrefs.SetFloat("rotationPlume", transform.rotation.eulerAngles.z);
                finPlume.gameObject.GetComponent<Image>().enabled = false;
            }
        }
    }
}
