/*
 * Drives the chests and the crest pedestals. manageCoffre opens a closed chest when its key item
 * is selected, and getObjectInCoffre moves the object inside the chest to the basket.
 * gestionSocleBlason fills pedestals, and once six are set it hands out item 130. Progress is
 * saved in PlayerPrefs under the object names passed in. When Start runs, razCoffres reapplies the
 * saved state, but only for chests named Coffre1 to Coffre4. manageCoffre also rewrites
 * objets.json in the persistent data path.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Coffre : MonoBehaviour {
	Master master;
	Panier panier;
	JsonReader jsonReader;
	// Start is called before the first frame update
	void Start () {
		master = this.gameObject.GetComponent<Master>();
		jsonReader = this.gameObject.GetComponent<JsonReader>();
		panier = this.transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
		// razCoffres calls master.getSceneEnCours, so it must run after master is assigned above.
		razCoffres();
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Expects "objectId/openImage/openEmptyImage/movingImage". Nothing happens unless
	/// panier.getObject accepts the id.
	/// </summary>
	public void getObjectInCoffre(string parametres){
		Transform imageOuvert=null;
		Transform imageOuvertVide = null;
		Transform imageMove = null;
		string[] split = parametres.Split('/');
		string nameOuvert="";
		string nameOuvertVide ="";
		string nameMove ="";
		int numObjet = int.Parse(split[0]);

		if(panier.getObject(numObjet.ToString())){
			if(split.Length > 1){
				nameOuvert = split[1];
			}
			if(split.Length > 2){
				nameOuvertVide = split[2];
			}
			if(split.Length > 3){
				nameMove = split[3];
			}
			// Each name is looked up under every child tagged ImageFond, and the first match is
			// kept. A name that is not found leaves its reference null, so the following lines
			// need all three objects to exist.
			foreach (Transform child in this.transform){
				if(child.tag == "ImageFond"){
					if (imageOuvert == null){
						imageOuvert = child.Find(nameOuvert);
					}
					if (imageOuvertVide == null){
						imageOuvertVide = child.Find(nameOuvertVide);
					}
					if (imageMove == null){
						imageMove = child.Find(nameMove);
					}
				}
			}

			StartCoroutine(master.FadeImage(false,imageOuvert));
			imageOuvertVide.gameObject.SetActive(true);
			imageMove.gameObject.SetActive(true);
			imageMove.GetComponent<moveToPanier>().launchMove = true;
			// The moved object's name is stored as a PlayerPrefs flag set to 1.
			PlayerPrefs.SetInt( nameMove, 1);
			panier.showWaitPanier();
		}
	}

	/// <summary>
	/// Expects "keyItemId/closedImage/openImage". If the key item is not selected, it shows message
	/// 1000 plus the id, so id 7 gives message 1007.
	/// </summary>
	public void manageCoffre(string parametres){
		Transform imageFerme = null;
		Transform imageOuvert = null;
		string[] split = parametres.Split('/');
		string nameFerme="";
		string nameOuvert ="";
		int numObjet = int.Parse(split[0]);
		if(split.Length > 1){
				nameFerme = split[1];
		}
		if(split.Length > 2){
				nameOuvert = split[2];
		}
		if(panier.inPanierSelect(numObjet)){
			// Only a matching id clears that item's scene, saves the whole objets collection as
			// JSON, removes the item from the basket and sets the closed-chest flag.
			foreach (Objet objet in jsonReader.objets.itemsObjets){
				if(objet.id == numObjet){
					objet.scene = "";
					string path = Path.Combine(Application.persistentDataPath, "objets.json");
					string json = JsonUtility.ToJson(jsonReader.objets, true);
					File.WriteAllText(path, json);
					panier.deleteObjetPanierByID(split[0]);
					// razCoffres later reads this flag back under the name Coffre1 to Coffre4.
					PlayerPrefs.SetInt( nameFerme, 1);
					break;
				}
			}
			foreach (Transform child in this.transform){
				if(child.tag == "ImageFond"){
					if (imageFerme == null){
						imageFerme = child.Find(nameFerme);
					}
					if (imageOuvert == null){
						imageOuvert = child.Find(nameOuvert);
					}
				}
			}

			StartCoroutine(master.FadeImage(false,imageFerme));
			imageOuvert.gameObject.SetActive(true);
		}
		else{
			Affiche.message(1000+numObjet,this.gameObject);
		}
	}

	/// <summary>
	/// For each chest whose Coffre flag is 1, hides the closed image. If its Blason key is nonzero,
	/// it shows Coffre{i}OuvertVide; otherwise it shows Coffre{i}Ouvert and enables the Blason{i}
	/// pedestal image. Objects that are not found are skipped.
	/// </summary>
	public void razCoffres(){
		for(int i = 1; i < 5; i++){
			if(PlayerPrefs.GetInt("Coffre" +i) == 1){
				Transform imageFerme = master.getSceneEnCours().Find("Coffre" +i);
				if(imageFerme!=null){
					imageFerme.gameObject.SetActive(false);
					if(PlayerPrefs.GetInt("Blason"+ i) != 0 ){
						Transform imageOuvert = master.getSceneEnCours().Find("Coffre" +i+"Ouvert");
						if(imageOuvert!=null){
							imageOuvert.gameObject.SetActive(false);
						}
						Transform imageOuvertVide = master.getSceneEnCours().Find("Coffre" +i+"OuvertVide");
						if(imageOuvertVide!=null){
							imageOuvertVide.gameObject.SetActive(true);
						}
					}
					else{
						Transform imageOuvert = master.getSceneEnCours().Find("Coffre" +i+"Ouvert");
						if(imageOuvert!=null){
							imageOuvert.gameObject.SetActive(true);
						}
						Transform imageOuvertVide = master.getSceneEnCours().Find("Coffre" +i+"OuvertVide");
						if(imageOuvertVide!=null){
							imageOuvertVide.gameObject.SetActive(false);
						}
						Transform socle = master.getSceneEnCours().Find("Blason"+i);
						if(socle!=null){
							socle.gameObject.GetComponent<Image>().enabled = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Expects "itemNumber/pedestalName". A pedestal whose key is already nonzero ignores clicks.
	/// The sprite swap, the removal from the basket and the key update happen only if the pedestal
	/// object exists.
	/// </summary>
	public void gestionSocleBlason(string parametres){
		string[] split = parametres.Split('/');
		string numSelect = split[0];
		string nameSocle = split[1];
		if(PlayerPrefs.GetInt( nameSocle ) == 0){
			if(panier.inPanierSelect(int.Parse(numSelect))){
				Transform blason = master.getSceneEnCours().Find(nameSocle);
				if(blason){
					blason.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>(numSelect);
					panier.razPanier(int.Parse(numSelect));
					PlayerPrefs.SetInt( nameSocle, 1);
					panier.showPanier(true);
				}

				// The crown pedestal and all five crest pedestals must each be 1. The check runs
				// after every accepted placement, so the last piece placed triggers it. If
				// setInPanier(130) returns false, message 9 is shown instead.
				bool couronne = PlayerPrefs.GetInt("ImageSocleCouronne") == 1;
				bool blason1 = PlayerPrefs.GetInt("ImageSocleBlason1") == 1;
				bool blason2 = PlayerPrefs.GetInt("ImageSocleBlason2") == 1;
				bool blason3 = PlayerPrefs.GetInt("ImageSocleBlason3") == 1;
				bool blason4 = PlayerPrefs.GetInt("ImageSocleBlason4") == 1;
				bool blason5 = PlayerPrefs.GetInt("ImageSocleBlason5") == 1;
				if(couronne & blason1 & blason2 & blason3 & blason4 & blason5){
					Transform epee = master.getSceneEnCours().Find("ImageEpeeBalthazar");
					if(epee){
						if(panier.setInPanier(130)){
							epee.gameObject.SetActive(true);
							epee.gameObject.GetComponent<moveToPanier>().launchMove = true;
							panier.showWaitPanier();
						}
						else{
							Affiche.message(9,this.gameObject);
						}
					}
				}
			}
			else{
				// When the selection is wrong, message 92 is shown if anything is selected and
				// message 80 if nothing is.
				if(panier.nbSelectInPanier() > 0){
					Affiche.message(92,this.gameObject);
				}
				else{
					Affiche.message(80,this.gameObject);
				}
			}
		}
	}
}
