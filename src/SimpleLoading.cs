using UnityEngine;
using UnityEngine.UI;

public class SimpleLoading : MonoBehaviour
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
        // The negated angle spins the image clockwise at rotateSpeed degrees per second.
        rectComponent.Rotate (0f, 0f, -(rotateSpeed * Time.deltaTime));
    }
}
