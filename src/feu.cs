/*
 * Handles the fire and cauldron puzzles. Each method checks which item ids are selected in the
 * Panier on the PanelPanier child, removes used items with razPanier and adds new ones with
 * setInPanier. Progress is recorded in PlayerPrefs flags such as Paille, FeuCamp, FeuTrepied,
 * FeuChaudron, Ingredients, Eau and Potion. Feedback is shown through Affiche.message ids. The
 * flags link the methods: gestionChaudron reads FeuCamp, which Feu2Camp, gestionTrepied or
 * gestionChaudron can set, and it relies on Ingredients and Eau stored by earlier calls.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class feu : MonoBehaviour
{
    private Master master;
    private Panier panier;
    void Start()
    {
        master = gameObject.GetComponent<Master>();
        panier = transform.Find("PanelPanier").gameObject.GetComponent<Panier>();
    }

    void Update()
    {
        
    }

    public void FaireDuFeu()
    {
        // Once Paille is 1, the method only repeats message 43.
        if (PlayerPrefs.GetInt("Paille") == 1)
        {
            Affiche.message(43, gameObject);
            return;
        }

        // Counts how many of items 86, 85 and 32 are selected.
        int total = 0;
        if (panier.inPanierSelect(86))
            total++;
        if (panier.inPanierSelect(85))
            total++;
        if (panier.inPanierSelect(32))
            total++;
        // Fewer than three keeps the items and picks a message, for example 86 and 32 selected
        // gives total 2 and message 41.
        if (total == 0)
        {
            Affiche.message(39, gameObject);
        }
        if (total == 1)
        {
            Affiche.message(40, gameObject);
        }
        if (total == 2)
        {
            Affiche.message(41, gameObject);
        }
        if (total == 3)
        {
            panier.razPanier(86);
            panier.razPanier(85);
            panier.razPanier(32);
            // The Panier is shown again after item 108 is added so the new content appears.
            panier.showPanier(true);

            Transform image = master.getSceneEnCours().Find("ImagePailleEnFeu");
            if (image != null)
            {
                image.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("108");
                image.gameObject.GetComponent<moveToPanier>().launchMove = true;
                PlayerPrefs.SetInt("Paille", 1);
                panier.setInPanier(108);
                panier.showPanier(true);
            }
            // Message 43 also appears when ImagePailleEnFeu is absent, but Paille then stays 0, so
            // the three items are consumed without the flag being set.
            Affiche.message(43, gameObject);
        }
    }

    /// <summary>
    /// parametres is "index/particleName"; only the name is used, to find the particle effect to
    /// play.
    /// </summary>
    public void Feu2Camp(string parametres)
    {
        string[] values = parametres.Split('/');
        string text = values[1];
        bool trouve = false;


        // Items 68 and 38 light the campfire only while FeuCamp is 0; this branch is tested before
        // item 129.
        if (panier.inPanierSelect(68) && panier.inPanierSelect(38) && PlayerPrefs.GetInt("FeuCamp") == 0)
        {
            trouve = true;
            Transform UIparticle = master.getSceneEnCours().Find(text);
            if (UIparticle)
            {
                UIparticle.GetComponent<UIParticleSystem>().Play();
            }
            PlayerPrefs.SetInt("FeuCamp", 1);
        }
        else if (panier.inPanierSelect(129))
        {
            trouve = true;
            Transform Image_trepied = master.getSceneEnCours().Find("Image_trepied");
            if (Image_trepied)
            {
                Image_trepied.GetComponent<Image>().enabled = true;
            }
            PlayerPrefs.SetInt("FeuTrepied", 1);
            panier.razPanier(129);
            panier.showPanier(true);
        }
        // With no match, the message depends on FeuTrepied: 130 before the tripod is placed, 82
        // after.
        if (!trouve)
        {
            if (PlayerPrefs.GetInt("FeuTrepied") == 0)
            {
                Affiche.message(130, gameObject);
            }
            else
            {
                Affiche.message(82, gameObject);
            }
        }
    }

    /// <summary>
    /// parametres is "index/itemId"; the second part must parse as an int or Int32.Parse throws. Only
    /// item 74 is removed from the basket, whatever id was passed.
    /// </summary>
    public void gestionTrepied(string parametres)
    {
        string[] values = parametres.Split('/');
        string text = values[1];

        // When the selected id matches, the cauldron image is shown and FeuChaudron is set.
        if (panier.inPanierSelect(Int32.Parse(text)))
        {
            Transform image_chaudron = master.getSceneEnCours().Find("Image_chaudron");
            if (image_chaudron)
            {
                image_chaudron.GetComponent<Image>().enabled = true;
            }
            PlayerPrefs.SetInt("FeuChaudron", 1);
            panier.razPanier(74);
            panier.showPanier(true);
        }
        else if (panier.inPanierSelect(68) && panier.inPanierSelect(38) && PlayerPrefs.GetInt("FeuCamp") == 0)
        {
            // Same campfire step as in Feu2Camp, but with a fixed particle object name.
            Transform UIfeucamp = master.getSceneEnCours().Find("UIParticleFeuCamp");
            if (UIfeucamp)
            {
                UIfeucamp.GetComponent<UIParticleSystem>().Play();
            }
            PlayerPrefs.SetInt("FeuCamp", 1);
        }
        else
        {
            // Once FeuChaudron is 1, a call matching neither branch shows nothing.
            if (PlayerPrefs.GetInt("FeuChaudron") == 0)
            {
                Affiche.message(81, gameObject);
            }
        }
    }
    public void gestionChaudron(string parametres)
    {
        // Nothing happens once Potion is 1.
        if (PlayerPrefs.GetInt("Potion") == 0)
        {
            // The flags are read before the campfire check below, so a fire lit during this call
            // only counts as lit on the next call.
            bool ingredients = PlayerPrefs.GetInt("Ingredients") == 1;
            bool feuCamp = PlayerPrefs.GetInt("FeuCamp") == 1;
            bool eau = PlayerPrefs.GetInt("Eau") == 1;

            if (panier.inPanierSelect(68) && panier.inPanierSelect(38) && PlayerPrefs.GetInt("FeuCamp") == 0)
            {
                Transform UIfeucamp = master.getSceneEnCours().Find("UIParticleFeuCamp");
                if (UIfeucamp)
                {
                    UIfeucamp.GetComponent<UIParticleSystem>().Play();
                }
                PlayerPrefs.SetInt("FeuCamp", 1);
            }

            bool fougere = panier.inPanierSelect(77);
            bool tige = panier.inPanierSelect(78);
            bool champig = panier.inPanierSelect(47);
            bool graine = panier.inPanierSelect(127);
            bool potjadis = panier.inPanierSelect(123);
            // Counts the four ingredients 77, 78, 47 and 127; item 123 is tracked separately and
            // does not count.
            int total = 0;

            if (fougere)
                total++;
            if (tige)
                total++;
            if (champig)
                total++;
            if (graine)
                total++;

            // All four ingredients are consumed and Ingredients is set; the message is 90 with
            // item 123 and fire, 88 with 123 but no fire, and 89 without 123.
            if (total == 4)
            {
                if (potjadis)
                {
                    if (feuCamp)
                    {
                        Affiche.message(90, gameObject);
                    }
                    else
                    {
                        Affiche.message(88, gameObject);
                    }
                }
                else
                {
                    Affiche.message(89, gameObject);
                }

                panier.razPanier(77);
                panier.razPanier(78);
                panier.razPanier(47);
                panier.razPanier(127);
                PlayerPrefs.SetInt("Ingredients", 1);
                panier.showPanier(true);
            }
            else
            {
                if (ingredients)
                {
                    // Item 123 is needed only once here, because Eau stays set afterwards.
                    if (potjadis || eau)
                    {
                        PlayerPrefs.SetInt("Eau", 1);
                        if (feuCamp)
                        {
                            bool fiole = panier.inPanierSelect(51);
                            bool clefBotanique = panier.inPanierSelect(124);
                            // With the fire lit, items 51 and 124 are replaced by item 128 and
                            // Potion is set, which ends the puzzle.
                            if (fiole && clefBotanique)
                            {
                                panier.razPanier(51);
                                panier.razPanier(124);
                                Transform imageFiole = master.getSceneEnCours().Find("Image_fiole");
                                imageFiole.gameObject.GetComponent<Image>().enabled = true;
                                imageFiole.gameObject.GetComponent<moveToPanier>().launchMove = true;
                                panier.setInPanier(128);
                                panier.showWaitPanier();
                                PlayerPrefs.SetInt("Potion", 1);
                            }
                            else
                            {
                                Affiche.message(90, gameObject);
                            }
                        }
                        else
                        {
                            Affiche.message(88, gameObject);
                        }
                    }
                    else
                    {
                        Affiche.message(89, gameObject);
                    }
                }
                else
                {
                    // Before Ingredients is set, a count of 0 to 3 ingredients picks message 83 to
                    // 86.
                    if (total == 0)
                        Affiche.message(83, gameObject);
                    if (total == 1)
                        Affiche.message(84, gameObject);
                    if (total == 2)
                        Affiche.message(85, gameObject);
                    if (total == 3)
                        Affiche.message(86, gameObject);
                }
            }
        }
    }
}
