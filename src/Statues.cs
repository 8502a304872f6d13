using UnityEngine;
using UnityEngine.UI; // Pour les UI
using System.Collections.Generic; // Pour les listes
using System; // pour split


/// <summary>
/// Handles placing carried statues on the gate, building mortar and hooking the bucket to the well;
/// needs a Master on the same object and a child named PanelPanier.
/// </summary>
public class Statues : MonoBehaviour
{
    private Master master;
    private Panier panier;


    private void Start()
    {
        master= gameObject.GetComponent<Master>();
        panier = gameObject.transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
    }

    private void Update()
    {
       
    }

    // Fonction qui gère l'ouverture d'une barrière suite au dépot des statues dans des barrières differentes.
    public void gestionBarriere( string name ){
         
        // The barrier named by the argument opens only once all three statue slots hold something
        // other than "0"; its saved flag is then set to 1.
        if( ( PlayerPrefs.GetString( "ImageStatueDiane" ) != "0" ) && ( PlayerPrefs.GetString( "ImageStatueLare" ) != "0" ) && ( PlayerPrefs.GetString( "ImageStatueMercure" ) != "0" ) ){
            master.getSceneEnCours().Find( name ).gameObject.SetActive(false);  
            PlayerPrefs.SetInt(name, 1); 
        } 
        
    }


    // Fonction générique permettant de gerer les actions liées aux statues.
    public void getStatue( string id ){
        
        // The id must read "slot/itemId": the part before the slash is the slot transform and its
        // PlayerPrefs key, the part after must parse as an int or this throws.
        string[] cut =  id.Split('/');
        string statue = cut[0];
        string nomObjet = cut[1];

        // On verifie si l'objet est dans le panier.
        bool isInPanier = panier.inPanierSelect(int.Parse(nomObjet)) ;        
        // On success the slot stores the item id as text, so "0" in that key means an empty slot.
        if (isInPanier)
        {
            // on remplace la seconde image du portique par la statue recupérée avec l'objet qui etait dans le panier. on stocke cette reference dans Player prefs.
            master.getSceneEnCours().Find(statue).GetComponent<Image>().sprite = Resources.Load<Sprite>(nomObjet);

            PlayerPrefs.SetString(statue, nomObjet);
            
            // The placed item is cleared from whichever of the four saved objet slots held it, so
            // it leaves the carried set on reload.
            if (PlayerPrefs.GetInt("objet1") == int.Parse(nomObjet))
            {
                PlayerPrefs.SetInt("objet1", 0);
            }

            if (PlayerPrefs.GetInt("objet2") == int.Parse(nomObjet))
            {
                PlayerPrefs.SetInt("objet2", 0);
            }

            if (PlayerPrefs.GetInt("objet3") == int.Parse(nomObjet))
            {
                PlayerPrefs.SetInt("objet3", 0);
            }

            if (PlayerPrefs.GetInt("objet4") == int.Parse(nomObjet))
            {
                PlayerPrefs.SetInt("objet4", 0);
            }
            panier.showPanier(true);
        }
        else
        {
            
            string statuePosee = PlayerPrefs.GetString(statue);
            Debug.Log(statuePosee);
            // The slot already holds a statue, so a different message is shown than for a missing
            // item.
            if (statuePosee != "0") 
            {
                Affiche.message(18, gameObject); 
            }
            else 
            {
                Affiche.message(17, gameObject); 
            }
            return;
        }
    }


    /// <summary>
    /// Mortar needs items 121, 101, 102 and 40 selected together; if any is missing, message 1052
    /// is shown and nothing changes.
    /// </summary>
    public void makeMortier(){
        // On définit l'id des différents objet utiles.
        int poud = 121; 
        int fer = 101; 
        int clou = 102; 
        int euro = 40;

        // on vérifie si les objets nécessaires sont bien dans le panier.
        bool b_poud = panier.inPanierSelect(poud) ;
        bool b_fer = panier.inPanierSelect(fer) ;        
        bool b_clou = panier.inPanierSelect(clou) ; 
        bool b_euro = panier.inPanierSelect(euro) ;

        if( b_poud && b_fer && b_clou && b_euro ){
             // les différents objets sont retirés du panier mais pas converti aussitot en euros
            // le mortier est crée apres un temps d'attente.
            PlayerPrefs.SetInt("Mortier", 1);
            // The mason bucket is animated toward the basket before the basket contents change.
            master.getSceneEnCours().Find("ImageSeauMaçon").gameObject.GetComponent<moveToPanier>().launchMove = true;
            // The four checked items, 121, 101, 102 and 40, are taken.
            panier.razPanier(fer);
            panier.razPanier(clou);
            panier.razPanier(poud);
            panier.razPanier(euro);
            panier.setInPanier(119);
            panier.showWaitPanier();
        }
        else{
            // affiche un message d'erreur.
            Affiche.message(1052,gameObject);
        }   
    }

    /// <summary>
    /// Runs only while EauPuits is 0, so the bucket can be raised once; later calls do nothing and
    /// show no message.
    /// </summary>
    public void recupSeauPuits()
    {
        if (PlayerPrefs.GetInt("EauPuits") == 0)
        { 
            // On définit l'id des différents objet utiles.
            int unbras = 118; 
            int corde = 9; 

            // on vérifie si les objets nécessaires sont bien dans le panier.
            bool b_unbras = panier.inPanierSelect(unbras) ;
            bool b_corde = panier.inPanierSelect(corde) ;    
          
            if( b_unbras && b_corde  ){
                // The flag is saved before the scene changes, so a repeat click during the
                // animation is ignored.
                PlayerPrefs.SetInt("EauPuits", 1);
                master.getSceneEnCours().Find("ImageCordeSeau").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("seau_puits");
                var ImageCordeSeau2 = master.getSceneEnCours().Find("ImageCordeSeau2");
                ImageCordeSeau2.gameObject.GetComponent<Image>().enabled=true;
                ImageCordeSeau2.gameObject.GetComponent<moveToPanier>().launchMove = true;
                panier.razPanier(unbras);
                panier.razPanier(corde);
                // Items 118 and 9 are taken and item 40 is given, the same id the mortar recipe
                // uses.
                panier.setInPanier(40);
                panier.showWaitPanier();
            }
            else{
                // affiche un message d'erreur.
                Affiche.message(1053,gameObject);
            }   
        }
    } 
}
