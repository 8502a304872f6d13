/*
 * Builds and drives the world map. Start tints each Vignette according to its PlayerPrefs flag,
 * draws a line to each of its destinations, and centres the map on the current vignette. If that
 * vignette is not found, it falls back to the tableau's *_init vignette. Clicks are split between
 * down, which stores the press position, and goScene on release. zoom saves the scale, and Start
 * reapplies it. goScene and back both set SceneEnCours and load a scene asynchronously while a
 * Loading object is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class carte : MonoBehaviour {
	GameObject[] liste;

	public GameObject view;

	public GameObject scrollH;
	public GameObject scrollV;

	string tableauEnCours;

	string sceneEnCours;

	Vector3 positionDown;
	Vector3 positionUp;

	public Texture2D cursorHand;
    public Texture2D cursorClic;

	// Start is called before the first frame update
	void Start () {

		Cursor.SetCursor(cursorHand, Vector2.zero, CursorMode.Auto);

		// TableauEnCours is used as a Unity scene name by back, while SceneEnCours is a vignette
		// object name on this map.
		tableauEnCours = PlayerPrefs.GetString("TableauEnCours");
		sceneEnCours = PlayerPrefs.GetString("SceneEnCours");

		GameObject sceneEnCoursGameObject = GameObject.Find(sceneEnCours);

		liste = GameObject.FindGameObjectsWithTag("Vignette");
		foreach (GameObject vignette in liste){
			// A vignette is active only when the PlayerPrefs key equal to its name is 1. Inactive
			// vignettes are tinted near black, and goScene later treats a white colour as meaning
			// the vignette is reachable.
			vignette.GetComponent<Vignette>().active = PlayerPrefs.GetInt( vignette.name) == 1;
			if(vignette.GetComponent<Vignette>().active){
				vignette.GetComponent<Image>().color = Color.white;
			}
			else{
				vignette.GetComponent<Image>().color = new Color(0.1f, 0.1f, 0.1f);
			}
			GameObject[] destinations = vignette.GetComponent<Vignette>().Destinations;
			if(destinations != null){
				foreach (GameObject destination in destinations){
					GameObject trace = new GameObject();
					Image imageTrace = trace.AddComponent<Image>();
					imageTrace.transform.SetParent(this.transform);
					
					// Each trace is a 5-high image centred midway between the vignette and its
					// destination. Its width is twice the distance from that centre to the
					// destination. For example, (0,0) and (100,0) give centre (50,0) and width
					// 100.
					imageTrace.transform.position = (destination.transform.position + vignette.transform.position)/2;
					
					float distance = Vector2.Distance(destination.transform.position, imageTrace.transform.position);
					imageTrace.rectTransform.sizeDelta = new Vector2(distance * 2, 5);

					imageTrace.color = Color.white;
					// AngleTo returns a value from 0 to 90, and the sign is flipped when the line
					// slopes downward from left to right. For example, a destination at (+10,-10)
					// from the centre gives 45, which is negated to -45.
					Vector3 rotation = new Vector3 (0, 0, AngleTo(imageTrace.transform.position, destination.transform.position));
					float angle = rotation.z ;
					if(imageTrace.transform.position.x < destination.transform.position.x && imageTrace.transform.position.y > destination.transform.position.y) {
						angle = -angle;
					}
					if(imageTrace.transform.position.x > destination.transform.position.x && imageTrace.transform.position.y < destination.transform.position.y) {
						angle = -angle;
					}
					rotation.z = angle;
					imageTrace.transform.Rotate(rotation);
					trace.SetActive(true);
					// Moving the trace to first sibling makes it draw behind the vignettes.
					imageTrace.transform.SetAsFirstSibling();
				}
			}
			 
		}
		
		// These are the default half scale and centred scrollbars; a saved zoom below replaces the
		// scale.
		this.transform.localScale = new Vector3(0.5f,0.5f,1f);
		scrollH.GetComponent<Scrollbar>().value = 0.5f;
		scrollV.GetComponent<Scrollbar>().value = 0.5f;

		Transform cadre = this.transform.Find("Cadre");

		

		if(sceneEnCoursGameObject == null){
			if(tableauEnCours == "Enfer"){
				sceneEnCoursGameObject = GameObject.Find("Enfer_init");
			}
			if(tableauEnCours == "Romain"){
				sceneEnCoursGameObject = GameObject.Find("Romain_init");
			}
			if(tableauEnCours == "Chapelle"){
				sceneEnCoursGameObject = GameObject.Find("Chapelle_init");
			}
			if(tableauEnCours == "Prehistoire"){
				sceneEnCoursGameObject = GameObject.Find("Prehistoire_init");
			}
			if(tableauEnCours == "Village"){
				sceneEnCoursGameObject = GameObject.Find("Village_init");
			}
		}

		if(sceneEnCoursGameObject != null){
			cadre.position = sceneEnCoursGameObject.transform.position;
			// The Cadre frame is placed on the current vignette. The map is then offset using the
			// vignette's position and half the view's width and height.
			float cadreX = this.gameObject.transform.localPosition.x - sceneEnCoursGameObject.GetComponent<RectTransform>().position.x + view.transform.GetComponent<RectTransform>().rect.width / 2;
			float cadreY = this.gameObject.transform.localPosition.y - sceneEnCoursGameObject.GetComponent<RectTransform>().position.y + view.transform.GetComponent<RectTransform>().rect.height / 2;
			Vector3 cadrePosition = new Vector3(cadreX, cadreY, 0);
			this.gameObject.transform.localPosition = cadrePosition;
		}

		if(PlayerPrefs.GetInt("Final") == 1){
			Transform teteDeMort = this.transform.Find("Enfer_tete_mort");
			if(teteDeMort){
				teteDeMort.gameObject.SetActive(true);
			}
		}
		float zoomCarteX = PlayerPrefs.GetFloat("zoomCarteX");
		float zoomCarteY = PlayerPrefs.GetFloat("zoomCarteY");
		// A stored zoom of 0, meaning none was ever saved, keeps the 0.5 default.
		if(zoomCarteX > 0){
			this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(zoomCarteX, zoomCarteY, 0);
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Mouse0)){
			Cursor.SetCursor(cursorHand, Vector2.zero, CursorMode.Auto);
		}
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			Cursor.SetCursor(cursorClic, Vector2.zero, CursorMode.Auto);
		}
	}

	/// <summary>
	/// Flips the segment so that it points right, then takes its unsigned angle to the x axis,
	/// giving 0 to 90. For example, from (0,0) to (-10,10) the vector becomes (10,-10), which gives
	/// 45.
	/// </summary>
	public float AngleTo(Vector2 pos, Vector2 target) {
        Vector2 current = Vector2.zero;
        if (target.x > pos.x) {
            current = target - pos;
        }
        else current = pos - target;
        return Vector2.Angle(Vector2.right, current);
    }
	
	/// <summary>
	/// Acts only if the release is within 10 pixels of the press on both axes and the vignette is
	/// white. A second part shows message 15 instead of travelling. The scene loaded is the
	/// vignette name up to its first underscore, so "Romain_init" loads "Romain".
	/// </summary>
	public void goScene(string scene) {
		Debug.Log(positionDown);
		positionUp = Input.mousePosition;
		Debug.Log(positionUp);
		if(Mathf.Abs(positionDown.x - positionUp.x) < 10 && Mathf.Abs(positionDown.y - positionUp.y) < 10 ){
			string[] split = scene.Split('/');
			Transform vignette = this.transform.Find(split[0]);
			if(vignette != null && vignette.GetComponent<Image>().color == Color.white){
				if(split.Length > 1){
					Affiche.message(15,this.gameObject);
					return;
				}
				PlayerPrefs.SetString("SceneEnCours", split[0]);
				view.transform.parent.Find("Loading").gameObject.SetActive(true);
				string fichier = split[0].Split('_')[0];
				StartCoroutine(LoadAsync(fichier));
			}
		}
	}

	public void down() {
		positionDown = Input.mousePosition;
	}

	public void zoom(float value) {
		// Ignores any step that would bring the x scale to 0.2 or below; for example, 0.25 with
		// -0.1 gives 0.15 and is refused.
		if(gameObject.GetComponent<RectTransform>().localScale.x + value <= 0.2){
			return;
		}
		Vector3 scale = gameObject.GetComponent<RectTransform>().localScale;
		gameObject.GetComponent<RectTransform>().localScale = new Vector3(scale.x + value, scale.y + value, 0);
		PlayerPrefs.SetFloat("zoomCarteX", scale.x + value);
		PlayerPrefs.SetFloat("zoomCarteY", scale.y + value);
	}

	public void back() {
		// Restores the SceneEnCours value read in Start, then reloads the tableau scene.
		PlayerPrefs.SetString("SceneEnCours", sceneEnCours);
		view.transform.parent.Find("Loading").gameObject.SetActive(true);
		StartCoroutine(LoadAsync(tableauEnCours));
	}

	IEnumerator LoadAsync(string scene){
		// The coroutine yields once per frame until the load reports done.
		AsyncOperation operation = SceneManager.LoadSceneAsync (scene);
		while (!operation.isDone) {
			yield return null;
		}
		view.transform.parent.Find("loading").gameObject.SetActive(false);
	}
}
