using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Chapter controller on the chapter's canvas, beside JsonReader and the puzzles. The places
/// ("tableaux") are the canvas's children tagged "ImageFond"; one is shown at a time.
/// </summary>
public class Master : MonoBehaviour
{
    public string currentLanguage;
    public bool isDragging = false;
    Transform sceneEnCours;

    // Awake, so that the place is known before the puzzles' Start.
    void Awake()
    {
        currentLanguage = Preferences.getCurrenteLanguage();
        string tableau = SceneManager.GetActiveScene().name;
        string scene = PlayerPrefs.GetString("SceneEnCours");
        // An empty place (Main.GoScene clears it) starts the chapter at its entry.
        if (scene == "")
        {
            scene = tableau + "_init";
        }
        PlayerPrefs.SetString("TableauEnCours", tableau);
        foreach (Transform child in transform)
        {
            if (child.tag == "ImageFond")
            {
                child.gameObject.SetActive(false);
            }
        }
        ChangeImage(scene);
    }

    // Start waits a frame: every Start has run then, so the JsonReader has loaded the objects.
    IEnumerator Start()
    {
        yield return null;
        foreach (Objet objet in GetComponent<JsonReader>().objets.itemsObjets)
        {
            Transform tableau = string.IsNullOrEmpty(objet.scene) ? null : transform.Find(objet.scene);
            if (!objet.trouve && tableau)
            {
                placeObjet(objet, tableau);
            }
        }
    }

    // Pose un objet trouvable dans son tableau : une image nommée par son id, que son clic met au panier.
    void placeObjet(Objet objet, Transform tableau)
    {
        GameObject image = new GameObject(objet.id.ToString());
        image.AddComponent<Image>().sprite = Resources.Load<Sprite>(objet.id.ToString());
        image.tag = "ImageObjet";
        image.transform.SetParent(tableau);
        image.transform.position = new Vector3(objet.posx, objet.posy, 0);
        image.transform.rotation = Quaternion.Euler(0, 0, objet.angle);
        image.GetComponent<RectTransform>().sizeDelta = new Vector2(objet.width, objet.height);
        image.AddComponent<moveToPanier>();
        if (objet.draggable)
        {
            image.AddComponent<Draggable>();
        }
    }

    public Transform getSceneEnCours()
    {
        return sceneEnCours;
    }

    // Passe à un autre tableau, enregistré comme tableau en cours et comme visité (la carte l'allume).
    public void ChangeImage(string scene)
    {
        if (sceneEnCours)
        {
            sceneEnCours.gameObject.SetActive(false);
        }
        sceneEnCours = transform.Find(scene);
        sceneEnCours.gameObject.SetActive(true);
        PlayerPrefs.SetString("SceneEnCours", scene);
        PlayerPrefs.SetInt(scene, 1);
    }

    /// <summary>
    /// Fades the image in or out over a second; it ends active only when visible.
    /// </summary>
    public IEnumerator FadeImage(bool visible, Transform image)
    {
        Image img = image.GetComponent<Image>();
        Color couleur = img.color;
        image.gameObject.SetActive(true);
        for (float t = 0; t < 1; t += Time.deltaTime)
        {
            img.color = new Color(couleur.r, couleur.g, couleur.b, visible ? t : 1 - t);
            yield return null;
        }
        img.color = new Color(couleur.r, couleur.g, couleur.b, visible ? 1 : 0);
        image.gameObject.SetActive(visible);
    }

    /// <summary>
    /// An item no longer needed leaves the game: out of the basket, and out of its scene in the
    /// saved objets.json.
    /// </summary>
    public void deleteObjetInutile(int id)
    {
        JsonReader jsonReader = GetComponent<JsonReader>();
        Panier panier = transform.Find("PanelPanier").GetComponent<Panier>();
        panier.razPanier(id);
        foreach (Objet objet in jsonReader.objets.itemsObjets)
        {
            if (objet.id == id)
            {
                objet.scene = "";
            }
        }
        string path = Path.Combine(Application.persistentDataPath, "objets.json");
        File.WriteAllText(path, JsonUtility.ToJson(jsonReader.objets, true));
        panier.showPanier(true);
    }

    // Bouton de la carte : la carte revient ensuite au tableau "TableauEnCours".
    public void goCarte()
    {
        SceneManager.LoadSceneAsync("Carte");
    }
}
