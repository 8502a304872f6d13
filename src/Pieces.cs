/*
 * Manages four puzzle slots, ImagePiece1 to ImagePiece4, and the socle image that opens when all
 * are filled. Each slot's PlayerPrefs string holds the name of the piece placed there, and "0"
 * means empty. getPiece moves the basket's selected piece into a slot and saves it. gestionPieces
 * restores slot sprites from the saved names and opens or closes the socle. isInPlace and
 * isInSocle map pieces 70 to 73 onto slots 1 to 4. Master and Panier are cached in Awake, so
 * Panier must sit on a child named PanelPanier.
 */
using UnityEngine;
using UnityEngine.UI;


public class Pieces : MonoBehaviour
{
    private GameObject[] lstImageObjets;
    private Master master;
    private Panier panier;

    private void Awake()
    {
        master = gameObject.GetComponent<Master>();

        panier = transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
    }

    // Update is called once per frame
    void Update()
    {

    }




    public void gestionPieces()
    {

        // Searched on every call. Each tagged object's name is also its PlayerPrefs key, and its
        // saved value is the sprite name to load.
        lstImageObjets = GameObject.FindGameObjectsWithTag("ImagePiece");

        foreach (GameObject item in lstImageObjets)
        {
          string name =  PlayerPrefs.GetString(item.name);
            Debug.Log(name);
            if (name != "0")
            {
                item.GetComponent<Image>().sprite = Resources.Load<Sprite>(name);
            }
        
        }

        Transform socleOuvert = master.getSceneEnCours().Find("ImageSocleOuvert");
        // Unlike getPiece, this both opens and closes the socle, bringing the display back in line
        // with the saved state.
        if (isAllPieces())
        {
            if (socleOuvert)
            {
                socleOuvert.gameObject.SetActive(true);
            }

        }
        else
        {
            if (socleOuvert)
            {
                socleOuvert.gameObject.SetActive(false);
            }
        }



    }




    public void openBourse(string id)
    {
        // id packs three fields separated by '/': object name, piece number and image name, for
        // example "a/5/b". Fewer than three parts throws IndexOutOfRangeException, and a
        // non-numeric piece makes int.Parse throw FormatException.
        string[] arrayId = id.Split('/');

        string idObjet = arrayId[0];
        string idPiece = arrayId[1];
        string idImage = arrayId[2];


        bool isInPanier = panier.inPanierSelect(int.Parse(idPiece));

        // An image whose sprite is already named bourse-ouverte opens again even when the piece
        // isn't selected in the basket.
        bool isBourseOuverte = master.getSceneEnCours().Find(idImage).GetComponent<Image>().sprite.name == "bourse-ouverte";

        if (isInPanier || isBourseOuverte)
        {
            master.ChangeImage(idObjet);
        }
        else
        {
            // The message id is derived from the piece: piece 5 gives message 1005.
            Affiche.message(1000 + int.Parse(idPiece), gameObject);
        }

    }

    public void getPiece(string id)
    {
        string[] arrayId = id.Split('/');

        string idObjet = arrayId[0];
        string idPiece = arrayId[1];

        if (panier.inPanierSelect(int.Parse(idPiece)))
        {
            master.getSceneEnCours().Find(idObjet).GetComponent<Image>().sprite = Resources.Load<Sprite>(idPiece);
            // Saved under the slot name, which is the same key that gestionPieces, isInSocle and
            // isAllPieces read.
            PlayerPrefs.SetString(idObjet, idPiece);


            // Each of the four basket slots holding this piece is reset to 0, so a placed piece no
            // longer counts as carried.
            if (PlayerPrefs.GetInt("objet1") == int.Parse(idPiece))
            {
                PlayerPrefs.SetInt("objet1", 0);
            }
            if (PlayerPrefs.GetInt("objet2") == int.Parse(idPiece))
            {
                PlayerPrefs.SetInt("objet2", 0);
            }
            if (PlayerPrefs.GetInt("objet3") == int.Parse(idPiece))
            {
                PlayerPrefs.SetInt("objet3", 0);
            }
            if (PlayerPrefs.GetInt("objet4") == int.Parse(idPiece))
            {
                PlayerPrefs.SetInt("objet4", 0);
            }


            panier.showPanier(true);

            Transform socleOuvert = master.getSceneEnCours().Find("ImageSocleOuvert");
            // This only opens the socle; closing it is left to gestionPieces.
            if (isAllPieces() && socleOuvert)
            {
                socleOuvert.gameObject.SetActive(true);
            }

        } else
        {
            string name = PlayerPrefs.GetString(idObjet);
            Debug.Log(name);
            // The slot was not filled by this call. A slot already holding a saved piece gives
            // message 19, and an empty one gives message 22.
            if (name != "0")
            {
                Affiche.message(19, gameObject);
            }
            else
            {
                Affiche.message(22, gameObject);
            }
        }

    }

    /// <summary>
    /// Hides the piece's Image when its mapped slot is filled, whichever piece the slot actually
    /// holds. Names other than 70 to 73 are ignored.
    /// </summary>
    public void isInPlace(GameObject piece)
    {
        if (piece.name == "70" && PlayerPrefs.GetString("ImagePiece1") != "0")
        {
            piece.GetComponent<Image>().enabled = false;
        }
        if (piece.name == "71" && PlayerPrefs.GetString("ImagePiece2") != "0")
        {
            piece.GetComponent<Image>().enabled = false;
        }
        if (piece.name == "72" && PlayerPrefs.GetString("ImagePiece3") != "0")
        {
            piece.GetComponent<Image>().enabled = false;
        }
        if (piece.name == "73" && PlayerPrefs.GetString("ImagePiece4") != "0")
        {
            piece.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Same mapping as isInPlace. It returns true only for a name from 70 to 73 whose slot is
    /// filled.
    /// </summary>
    public bool isInSocle(string piece)
    {
        if (piece == "70")
        {
            if (PlayerPrefs.GetString("ImagePiece1") != "0")
                return true;
        }
        if (piece == "71")
        {
            if (PlayerPrefs.GetString("ImagePiece2") != "0")
                return true;
        }
        if (piece == "72")
        {
            if (PlayerPrefs.GetString("ImagePiece3") != "0")
                return true;
        }
        if (piece == "73")
        {
            if (PlayerPrefs.GetString("ImagePiece4") != "0")
                return true;
        }

        return false;
    }

    //verifie si toutes les pieces du cadeau sont bien placees 
    private bool isAllPieces()
    {
        // A slot counts as empty only when its saved value is exactly "0". All four keys are read,
        // with no early exit.
        bool verif = true;

        if (PlayerPrefs.GetString("ImagePiece1") == "0")
        {
            verif = false;
        }
        if (PlayerPrefs.GetString("ImagePiece2") == "0")
        {
            verif = false;
        }
        if (PlayerPrefs.GetString("ImagePiece3") == "0")
        {
            verif = false;
        }
        if (PlayerPrefs.GetString("ImagePiece4") == "0")
        {
            verif = false;
        }

        return verif;
    }

}
