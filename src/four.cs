/*
 * Runs a cooking puzzle whose stage is stored in the PlayerPrefs key "Four". Stage 0 waits until
 * items 38 and 68 are both selected in the basket. Stage 1 then runs through messages 46 to 49 on
 * repeated clicks, and stage 2 through 50 to 53 before returning to 0. Stage 3 bakes over several
 * clicks, and stage 4 follows once item 4000 is added to the basket. GestionFour advances the
 * stage on each click, and GestionPate builds the dough from basket items. Update animates the
 * dough onto the fagot and then sets stage 3. The click counters live only in fields, so they
 * restart at 0 whenever the component is recreated, while Four persists.
 */
using UnityEngine;
using UnityEngine.UI;
public class four : MonoBehaviour
{
    int nbVisuFourFlamme =0;
    int nbVisuFourChaud =0;
    int nbVisuFourCuisson =0;
    /// <summary>
    /// Set by GestionPate to start the move animated in Update, and cleared when the dough arrives.
    /// </summary>
    bool translate=false;
    Master master;
    Panier panier;
    JsonReader jsonReader;

    // Start is called before the first frame update
    void Start()
    {
        master = gameObject.GetComponent<Master>();
        panier =transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
        jsonReader = gameObject.GetComponent<JsonReader>();
    }

    // Update is called once per frame
    void Update()
    {
        if(translate)
        {
            // Each frame moves the dough toward the fagot at 500 units per second scaled by frame
            // time. MoveTowards lands exactly on the target, so the equality test ends the move by
            // swapping both sprites and setting Four to 3 for GestionFour's baking stage.
            Transform pate = master.getSceneEnCours().Find("ImageFabricationPate"); 
            Transform fagot = master.getSceneEnCours().Find("ImageFagotBois");
            // Move our position a step closer to the target.
            float step =  500 * Time.deltaTime; // calculate distance to move
            if(pate)
            {
                pate.position = Vector3.MoveTowards(pate.position, fagot.position, step);
                if(pate.position==fagot.position)
                {
                pate.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("0");
                //Sprite bois cuisson bois
                fagot.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("12"); 
                fagot.gameObject.GetComponent<Image>().color = Color.white;
				PlayerPrefs.SetInt("FourAssiette",1); 
                PlayerPrefs.SetInt("Four",3); 
                translate=false;
                }
            }

        }
       
    }
    public void GestionFour()
    {
        // The fagot is looked up in the current scene on every call and reused by every stage
        // below.
        Transform fagot = master.getSceneEnCours().Find("ImageFagotBois"); 
        // The stage blocks are separate ifs that reread Four, so a transition can fall into a
        // later block on the same click. Lighting sets Four to 1 and immediately shows message 46,
        // and collecting the bake sets 4 and immediately shows 2019.
        if(PlayerPrefs.GetInt("Four")==0)
        {
            int total = 0;
            // Once item 38 has been selected, the Fagot flag is saved, so it still counts on later
            // clicks even if 38 is no longer selected.
            if(panier.inPanierSelect(38) || PlayerPrefs.GetInt("Fagot")==1)
            {
                total++;
                PlayerPrefs.SetInt("Fagot",1);
            }
            if(panier.inPanierSelect(68))
            {
                total++;
            }
            if(total==0)
            {
                Affiche.message(44,gameObject);
            }
            if(total==1)
            {
                Affiche.message(45,gameObject);
            }
            if(total==2)
            {


                fagot.gameObject.GetComponent<Image>().color = Color.white;
                fagot.gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("fagot-bois");
                fagot.gameObject.GetComponent<Image>().enabled=true;
                master.getSceneEnCours().Find("UIParticleFeu1").GetComponent<UIParticleSystem>().Play();
                master.getSceneEnCours().Find("UIParticleFeu2").GetComponent<UIParticleSystem>().Play();
                master.getSceneEnCours().Find("UIParticleFeu3").GetComponent<UIParticleSystem>().Play();

                // Object 38 is rewritten in the shared list, and the whole list is saved to
                // objets.json, the file JsonReader.loadObjets reads in preference to its asset on
                // later loads.
                Objet objetChange = null;
                foreach (Objet obj in jsonReader.objets.itemsObjets)
                {
                    if(obj.id==38)
                    {
                        objetChange = obj;
                    }
                }
                objetChange.id=38;
                objetChange.draggable = true;
                objetChange.scene="Enfer_interieur_grotte";
                objetChange.posx = 431;
                objetChange.posy = 124;
                objetChange.width=200; 
                objetChange.height=200;
                objetChange.angle=-26;
                objetChange.objets = "";
                string chemin = System.IO.Path.Combine(Application.persistentDataPath, "objets.json"); 
                string json = JsonUtility.ToJson(jsonReader.objets,true);
                System.IO.File.WriteAllText(chemin,json);  

                panier.showPanier(true);

                PlayerPrefs.SetInt("Four",1);  
            }


        }
         // Stage 2 takes four clicks: counts 0 to 2 show messages 50 to 52, and the fourth shows
         // 53, resets the counter and drops back to stage 0. Because this block comes before stage
         // 1, the switch from 1 to 2 waits for the next click.
         if(PlayerPrefs.GetInt("Four")==2)
        {
            fagot.gameObject.GetComponent<Image>().color = Color.grey;
             if(nbVisuFourChaud==0)
            {
                Affiche.message(50,gameObject);
            }
            if(nbVisuFourChaud==1)
            {
                Affiche.message(51,gameObject);
            }
            if(nbVisuFourChaud==2)
            {
                Affiche.message(52,gameObject);
            }
            if(nbVisuFourChaud<3)
            {
                nbVisuFourChaud++;
            }
            else
            {
                PlayerPrefs.SetInt("Four",0);
                Affiche.message(53,gameObject);  
                nbVisuFourChaud=0; 
            }
        }

        // Counts 0 to 2 show messages 46 to 48 while darkening the fagot. Count 3 stops the three
        // particle systems, shows 49 and moves to stage 2. Count 0 is used up on the lighting
        // click, so three more clicks reach stage 2.
        if(PlayerPrefs.GetInt("Four")==1)
        {
            if(nbVisuFourFlamme==0)
            {
                Affiche.message(46,gameObject);
            }
            if(nbVisuFourFlamme==1)
            {
                Affiche.message(47,gameObject);
                fagot.gameObject.GetComponent<Image>().color = Color.grey;
            }
            if(nbVisuFourFlamme==2)
            {
                Affiche.message(48,gameObject);
                fagot.gameObject.GetComponent<Image>().color = Color.black;
            }
            if(nbVisuFourFlamme==3)
            {
                fagot.gameObject.GetComponent<Image>().color = Color.grey;
                fagot.gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("0");

                //Remove particule feu
                master.getSceneEnCours().Find("UIParticleFeu1").GetComponent<UIParticleSystem>().Stop();
                master.getSceneEnCours().Find("UIParticleFeu2").GetComponent<UIParticleSystem>().Stop();
                master.getSceneEnCours().Find("UIParticleFeu3").GetComponent<UIParticleSystem>().Stop();
                Affiche.message(49,gameObject);
                nbVisuFourFlamme=0;
                PlayerPrefs.SetInt("Four",2);
            }
            else
            {
                nbVisuFourFlamme++;
            }
        }

        // Trace: counts 0, 1 and 2 show messages 67, 68 and 69 with sprites 12_1 to 12_3, and the
        // shared increment below advances the count each time. At count 3 with room in the basket,
        // item 4000 is added and Four becomes 4. With a full basket, the decrement cancels the
        // increment, so the count stays 3 and the next click retries.
        if(PlayerPrefs.GetInt("Four")==3)
        {
            if(nbVisuFourCuisson == 0)
            {
                Affiche.message(67,gameObject);
                fagot.gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("12_1"); 

            }
             if(nbVisuFourCuisson == 1)
            {
                Affiche.message(68,gameObject);
                fagot.gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("12_2"); 
            }
             if(nbVisuFourCuisson == 2)
            {
                Affiche.message(69,gameObject);
                fagot.gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("12_3"); 
            }
             if(nbVisuFourCuisson == 3)
            {
                if(!panier.isFull())
                {
                    fagot.gameObject.GetComponent<Image>().color = Color.white;
                    fagot.gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("4000"); 
                    fagot.gameObject.GetComponent<moveToPanier>().launchMove = true;
                    panier.setInPanier(4000);
                    panier.showWaitPanier();
                    PlayerPrefs.SetInt("Farine",4000);
                    PlayerPrefs.SetInt("Four",4);
                }
                else
                {
                    Affiche.message(9,gameObject);
                    nbVisuFourCuisson--;
                }
                
            }
            nbVisuFourCuisson++;
          
        }
        if(PlayerPrefs.GetInt("Four")==4)
        {
            Affiche.message(2019,gameObject);
        }
        
    }
    /// <summary>
    /// Does nothing once Farine holds 4000, which GestionFour stores when the bake is collected.
    /// The dough image's sprite name acts as its state. The three checks run in order, so a sprite
    /// changed by one block is tested by the next block on the same click.
    /// </summary>
    public void GestionPate()
    {
        if(PlayerPrefs.GetInt("Farine")!=4000)
        {
            // Chooses the hint message: 61 when Four is 0 or any other value, 62 when it is 1, and
            // 63 when it is 2.
            int nbChoixMessagePate = 0;
            if(PlayerPrefs.GetInt("Four")==1)
            {
                nbChoixMessagePate = 1;
            }
            if(PlayerPrefs.GetInt("Four")==2)
            {
                nbChoixMessagePate = 2;
            }
            
            Transform pate = master.getSceneEnCours().Find("ImageFabricationPate");   
            if(pate.gameObject.GetComponent<Image>().sprite.name == "0")
            {
                Affiche.message(61+nbChoixMessagePate,gameObject);
                if(panier.inPanierSelect(46))
                {
                    pate.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("46");   
                    panier.razPanier(46);
                    panier.showPanier(true);
                    PlayerPrefs.SetInt("FourAssiette",46);
                }
            }
            if(pate.gameObject.GetComponent<Image>().sprite.name == "46")
            {
                // Items 123, 34 and 45 must all be selected; 34 and 45 are then removed while 123
                // stays. Selecting only 123 and 34 gives message 76, and anything else gives 65.
                if(panier.inPanierSelect(123)&&panier.inPanierSelect(34)&&panier.inPanierSelect(45))
                {
                    Affiche.message(72,gameObject);
                    pate.gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("12");
                    panier.razPanier(34);
                    panier.razPanier(45);
                    panier.showPanier(true);
					PlayerPrefs.SetInt("FourAssiette",12); 
                }
                else if(panier.inPanierSelect(123)&&panier.inPanierSelect(34))
                {
                    Affiche.message(76,gameObject);
                }
                else
                {
                    Affiche.message(65,gameObject);
                }
            }

            if(pate.gameObject.GetComponent<Image>().sprite.name == "12")
            {
                // Placing the dough needs stage 2 and item 110. It starts the move in Update and
                // resets the bake counter, so GestionFour's stage 3 begins at message 67.
                if(PlayerPrefs.GetInt("Four")==2)
                {
                    if(panier.inPanierSelect(110))
                    {
                        translate=true;
                        nbVisuFourCuisson=0;
                        panier.razPanier(110);
                        panier.showPanier(true);
                        
                        Affiche.message(78,gameObject);
                    }
                    else
                    {
                        Affiche.message(66,gameObject);
                    }
                }
                if(PlayerPrefs.GetInt("Four")==0)
                {
                    Affiche.message(74,gameObject);
                }
                if(PlayerPrefs.GetInt("Four")==1)
                {
                    Affiche.message(75,gameObject);
                }
            }

        }
        


        
    }
    
}
