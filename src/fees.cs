/*
 * Implements a six-wheel digit lock. Each clic call advances one wheel from 0 to 9, saves all six
 * wheels to the PlayerPrefs keys Grilles1 to Grilles6, and compares them with the fixed
 * combination in resultats. A match sets PassageVillage, changes the Master image and reveals
 * scene objects. Start reloads the saved wheels, so positions persist between sessions.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class fees : MonoBehaviour
{
    private Master master;
    private Panier panier;
    private JsonReader jsonReader;
    /// <summary>
    /// The target digit for each wheel, filled in Start.
    /// </summary>
    private int[] resultats = new int[6];
    /// <summary>
    /// The current digit of each wheel, loaded from PlayerPrefs in Start.
    /// </summary>
    private int[] clics = new int[6];
    void Start()
    {
        master = gameObject.GetComponent<Master>();
        panier = transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
        jsonReader = gameObject.GetComponent<JsonReader>();
        resultats[0] = 6;
        resultats[1] = 9;
        resultats[2] = 4;
        resultats[3] = 7;
        resultats[4] = 3;
        resultats[5] = 2;

        clics[0] = PlayerPrefs.GetInt("Grilles1");
        clics[1] = PlayerPrefs.GetInt("Grilles2");
        clics[2] = PlayerPrefs.GetInt("Grilles3");
        clics[3] = PlayerPrefs.GetInt("Grilles4");
        clics[4] = PlayerPrefs.GetInt("Grilles5");
        clics[5] = PlayerPrefs.GetInt("Grilles6");
    }

    /// <summary>
    /// parametres is "wheelIndex/textObjectName", e.g. "2/Num3" advances wheel 2 and updates that
    /// label; the index must be 0 to 5.
    /// </summary>
    public void clic(string parametres)
    {
        string[] values = parametres.Split('/');

        int i = int.Parse(values[0]);
        string text = values[1];

        GameObject num = master.getSceneEnCours().Find(text).gameObject;
        clics[i]++;
        // Wraps after 9, so a wheel cycles 0 to 9 and back to 0.
        if (clics[i] == 10)
        {
            clics[i] = 0;
        }

        num.GetComponent<Text>().text = clics[i].ToString();

        bool bonneReponse = true;
        // All six wheels are compared and saved on every click; only 6, 9, 4, 7, 3, 2 in order
        // counts as correct.
        for (int j = 0; j < 6; j++)
        {
            if (resultats[j] != clics[j])
            {
                bonneReponse = false;
            }
            PlayerPrefs.SetInt("Grilles" + (j+1), clics[j]);
        }
        // The success effects run on each click that lands on the combination.
        if (bonneReponse == true)
        {
            PlayerPrefs.SetInt("PassageVillage", 1);
            master.ChangeImage("Prehistoire_fees");
            Affiche.message(117, gameObject);
            master.getSceneEnCours().Find("Image_fee_ouverte").gameObject.SetActive(true);
            master.getSceneEnCours().Find("UIParticleEffectFees").gameObject.SetActive(true);
            GameObject chevre = master.getSceneEnCours().Find("ImagePassageVillage").gameObject;
            if (chevre)
            {
                chevre.GetComponent<Image>().sprite = Resources.Load<Sprite>("chevreG");
                chevre.SetActive(true);
            }
        }
    }
    void Update()
    {
        
    }
}
