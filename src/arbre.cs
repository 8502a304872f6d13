/*
 * Spins this object once launchRotate is set. After the spin has built up, it reveals ImageGui in
 * the current scene, starts its move and updates the Panier. It then sets ArbreGui, so Update does
 * nothing afterwards and this happens only once.
 */
using UnityEngine;

public class arbre : MonoBehaviour
{
    public bool launchRotate = false;
    public GameObject canvas;
    public GameObject panelPanier;
    float angle = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("ArbreGui") == 0){
            if(launchRotate){
                if(this.transform.rotation.z < 90){
                    // angle is cumulative time and is applied again each frame, so the spin speeds
                    // up. angle passes 2 after about two seconds of rotating.
                    angle += Time.deltaTime;
                    this.transform.Rotate(0,0,angle);
                }
            }
            if(angle > 2){
                var target = canvas.GetComponent<Master>().getSceneEnCours().Find("ImageGui");
                target.GetComponent<UnityEngine.UI.Image>().enabled = true;
                target.GetComponent<moveToPanier>().launchMove = true;
                Panier pan = panelPanier.GetComponent<Panier>();
                pan.razPanier(126);
                pan.razPanier(17);
                pan.setInPanier(127);
                pan.showWaitPanier();
                PlayerPrefs.SetInt("ArbreGui",1);
            }
        }
    }

    
}
