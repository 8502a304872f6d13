using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Map thumbnail: white for a visited scene, black for a non-visited or current one.
/// </summary>
public class Vignette : MonoBehaviour {
    // On récupère les différents objets de l'inspector.
    [SerializeField][Tooltip("Images vers lesquelles on peut se déplacer")]
    public GameObject[] Destinations;

    [SerializeField][Tooltip("Vrai si scène en cours")]
    public bool selection;
    [SerializeField][Tooltip("Vrai si scène déjà visitée")]
    public bool active;

    // Methode permettant de mettre la vignette couleur blanche=active, noire si pas active.
    public void setActive(bool active) {
        if(active){           
            gameObject.GetComponent<Image>().color = Color.white;
        } else{            
            gameObject.GetComponent<Image>().color = Color.black;
        }
    }

    // Methode pour mettre la vignette en couleur noire.
    public void setSelection(bool select) {
        // False leaves the color unchanged; only true darkens the thumbnail.
        if (select) {
            gameObject.GetComponent<Image>().color = Color.black;   
        }
    }

    void Start(){
    }

    void Update(){
        
    }

}
