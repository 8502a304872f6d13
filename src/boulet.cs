using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The catapult's ball: once catapulte sends it, it flies forward and falls until it leaves the
/// screen, then hides and saves "Catapulte" so that the throw happens once.
/// </summary>
public class boulet : MonoBehaviour
{
    public bool send = false;
    public float speed = 800f;
    float chute = 0;

    void Update()
    {
        if (send)
        {
            chute += 600 * Time.deltaTime;
            transform.position = transform.position + new Vector3(speed, -chute, 0) * Time.deltaTime;
            if (transform.position.x > Screen.width || transform.position.y < 0)
            {
                send = false;
                GetComponent<Image>().enabled = false;
                PlayerPrefs.SetInt("Catapulte", 1);
            }
        }
    }
}
