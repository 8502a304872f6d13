/*
 * Rolls two six-sided dice when LancementDes is called and shows each result on ImageDes1 and
 * ImageDes2 in the scene Master reports as current. Only a double opens the Image_info panel. Its
 * text joins a general JsonReader info entry (id 6000 plus the value) with a second entry. That
 * entry comes from 5000 plus the value when the Escanin flag is set, or otherwise from a per-scene
 * base chosen by the active scene name. Each entry is read in Master.currentLanguage. Rolling is
 * refused with message 21 while the PlayerPrefs key Aide is 0. Start must run first so master is
 * assigned.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


public class des : MonoBehaviour
{
    /// <summary>
    /// Master on the same GameObject, which supplies the current scene root and the language code.
    /// </summary>
    private Master master;
    void Start()
    {
        master = gameObject.GetComponent<Master>();
    }

    void Update()
    {
        
    }

    public void LancementDes()
    {
        // GetInt returns 0 for a missing key, so rolling stays blocked until Aide is stored as a
        // nonzero value.
        if (PlayerPrefs.GetInt("Aide") == 0)
        {
            Affiche.message(21, gameObject);
            return;
        }

        Transform d1 = master.getSceneEnCours().Find("ImageDes1");
        Transform d2 = master.getSceneEnCours().Find("ImageDes2");

        d1.gameObject.GetComponent<Image>().enabled = true;
        d2.gameObject.GetComponent<Image>().enabled = true;

        // The int overload of Random.Range excludes its maximum, so each die is 1 to 6.
        int des1 = UnityEngine.Random.Range(1, 7);
        int des2 = UnityEngine.Random.Range(1, 7);
        Debug.Log(des1 + " - " + des2);

        // Each face is drawn with one of two sprites at one of three Z rotations: 1 to 3 use "89"
        // and 4 to 6 use "88", at 250, 0 or 130 degrees respectively, so 5 shows "88" turned 250
        // degrees.
        switch (des1)
        {
            case 1:
                d1.gameObject.SetActive(true);
                d1.GetComponent<Image>().sprite = Resources.Load<Sprite>("89");
                d1.rotation = Quaternion.Euler(0, 0, 250);
                break;
            case 2:
                d1.gameObject.SetActive(true);
                d1.GetComponent<Image>().sprite = Resources.Load<Sprite>("89");
                d1.rotation = Quaternion.Euler(0, 0, 0);
                break;
            case 3:
                d1.gameObject.SetActive(true);
                d1.GetComponent<Image>().sprite = Resources.Load<Sprite>("89");
                d1.rotation = Quaternion.Euler(0, 0, 130);
                break;
            case 4:
                d1.gameObject.SetActive(true);
                d1.GetComponent<Image>().sprite = Resources.Load<Sprite>("88");
                d1.rotation = Quaternion.Euler(0, 0, 0);
                break;
            case 5:
                d1.gameObject.SetActive(true);
                d1.GetComponent<Image>().sprite = Resources.Load<Sprite>("88");
                d1.rotation = Quaternion.Euler(0, 0, 250);
                break;
            case 6:
                d1.gameObject.SetActive(true);
                d1.GetComponent<Image>().sprite = Resources.Load<Sprite>("88");
                d1.rotation = Quaternion.Euler(0, 0, 130);
                break;
        }

        // Same face table as for the first die.
        switch (des2)
        {
            case 1:
                d2.gameObject.SetActive(true);
                d2.GetComponent<Image>().sprite = Resources.Load<Sprite>("89");
                d2.rotation = Quaternion.Euler(0, 0, 250);
                break;
            case 2:
                d2.gameObject.SetActive(true);
                d2.GetComponent<Image>().sprite = Resources.Load<Sprite>("89");
                d2.rotation = Quaternion.Euler(0, 0, 0);
                break;
            case 3:
                d2.gameObject.SetActive(true);
                d2.GetComponent<Image>().sprite = Resources.Load<Sprite>("89");
                d2.rotation = Quaternion.Euler(0, 0, 130);
                break;
            case 4:
                d2.gameObject.SetActive(true);
                d2.GetComponent<Image>().sprite = Resources.Load<Sprite>("88");
                d2.rotation = Quaternion.Euler(0, 0, 0);
                break;
            case 5:
                d2.gameObject.SetActive(true);
                d2.GetComponent<Image>().sprite = Resources.Load<Sprite>("88");
                d2.rotation = Quaternion.Euler(0, 0, 250);
                break;
            case 6:
                d2.gameObject.SetActive(true);
                d2.GetComponent<Image>().sprite = Resources.Load<Sprite>("88");
                d2.rotation = Quaternion.Euler(0, 0, 130);
                break;
        }

        // Only a double shows text; for example, 4 and 4 looks up info id "6004".
        if (des1 == des2)
        {
            string texte = "";
            // Info ids are strings, so the computed number is converted with ToString before
            // comparing; Find returns the first matching entry.
            Info infos = GetComponent<JsonReader>().infos.itemsInfos.Find(item => item.id == (6000 + des1).ToString());
            // The six language codes are tested one by one; a code matching none adds no text, but
            // the separator below is still appended.
            if (master.currentLanguage == "FR")
            {
                texte = texte + infos.texte_fr;
            }
            
            if (master.currentLanguage == "EN")
            {
                texte = texte + infos.texte_en;
            }
                
            if (master.currentLanguage == "IT")
            {
                texte = texte + infos.texte_it;
            }
     
            if (master.currentLanguage == "SP")
            {
                texte = texte + infos.texte_sp;
            }
            
            if (master.currentLanguage == "GE")
            {
                texte = texte + infos.texte_ge;
            }
            
            if (master.currentLanguage == "NE")
            {
                texte = texte + infos.texte_ne;
            }

            // A blank line separates the entries; the trailing space is part of the text.
            texte = texte + "\r\n\r\n ";

            // When Escanin is 1, the scene is ignored and 5000 is used: a double 3 reads id
            // "5003".
            if (PlayerPrefs.GetInt("Escanin") == 1)
            {
                infos = GetComponent<JsonReader>().infos.itemsInfos.Find(item => item.id == (5000 + des1).ToString());
                if (master.currentLanguage == "FR")
                    texte = texte + infos.texte_fr;
                if (master.currentLanguage == "EN")
                    texte = texte + infos.texte_en;
                if (master.currentLanguage == "IT")
                    texte = texte + infos.texte_it;
                if (master.currentLanguage == "SP")
                    texte = texte + infos.texte_sp;
                if (master.currentLanguage == "GE")
                    texte = texte + infos.texte_ge;
                if (master.currentLanguage == "NE")
                    texte = texte + infos.texte_ne;
                texte = texte + "\r\n\r\n ";
            }
            else
            {
                // Scene names set the base: Romain 1000, Chapelle 2000, Prehistoire 3000, Village
                // 4000; any other scene adds only the 6000 entry.
                string scene = SceneManager.GetActiveScene().name;
                if (scene == "Romain")
                {
                    infos = GetComponent<JsonReader>().infos.itemsInfos.Find(item => item.id == (1000 + des1).ToString());
                    if (master.currentLanguage == "FR")
                        texte = texte + infos.texte_fr;
                    if (master.currentLanguage == "EN")
                        texte = texte + infos.texte_en;
                    if (master.currentLanguage == "IT")
                        texte = texte + infos.texte_it;
                    if (master.currentLanguage == "SP")
                        texte = texte + infos.texte_sp;
                    if (master.currentLanguage == "GE")
                        texte = texte + infos.texte_ge;
                    if (master.currentLanguage == "NE")
                        texte = texte + infos.texte_ne;
                    texte = texte + "\r\n\r\n ";
                }
                if (scene == "Chapelle")
                {
                    infos = GetComponent<JsonReader>().infos.itemsInfos.Find(item => item.id == (2000 + des1).ToString());
                    if (master.currentLanguage == "FR")
                        texte = texte + infos.texte_fr;
                    if (master.currentLanguage == "EN")
                        texte = texte + infos.texte_en;
                    if (master.currentLanguage == "IT")
                        texte = texte + infos.texte_it;
                    if (master.currentLanguage == "SP")
                        texte = texte + infos.texte_sp;
                    if (master.currentLanguage == "GE")
                        texte = texte + infos.texte_ge;
                    if (master.currentLanguage == "NE")
                        texte = texte + infos.texte_ne;
                    texte = texte + "\r\n\r\n ";
                }
                if (scene == "Prehistoire")
                {
                    infos = GetComponent<JsonReader>().infos.itemsInfos.Find(item => item.id == (3000 + des1).ToString());
                    if (master.currentLanguage == "FR")
                        texte = texte + infos.texte_fr;
                    if (master.currentLanguage == "EN")
                        texte = texte + infos.texte_en;
                    if (master.currentLanguage == "IT")
                        texte = texte + infos.texte_it;
                    if (master.currentLanguage == "SP")
                        texte = texte + infos.texte_sp;
                    if (master.currentLanguage == "GE")
                        texte = texte + infos.texte_ge;
                    if (master.currentLanguage == "NE")
                        texte = texte + infos.texte_ne;
                    texte = texte + "\r\n\r\n ";
                }
                if (scene == "Village")
                {
                    infos = GetComponent<JsonReader>().infos.itemsInfos.Find(item => item.id == (4000 + des1).ToString());
                    if (master.currentLanguage == "FR")
                        texte = texte + infos.texte_fr;
                    if (master.currentLanguage == "EN")
                        texte = texte + infos.texte_en;
                    if (master.currentLanguage == "IT")
                        texte = texte + infos.texte_it;
                    if (master.currentLanguage == "SP")
                        texte = texte + infos.texte_sp;
                    if (master.currentLanguage == "GE")
                        texte = texte + infos.texte_ge;
                    if (master.currentLanguage == "NE")
                        texte = texte + infos.texte_ne;
                    texte = texte + "\r\n\r\n ";
                }
            }
                // The info panel is searched under this GameObject, not under the current scene
                // returned by Master.
                GameObject panelDes = gameObject.transform.Find("Image_info").gameObject;
                ScrollRect scrollView = panelDes.transform.Find("Scroll View").gameObject.GetComponent<ScrollRect>();
                Transform content = scrollView.transform.Find("Viewport").Find("Content");
                Transform text = content.Find("Texte_info");
                // The built text goes to the Text component on the ScrollRect's content object.
                scrollView.content.GetComponent<Text>().text = texte;
                // The panel is activated only after its text is set.
                panelDes.SetActive(true);
            
        }
    }

}
