/*
 * Handles nail slots with parameters of the form "nailNumber/item/item/imageItem/slotName". The
 * slot's PlayerPrefs key goes from 0, to 1 when the nail is placed, to the image item's number
 * once the image item is hung. Each step therefore happens only once. Wrong selections lead to an
 * error message that depends on how many items are selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class Clou : MonoBehaviour {
	Master master;
	Panier panier;
	JsonReader jsonReader;
	// Start is called before the first frame update
	void Start () {
		master = this.gameObject.GetComponent<Master>();
		jsonReader = this.gameObject.GetComponent<JsonReader>();
		panier = this.transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
	}

	// Update is called once per frame
	void Update () {

	}

	public void gestionClou(string parametres){
		bool okSelect = true;
		string[] split = parametres.Split('/');
		Transform objet = null;
		int numClou = int.Parse(split[0]);
		// Index 4 is read here, so at least five parts are required.
		bool clouPresent = PlayerPrefs.GetInt(split[4]) != 0;
		if(split.Length > 1){
			// Parts 1 and 2 must both be selected; after the first one that is not selected, no
			// further items are checked.
			for(int i = 1; i < 3 ; i ++){
				if(okSelect){
					int numPanier = int.Parse(split[i]);
					okSelect = panier.inPanierSelect(numPanier);
				}
			}
		}
		if(okSelect && !clouPresent){
			if(split.Length > 3){
				objet = master.getSceneEnCours().Find(split[4]);
				if(objet != null){
					objet.GetComponent<Image>().sprite = Resources.Load<Sprite>(numClou.ToString());
					PlayerPrefs.SetInt( split[4], 1);
				}								
			}
		}
		else{
			if(!clouPresent){
				Affiche.errorInfo(numClou,panier.nbSelectInPanier(),this.transform);
			}
			else{
				// A slot value of 1 means the nail is in place with nothing hung on it. Any other
				// nonzero value means the slot is finished, and the handler does nothing.
				if(PlayerPrefs.GetInt( split[4] ) == 1){
					int numImageClou = int.Parse(split[3]);
					if(panier.inPanierSelect(numImageClou)){
						objet = master.getSceneEnCours().Find(split[4]);
						if(objet != null){
							objet.GetComponent<Image>().sprite = Resources.Load<Sprite>(split[3]);
							PlayerPrefs.SetInt( split[4], int.Parse(split[3]));
							panier.razPanier(int.Parse(split[3]));
							panier.showPanier(true);
							// Hanging onto "Image_clou_fanion" also removes object 19 and shows
							// long message 3003.
							if(split[4] == "Image_clou_fanion"){
								master.deleteObjetInutile(19);
								Affiche.longMessage(3003,this.gameObject);
							}
						}
					}	
					else{
						if(panier.nbSelectInPanier() > 0){
							Affiche.message(1005,this.gameObject);
						}
						else{
							Affiche.message(1004,this.gameObject);
						}
					}
				}
			}
		}	
	}
}
