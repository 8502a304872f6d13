using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The basket, on the canvas's child "PanelPanier": four slots kept in PlayerPrefs, "objet1" to
/// "objet4" holding an item id (0 = empty) and "objet1Select" to "objet4Select" at 1 when selected.
/// Its four slot images are the children "Objet1" to "Objet4".
/// </summary>
public class Panier : MonoBehaviour
{
    void Start()
    {
        showPanier(true);
    }

    // Vrai si l'objet est dans le panier et sélectionné.
    public bool inPanierSelect(int id)
    {
        return Preferences.inPanier(id);
    }

    // Vrai si l'objet est dans le panier, sélectionné ou non.
    public bool inPanier(int id)
    {
        for (int i = 1; i < 5; i++)
        {
            if (PlayerPrefs.GetInt("objet" + i) == id)
            {
                return true;
            }
        }
        return false;
    }

    public void razPanier(int id)
    {
        Preferences.razPanierById(id);
    }

    public void deleteObjetPanierByID(string id)
    {
        Preferences.razPanierById(int.Parse(id));
    }

    /// <summary>
    /// Puts the item in the first empty slot, unselected; false when the four slots are taken.
    /// </summary>
    public bool setInPanier(int id)
    {
        for (int i = 1; i < 5; i++)
        {
            if (PlayerPrefs.GetInt("objet" + i) == 0)
            {
                PlayerPrefs.SetInt("objet" + i, id);
                PlayerPrefs.SetInt("objet" + i + "Select", 0);
                return true;
            }
        }
        return false;
    }

    public bool isFull()
    {
        return !inPanier(0);
    }

    // Statues and Pieces empty a slot without clearing its flag: only a slot holding an item counts.
    bool slotSelect(int i)
    {
        return PlayerPrefs.GetInt("objet" + i) != 0 && PlayerPrefs.GetInt("objet" + i + "Select") == 1;
    }

    public int nbSelectInPanier()
    {
        int nb = 0;
        for (int i = 1; i < 5; i++)
        {
            if (slotSelect(i))
            {
                nb++;
            }
        }
        return nb;
    }

    /// <summary>
    /// A scene item taken into the basket: saved as found in objets.json, its image in the current
    /// place flies to the basket, which is redrawn after the flight. A full basket refuses it with
    /// message 9.
    /// </summary>
    public bool getObject(string id)
    {
        if (setInPanier(int.Parse(id)))
        {
            JsonReader jsonReader = transform.parent.GetComponent<JsonReader>();
            Objet objet = jsonReader.objets.itemsObjets.Find(x => x.id == int.Parse(id));
            if (objet != null)
            {
                objet.trouve = true;
                File.WriteAllText(Path.Combine(Application.persistentDataPath, "objets.json"), JsonUtility.ToJson(jsonReader.objets, true));
            }
            Transform image = transform.parent.GetComponent<Master>().getSceneEnCours().Find(id);
            if (image)
            {
                image.GetComponent<moveToPanier>().launchMove = true;
            }
            showWaitPanier();
            return true;
        }
        Affiche.message(9, transform.parent.gameObject);
        return false;
    }

    // Redessine les quatre emplacements : l'image de l'objet, une vierge si vide, grisée si sélectionnée.
    public void showPanier(bool show)
    {
        gameObject.SetActive(show);
        for (int i = 1; i < 5; i++)
        {
            Image image = transform.Find("Objet" + i).GetComponent<Image>();
            image.sprite = Resources.Load<Sprite>(PlayerPrefs.GetInt("objet" + i).ToString());
            image.color = slotSelect(i) ? Color.grey : Color.white;
        }
    }

    public void showWaitPanier()
    {
        StartCoroutine(showPanierWait());
    }

    IEnumerator showPanierWait()
    {
        // Two seconds lets the item's flight to the basket end first.
        yield return new WaitForSeconds(2);
        showPanier(true);
    }

    /// <summary>
    /// Called by the slot buttons with the slot number 1 to 4: a slot holding an item is selected
    /// or unselected and the item's name is shown.
    /// </summary>
    public void selectObjet(int numSlot)
    {
        int id = PlayerPrefs.GetInt("objet" + numSlot);
        if (id != 0)
        {
            PlayerPrefs.SetInt("objet" + numSlot + "Select", 1 - PlayerPrefs.GetInt("objet" + numSlot + "Select"));
            Affiche.ObjetName(id, transform.parent);
            showPanier(true);
        }
    }
}
