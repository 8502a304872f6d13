using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flies a scene image into the basket once launchMove is set, then hides it and puts it back at
/// its home position. The image sits in a place ("tableau") of the chapter canvas.
/// </summary>
public class moveToPanier : MonoBehaviour
{
    public bool launchMove = false;
    public Vector2 positionInitiale;
    public float speed = 1500f;

    void Start()
    {
        positionInitiale = GetComponent<RectTransform>().anchoredPosition;
    }

    void Update()
    {
        if (launchMove)
        {
            Transform panier = transform.parent.parent.Find("PanelPanier");
            transform.position = Vector3.MoveTowards(transform.position, panier.position, speed * Time.deltaTime);
            if (transform.position == panier.position)
            {
                launchMove = false;
                GetComponent<Image>().enabled = false;
                GetComponent<RectTransform>().anchoredPosition = positionInitiale;
            }
        }
    }
}
