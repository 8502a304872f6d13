using UnityEngine;
using UnityEngine.UI;

public class simplerotate : MonoBehaviour
{
    RectTransform rectComponent;
    Image imageComp;
    public float rotateSpeed = 200f;
    float currentvalue = 0;
    // Start is called before the first frame update
    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image> ();
    }

    // Update is called once per frame
    void Update()
    {
        currentvalue = currentvalue + (Time.deltaTime * rotateSpeed);
        // The int cast snaps the angle to 72° steps, five per turn. For example, currentvalue 2.7
        // gives -144°.
        rectComponent.transform.rotation = Quaternion.Euler(0f,0f,-72f * (int)currentvalue);
    }
}
