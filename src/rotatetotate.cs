using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spins a UI image counter-clockwise at a steady rate.
/// </summary>
public class rotatetotate : MonoBehaviour
{
    RectTransform rectComponent;
    Image imageComp;
    public float rotateSpeed = 200f;
    // Start is called before the first frame update
    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image> ();
    }

    // Update is called once per frame
    void Update()
    {
        // The rate is in degrees per second whatever the frame rate: at 200 the image turns about
        // 200° each second.
        float rotateAmount = rotateSpeed * Time.deltaTime;
        rectComponent.Rotate (0f, 0f, rotateAmount);
    }
}
