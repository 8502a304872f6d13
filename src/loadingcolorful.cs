using UnityEngine;
using UnityEngine.UI;

public class loadingcolorful : MonoBehaviour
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
        // Fills by speed per second. Clamping stops it at exactly 1, where the else branch
        // restarts the loop. A speed of 0 never fills.
        if(imageComp.fillAmount != 1){
                imageComp.fillAmount += Time.deltaTime * speed;
            }else{
                imageComp.fillAmount = 0;
            }
    }
}
