/*
 * Runs the candle puzzle, the candle-lighting step and the seed pickup. Each is a public handler
 * that takes a slash-separated parameter string. Start reads the fields from sibling components
 * and the PanelPanier child, so the handlers depend on Start having run. Puzzle progress is kept
 * in the PlayerPrefs keys CoffreGraines, Grotte_claire and Graines. The click count for each
 * candle is kept only in the in-memory array.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bougies : MonoBehaviour {
	Master master;
	Panier panier;
	JsonReader jsonReader;
	int[] nbClicsBougie;
	// Start is called before the first frame update
	void Start () {
		// Ten counters, indexed directly by the candle number parsed in gestionBougie, so valid
		// candle numbers run from 0 to 9.
		nbClicsBougie = new int[ 10];
		master = this.gameObject.GetComponent<Master>();
		jsonReader = this.gameObject.GetComponent<JsonReader>();
		panier = this.transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
	}

	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Expects "candleNumber/objectName". Once CoffreGraines is nonzero, this handler does nothing.
	/// </summary>
	public void gestionBougie(string parametres){
		if(PlayerPrefs.GetInt("CoffreGraines") == 0){
			string[] split = parametres.Split('/');
			int numBougie = int.Parse(split[0]);
			Transform objet = master.getSceneEnCours().Find(split[1]);
			if(objet){
				Debug.Log(objet.gameObject.GetComponent<Image>().sprite.name);
				master.getSceneEnCours().Find("TextBougie" + numBougie.ToString()).GetComponent<Text>().text = "";
				// A candle whose sprite is named "29" is handled separately. With item 35 or 50
				// selected, it switches to sprite "28" and shows message 2000; otherwise it shows
				// message 35. In both cases its counter does not move.
				if(objet.gameObject.GetComponent<Image>().sprite.name == "29"){
					if(panier.inPanierSelect(35) || panier.inPanierSelect(50)){
						Affiche.message(2000,this.gameObject);
						objet.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("28");
					}
					else{
						Affiche.message(35,this.gameObject);
					}
					return;
				}
				// The counter cycles from 1 to 9, and the click after 9 gives 1 again. So ten
				// clicks on a candle show 1, the same as one click.
				nbClicsBougie[numBougie]++;
				if(nbClicsBougie[numBougie] > 9){
					nbClicsBougie[numBougie] = 1;
				}
				Debug.Log(nbClicsBougie[1] +" "+  nbClicsBougie[9] + " "+  nbClicsBougie[3] + " "+ nbClicsBougie[2]);
				master.getSceneEnCours().Find("TextBougie" + numBougie.ToString()).GetComponent<Text>().text = nbClicsBougie[numBougie].ToString();
				// The chest opens when candles 1, 9, 3 and 2 show 1, 9, 3 and 2. For example,
				// candle 9 needs nine clicks. Counters of the other candles are not checked.
				if(nbClicsBougie[1] == 1 && nbClicsBougie[9] == 9 && nbClicsBougie[3] == 3 && nbClicsBougie[2] == 2){
					master.getSceneEnCours().Find("ImageCoffretGraines").GetComponent<Image>().sprite = Resources.Load<Sprite>("coffre-roche");
					master.getSceneEnCours().Find("ImageGraines").gameObject.SetActive(true);
					PlayerPrefs.SetInt( "CoffreGraines", 1);
				}
			}
		}
	}

	/// <summary>
	/// When Grotte_claire is already 1, this only shows message 1040. Otherwise the light can come
	/// from the item named in the first part, or from item 50 or 68.
	/// </summary>
	public void allumeBougie(string parametres){
		if(PlayerPrefs.GetInt( "Grotte_claire") == 1){
			Affiche.message(1040, this.gameObject);
			return;
		}
		string[] split = parametres.Split('/');
		if(panier.inPanierSelect(int.Parse(split[0])) || panier.inPanierSelect(50) || panier.inPanierSelect(68)){
			// Expects "item/sprite/imageName/objectToShow"; with fewer than four parts nothing
			// changes and the flag is not set.
			if(split.Length > 3){
				master.getSceneEnCours().Find(split[2]).GetComponent<Image>().sprite = Resources.Load<Sprite>(split[1]);
				master.getSceneEnCours().Find(split[3]).gameObject.SetActive(true);
				PlayerPrefs.SetInt( "Grotte_claire", 1);
			}
		}
		else{
			Affiche.message(6, this.gameObject);
		}
	}

	/// <summary>
	/// Expects "seedItemNumber/objectName"; a single part does nothing. The move animation, the
	/// Graines value of 27 and the basket display happen only when panier.getObject returns true.
	/// </summary>
	public void getGraines(string parametres){
		string[] split = parametres.Split('/');
		if(split.Length > 1){
			int numGraines = int.Parse(split[0]);
			bool grainesPrises = panier.getObject(numGraines.ToString());
			if(grainesPrises){
				master.getSceneEnCours().Find(split[1]).GetComponent<moveToPanier>().launchMove = true;
				PlayerPrefs.SetInt( "Graines", 27);
				panier.showPanier(true);
			}
		}

	}
}
