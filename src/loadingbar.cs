using UnityEngine;
using UnityEngine.UI;

public class loadingbar : MonoBehaviour
{
    RectTransform rectComponent;
    Image imageComp;
    public float speed = 0f;
    // Start is called before the first frame update
    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image> ();
        imageComp.fillAmount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Image clamps fillAmount to 0–1, so it lands exactly on 1 and the next frame restarts it.
        // A speed of 0 leaves it empty.
        if(imageComp.fillAmount != 1){
                imageComp.fillAmount += Time.deltaTime * speed;
            }else{
                imageComp.fillAmount = 0;
            }
    }
}
