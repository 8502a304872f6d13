using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;



/// <summary>
/// Turns amphorae to reveal stained glass and moves the glass into the basket; razAmphores restores
/// turned amphorae on scene start.
/// </summary>
public class Vase : MonoBehaviour
{

    private Master master;
    private Panier panier;

    private void Start()
    {

        master = gameObject.GetComponent<Master>();
        panier = gameObject.transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
        razAmphores();
    }    

    private void Update()
    {
        
    }

    // Difference selon le type d'amphore.
    public void gestionVase(string id){

        bool select = false;

        // The id reads "amphora/glass/itemId[/itemId...]"; any listed item that is selected in the
        // basket turns the amphora.
        string[] cut = id.Split('/');
        string name = cut[0];
        string nameVitrail = cut[1];
        int amphore = int.Parse(cut[2]);

        


        if(PlayerPrefs.GetInt(name) == 0)
            {
           
            // On verifie si l'objet est dans le panier.
            if (cut.Length > 2) 
            {
                for (int x = 2; x < cut.Length; x++)
                {
                    int ampho = int.Parse(cut[x]);
                    select = panier.inPanierSelect(ampho);
                    if (select)
                    { 
                        break; 
                    } 
                }
                   
            }
            
            if (select)
                    {
                            // On modifie l'image de la seconde idmage de l'ampho.
                    master.getSceneEnCours().Find(name).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("60");
                                 
                                // on affiche le vitrail correspondant derriere l'ampho.
                master.getSceneEnCours().Find(nameVitrail).gameObject.GetComponent<Image>().enabled=true;
                                // Saving 1 under the amphora name makes later clicks do nothing
                                // and lets razAmphores restore it.
                                PlayerPrefs.SetInt(name, 1); 
           
                    }
                    else
                    {
                        Affiche.errorInfo(43, panier.nbSelectInPanier(), transform);
                    }
             
        }
    }


    public void setVitrailInTresor(string ImageVitrail){
       //. on recupere le nom de la ressource du vitrail.
        Transform vitrail = master.getSceneEnCours().Find(ImageVitrail);
       // The sprite name must be a number, since it is used as the basket item id.
       int numVitrail = int.Parse( vitrail.gameObject.GetComponent<Image>().sprite.name );
      
       // on met en panier le vitrail.
       if( panier.setInPanier( numVitrail) ){
            // On stocke ce qui a ete mis en panier dans le player pref.
            PlayerPrefs.SetInt( ImageVitrail, numVitrail );            
            
            // Doubled before the move so the glass appears enlarged on its way to the basket.
            vitrail.localScale = new Vector3(2,2,1); 

            vitrail.GetComponent<moveToPanier>().launchMove = true;

            StartCoroutine(showPanierWait());
        } 
    }
    IEnumerator showPanierWait()
    {
        
        // Two seconds lets the move animation finish before the basket opens.
        yield return new WaitForSeconds(2);
        panier.showPanier(true);
    }

    // Au demarrage de la scene, on controle que les amphore retournées sont bien visibles le vitrail associé.
    public void razAmphores(){

        // on controle les 4 emplacements d'ampho possible
        for (int i = 1 ; i < 5 ; i++ ){
            // si on trouve une image d'ampho modifié
            if ( PlayerPrefs.GetInt("Amphore"+i.ToString()) == 1 )
            {
                // on retrouve l'ampho par son nom.
                if( master ){
                   
                    // Start may run before the scene is set, so master and scene are checked
                    // before searching.
                    Transform trans = master.getSceneEnCours();

                    if( trans ){
                        var amphore = trans.Find("Amphore"+i.ToString());
                        if( amphore != null )
                        {
                            amphore.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("60");
                            // Vitrail i is 0 until collected: glass is shown behind a turned
                            // amphora and hidden once it has been taken.
                            if ( PlayerPrefs.GetInt("Vitrail"+i.ToString()) == 0)
                            {
                                var vitrail =  master.getSceneEnCours().Find("Vitrail"+i.ToString());
                                if(vitrail!= null){
                                    vitrail.gameObject.GetComponent<Image>().enabled = true;   
                                }
                                
                            }
                            else
                            {
                                var vitrail =  master.getSceneEnCours().Find("Vitrail"+i.ToString());
                                if(vitrail!= null){
                                    vitrail.gameObject.GetComponent<Image>().enabled = false;   
                                }
                                
                            }
                        }
                    }                                         
                }
            }
        }
    }
}
