using UnityEngine;
using UnityEngine.UI;

public class catapulte : MonoBehaviour {

	public bool launchRotate;
	public GameObject canvas;
	public GameObject panelPanier;
	public GameObject boulet;
	float angle;
	// Start is called before the first frame update
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt( "Catapulte" ) == 0){
			// Degrees per radian, applied to the quaternion's z component, not a true Euler angle.
			float angleZ = Mathf.Rad2Deg * this.transform.rotation.z;
			Debug.Log(angleZ);
			if(launchRotate){
					
				if(angleZ < 38){
					this.boulet.transform.parent = this.transform;
					this.boulet.transform.SetAsFirstSibling();
					// The step grows each frame, so the arm accelerates until the 38 threshold
					// releases the ball.
					angle += Time.deltaTime*50;
					this.transform.Rotate(0,0,angle);
				}
				else{
					// Reparenting the ball to the scene detaches it from the arm before it is
					// sent.
					this.boulet.transform.parent = canvas.GetComponent<Master>().getSceneEnCours();
					this.boulet.GetComponent<boulet>().send = true;
					launchRotate = false;
				}
			}
		}
	}

	public void coupeCorde(){
		if(PlayerPrefs.GetString( "Boulet" ) != "0"){
			// Item 130 must be selected to cut the rope.
			if(panelPanier.GetComponent<Panier>().inPanierSelect(130)){
				Transform corde = canvas.GetComponent<Master>().getSceneEnCours().Find("ImageCorde");
				if(corde){
					corde.GetComponent<Image>().enabled = false;
					launchRotate = true;
				}
			}
			else{
				Affiche.message(120,canvas);
			}
		}
		else{
			Affiche.message(121,canvas);
		}
	}
}
