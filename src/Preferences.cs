/*
 * Keeps the game's saved state in Unity's PlayerPrefs under fixed string keys, and adds a few
 * helpers around that store. init gives most keys a default, but only when the key is absent, so
 * it can be called again without overwriting progress. razPanier is a full reset: it erases every
 * key, calls init to seed the defaults again, and deletes objets.json from the persistent data
 * folder. A four-slot basket is stored as key pairs: objetN holds an item id, and objetNSelect
 * holds 1 when that slot is selected. inPanier reads these pairs and razPanierById empties them,
 * while the language getter falls back to "FR" when no language is stored.
 */
using UnityEngine.UI;
using UnityEngine;
using System.IO;

/// <summary>
/// The class is static and holds no fields, so all state lives in PlayerPrefs. Every caller shares
/// it, and Unity keeps it between sessions.
/// </summary>
public static class Preferences
{
    // Retourne la langue en cours
    public static string getCurrenteLanguage()
    {
        // The second argument is returned when the "language" key is missing. init never seeds
        // this key, so on first run, and again right after razPanier, callers get "FR" until other
        // code stores a language.
        return PlayerPrefs.GetString("language", "FR");
    }

    /// <summary>
    /// Reports whether id is in any of the four basket slots whose select flag is exactly 1. A slot
    /// holding the id with its flag at 0 does not count. GetInt with no default reads a missing key
    /// as 0, so before init has run every slot looks empty and unselected.
    /// </summary>
    public static bool inPanier(int id)
    {
        // Each check below can only set the flag to true, never back to false, so the result is an
        // OR over the four slots and their order does not matter. Example: objet2 = 7 with
        // objet2Select = 1 gives true for id 7, but objet1 = 7 with objet1Select = 0 on its own
        // gives false.
        bool trouve = false;
        // Both halves must hold for the same slot number: the id in objet1 and the flag in
        // objet1Select. An id in slot 1 with only slot 3 selected does not match here.
        if (PlayerPrefs.GetInt("objet1") == id && PlayerPrefs.GetInt("objet1Select") == 1)
        {
            trouve = true;
        }
        if (PlayerPrefs.GetInt("objet2") == id && PlayerPrefs.GetInt("objet2Select") == 1)
        {
            trouve = true;
        }
        if (PlayerPrefs.GetInt("objet3") == id && PlayerPrefs.GetInt("objet3Select") == 1)
        {
            trouve = true;
        }
        if (PlayerPrefs.GetInt("objet4") == id && PlayerPrefs.GetInt("objet4Select") == 1)
        {
            trouve = true;
        }
        // Freshly seeded slots hold id 0 with flag 0, so inPanier(0) is false on an untouched
        // basket.
        return trouve;
    }

    /// <summary>
    /// Seeds defaults for the whole game. Nearly every block writes a value only when HasKey
    /// reports the key missing, so keys that already hold progress keep their values. Nothing here
    /// calls PlayerPrefs.Save, so new defaults are written to disk whenever Unity next saves its
    /// preferences.
    /// </summary>
    static public void init()
    {
        // Init les variables de jeu
        PlayerPrefs.SetInt("Enfer_init", 1);

        // Enfer_init was just written as 1 with no HasKey guard, unlike the keys below. So any
        // init call leaves it at 1, even when the rest of the state already existed.
        if(!PlayerPrefs.HasKey("nbVisuTerreCultivee")) {
            PlayerPrefs.SetInt("nbVisuTerreCultivee", 0);
        }

        // Aide is seeded to 1. Apart from Enfer_init, it is the only integer key in this method
        // that starts at a non-zero value.
        if(!PlayerPrefs.HasKey("Aide")) {
            PlayerPrefs.SetInt("Aide", 1);
        }

        if(!PlayerPrefs.HasKey("Sons")) {
            // Sons and Musique are stored with SetFloat and start at 0.5, so they are read back
            // with GetFloat. The other float keys are zoomCarteX and zoomCarteY near the end.
            PlayerPrefs.SetFloat("Sons", 0.5f);
        }

        if(!PlayerPrefs.HasKey("Musique")) {
            PlayerPrefs.SetFloat("Musique", 0.5f);
        }

        // Enfer

        if(!PlayerPrefs.HasKey("Enfer_tonneau1")) {
            // The barrel flags for the Enfer and Romain scenes start at 0, like almost every
            // progress flag that follows.
            PlayerPrefs.SetInt("Enfer_tonneau1", 0);
        }

        if(!PlayerPrefs.HasKey("Enfer_tonneau2")) {
            PlayerPrefs.SetInt("Enfer_tonneau2", 0);
        }

        // Scène Romain

        if(!PlayerPrefs.HasKey("Romain_tonneau1")) {
            PlayerPrefs.SetInt("Romain_tonneau1", 0);
        }

        if(!PlayerPrefs.HasKey("Romain_tonneau2")) {
            PlayerPrefs.SetInt("Romain_tonneau2", 0);
        }

        // Chapelle

        if(!PlayerPrefs.HasKey("enabledChapelle")) {
            // The four enabled flags start at 0. Only code that explicitly sets them later can
            // change that, since init never raises a value that is already present.
            PlayerPrefs.SetInt("enabledChapelle", 0);
        }

        if(!PlayerPrefs.HasKey("enabledRomain")) {
            PlayerPrefs.SetInt("enabledRomain", 0);
        }

        if(!PlayerPrefs.HasKey("enabledPrehistoire")) {
            PlayerPrefs.SetInt("enabledPrehistoire", 0);
        }

        if(!PlayerPrefs.HasKey("enabledVillage")) {
            PlayerPrefs.SetInt("enabledVillage", 0);
        }

        if(!PlayerPrefs.HasKey("objet1")) {
            // Basket slots objet1 to objet4 each hold an item id, and 0 is the empty value.
            // razPanierById writes the same 0 back. inPanier, razPanierById and this seeding all
            // use exactly these four keys, so a fifth slot would have to be added to all three.
            PlayerPrefs.SetInt("objet1", 0);
        }

        if(!PlayerPrefs.HasKey("objet2")) {
            PlayerPrefs.SetInt("objet2", 0);
        }

        if(!PlayerPrefs.HasKey("objet3")) {
            PlayerPrefs.SetInt("objet3", 0);
        }

        if(!PlayerPrefs.HasKey("objet4")) {
            PlayerPrefs.SetInt("objet4", 0);
        }

        if(!PlayerPrefs.HasKey("Blason1")) {
            // Blason, Coffre and bourse each come as a numbered set of four integer flags, all
            // starting at 0.
            PlayerPrefs.SetInt("Blason1", 0);
        }

        if(!PlayerPrefs.HasKey("Blason2")) {
            PlayerPrefs.SetInt("Blason2", 0);
        }

        if(!PlayerPrefs.HasKey("Blason3")) {
            PlayerPrefs.SetInt("Blason3", 0);
        }

        if(!PlayerPrefs.HasKey("Blason4")) {
            PlayerPrefs.SetInt("Blason4", 0);
        }


        if(!PlayerPrefs.HasKey("Coffre1")) {
            PlayerPrefs.SetInt("Coffre1", 0);
        }

        if(!PlayerPrefs.HasKey("Coffre2")) {
            PlayerPrefs.SetInt("Coffre2", 0);
        }

        if(!PlayerPrefs.HasKey("Coffre3")) {
            PlayerPrefs.SetInt("Coffre3", 0);
        }

        if(!PlayerPrefs.HasKey("Coffre4")) {
            PlayerPrefs.SetInt("Coffre4", 0);
        }

        if(!PlayerPrefs.HasKey("bourse1")) {
            PlayerPrefs.SetInt("bourse1", 0);
        }

        if(!PlayerPrefs.HasKey("bourse2")) {
            PlayerPrefs.SetInt("bourse2", 0);
        }

        if(!PlayerPrefs.HasKey("bourse3")) {
            PlayerPrefs.SetInt("bourse3", 0);
        }

        if(!PlayerPrefs.HasKey("bourse4")) {
            PlayerPrefs.SetInt("bourse4", 0);
        }

        if(!PlayerPrefs.HasKey("objet1Select")) {
            // Each select flag pairs with the objet key of the same number. inPanier counts a slot
            // only when its flag equals 1, so the 0 seeded here leaves every slot unselected.
            PlayerPrefs.SetInt("objet1Select", 0);
        }

        if(!PlayerPrefs.HasKey("objet2Select")) {
            PlayerPrefs.SetInt("objet2Select", 0);
        }

        if(!PlayerPrefs.HasKey("objet3Select")) {
            PlayerPrefs.SetInt("objet3Select", 0);
        }

        if(!PlayerPrefs.HasKey("objet4Select")) {
            PlayerPrefs.SetInt("objet4Select", 0);
        }








        // Scène Enfer

        if(!PlayerPrefs.HasKey("Vire_echelle")) {
            // Progress flags for the Enfer scene (ladder, hole, door) start at 0.
            PlayerPrefs.SetInt("Vire_echelle", 0);
        }

        if(!PlayerPrefs.HasKey("Tremaie_trou")) {
            PlayerPrefs.SetInt("Tremaie_trou", 0);
        }

        if(!PlayerPrefs.HasKey("Porte_mireille_ouverte")) {
            PlayerPrefs.SetInt("Porte_mireille_ouverte", 0);
        }






        // Scène Etoile

        if(!PlayerPrefs.HasKey("Graines")) {
            // Graines, CoffreGraines and Semailles are integer flags for the Etoile scene, seeded
            // to 0.
            PlayerPrefs.SetInt("Graines", 0);
        }

        if(!PlayerPrefs.HasKey("CoffreGraines")) {
            PlayerPrefs.SetInt("CoffreGraines", 0);
        }

        if(!PlayerPrefs.HasKey("Semailles")) {
            PlayerPrefs.SetInt("Semailles", 0);
        }

        if(!PlayerPrefs.HasKey("Image_clou_lebrun")) {
            // The three Image_clou flags start at 0, like the four numbered Amphore keys that
            // follow.
            PlayerPrefs.SetInt("Image_clou_lebrun", 0);
        }

        if(!PlayerPrefs.HasKey("Image_clou_doumer")) {
            PlayerPrefs.SetInt("Image_clou_doumer", 0);
        }

        if(!PlayerPrefs.HasKey("Image_clou_fanion")) {
            PlayerPrefs.SetInt("Image_clou_fanion", 0);
        }

        if(!PlayerPrefs.HasKey("Amphore1")) {
            PlayerPrefs.SetInt("Amphore1", 0);
        }

        if(!PlayerPrefs.HasKey("Amphore2")) {
            PlayerPrefs.SetInt("Amphore2", 0);
        }

        if(!PlayerPrefs.HasKey("Amphore3")) {
            PlayerPrefs.SetInt("Amphore3", 0);
        }

        if(!PlayerPrefs.HasKey("Amphore4")) {
            PlayerPrefs.SetInt("Amphore4", 0);
        }






        // Scène St-Roch

        if(!PlayerPrefs.HasKey("Vitrail1")) {
            // Vitrail1 to Vitrail4 are plain integer flags for the St-Roch scene.
            PlayerPrefs.SetInt("Vitrail1", 0);
        }

        if(!PlayerPrefs.HasKey("Vitrail2")) {
            PlayerPrefs.SetInt("Vitrail2", 0);
        }

        if(!PlayerPrefs.HasKey("Vitrail3")) {
            PlayerPrefs.SetInt("Vitrail3", 0);
        }

        if(!PlayerPrefs.HasKey("Vitrail4")) {
            PlayerPrefs.SetInt("Vitrail4", 0);
        }

        if(!PlayerPrefs.HasKey("ImageVitrailSt-Roch_1OK")) {
            // These key names contain hyphens. PlayerPrefs treats a key as an opaque string, so
            // readers must spell it exactly: a misspelled key reads the default 0 instead of
            // raising an error.
            PlayerPrefs.SetInt("ImageVitrailSt-Roch_1OK", 0);
        }

        if(!PlayerPrefs.HasKey("ImageVitrailSt-Roch_2OK")) {
            PlayerPrefs.SetInt("ImageVitrailSt-Roch_2OK", 0);
        }

        if(!PlayerPrefs.HasKey("ImageVitrailSt-Roch_3OK")) {
            PlayerPrefs.SetInt("ImageVitrailSt-Roch_3OK", 0);
        }

        if(!PlayerPrefs.HasKey("ImageVitrailSt-Roch_4OK")) {
            PlayerPrefs.SetInt("ImageVitrailSt-Roch_4OK", 0);
        }

        if(!PlayerPrefs.HasKey("ImageVitrailSt-Roch_painOK")) {
            // The "pain" variant and ImageSt-Roch_OK follow the same pattern as the four numbered
            // vitrail flags.
            PlayerPrefs.SetInt("ImageVitrailSt-Roch_painOK", 0);
        }

        if(!PlayerPrefs.HasKey("ImageSt-Roch_OK")) {
            PlayerPrefs.SetInt("ImageSt-Roch_OK", 0);
        }







        // Scène Chapelle

        if(!PlayerPrefs.HasKey("BasRelief1")) {
            // BasRelief1 to BasRelief4 and their matching OK keys form two parallel sets of four,
            // each seeded with the integer 0.
            PlayerPrefs.SetInt("BasRelief1", 0);
        }

        if(!PlayerPrefs.HasKey("BasRelief2")) {
            PlayerPrefs.SetInt("BasRelief2", 0);
        }

        if(!PlayerPrefs.HasKey("BasRelief3")) {
            PlayerPrefs.SetInt("BasRelief3", 0);
        }

        if(!PlayerPrefs.HasKey("BasRelief4")) {
            PlayerPrefs.SetInt("BasRelief4", 0);
        }

        if(!PlayerPrefs.HasKey("BasRelief1OK")) {
            PlayerPrefs.SetInt("BasRelief1OK", 0);
        }

        if(!PlayerPrefs.HasKey("BasRelief2OK")) {
            PlayerPrefs.SetInt("BasRelief2OK", 0);
        }

        if(!PlayerPrefs.HasKey("BasRelief3OK")) {
            PlayerPrefs.SetInt("BasRelief3OK", 0);
        }

        if(!PlayerPrefs.HasKey("BasRelief4OK")) {
            PlayerPrefs.SetInt("BasRelief4OK", 0);
        }

        if(!PlayerPrefs.HasKey("ImageStatueDiane")) {
            // From here through ImagePiece4 the defaults are written with SetString as the text
            // "0", not SetInt. These keys therefore hold strings, and readers compare them with
            // GetString against "0", not against the number 0.
            PlayerPrefs.SetString("ImageStatueDiane", "0");
        }

        if(!PlayerPrefs.HasKey("ImageStatueLare")) {
            PlayerPrefs.SetString("ImageStatueLare", "0");
        }

        if(!PlayerPrefs.HasKey("ImageStatueMercure")) {
            PlayerPrefs.SetString("ImageStatueMercure", "0");
        }

        if(!PlayerPrefs.HasKey("ImageBarriere")) {
            PlayerPrefs.SetString("ImageBarriere", "0");
        }

        if(!PlayerPrefs.HasKey("ImagePiece1")) {
            PlayerPrefs.SetString("ImagePiece1", "0");
        }

        if(!PlayerPrefs.HasKey("ImagePiece2")) {
            PlayerPrefs.SetString("ImagePiece2", "0");
        }

        if(!PlayerPrefs.HasKey("ImagePiece3")) {
            PlayerPrefs.SetString("ImagePiece3", "0");
        }

        if(!PlayerPrefs.HasKey("ImagePiece4")) {
            PlayerPrefs.SetString("ImagePiece4", "0");
        }

        if(!PlayerPrefs.HasKey("Image_lion_st_marc")) {
            // The four evangelist image flags return to integer storage with SetInt.
            PlayerPrefs.SetInt("Image_lion_st_marc", 0);
        }

        if(!PlayerPrefs.HasKey("Image_aigle_st_jean")) {
            PlayerPrefs.SetInt("Image_aigle_st_jean", 0);
        }

        if(!PlayerPrefs.HasKey("Image_taureau_st_luc")) {
            PlayerPrefs.SetInt("Image_taureau_st_luc", 0);
        }

        if(!PlayerPrefs.HasKey("Image_ange_st_matthieu")) {
            PlayerPrefs.SetInt("Image_ange_st_matthieu", 0);
        }






        // Scène Préhistoire

        if(!PlayerPrefs.HasKey("Graines")) {
            PlayerPrefs.SetInt("Graines", 0);
        }

        if(!PlayerPrefs.HasKey("CoffreGraines")) {
            PlayerPrefs.SetInt("CoffreGraines", 0);
        }

        if(!PlayerPrefs.HasKey("9010")) {
            PlayerPrefs.SetInt("9010", 0);
        }

        // Items for the Préhistoire scene (sheaf, straw, faggot, oven, millstone, flour,
        // tambourine) each start as the integer 0.
        if(!PlayerPrefs.HasKey("GerbeBle")) {
            PlayerPrefs.SetInt("GerbeBle", 0);
        }

        if(!PlayerPrefs.HasKey("Paille")) {
            PlayerPrefs.SetInt("Paille", 0);
        }

        if(!PlayerPrefs.HasKey("Fagot")) {
            PlayerPrefs.SetInt("Fagot", 0);
        }

        if(!PlayerPrefs.HasKey("Four")) {
            PlayerPrefs.SetInt("Four", 0);
        }

        if(!PlayerPrefs.HasKey("FourAssiette")) {
            PlayerPrefs.SetInt("FourAssiette", 0);
        }

        if(!PlayerPrefs.HasKey("Meule")) {
            PlayerPrefs.SetInt("Meule", 0);
        }

        if(!PlayerPrefs.HasKey("MeuleEnPlace")) {
            PlayerPrefs.SetInt("MeuleEnPlace", 0);
        }

        if(!PlayerPrefs.HasKey("Farine")) {
            PlayerPrefs.SetInt("Farine", 0);
        }

        if(!PlayerPrefs.HasKey("Tambourin")) {
            PlayerPrefs.SetInt("Tambourin", 0);
        }







        // Scène Père Noel

        if(!PlayerPrefs.HasKey("ImageLampeHuile")) {
            // Lamp and torch images for the Père Noel section start at 0.
            PlayerPrefs.SetInt("ImageLampeHuile", 0);
        }

        if(!PlayerPrefs.HasKey("ImageTorche")) {
            PlayerPrefs.SetInt("ImageTorche", 0);
        }

        if(!PlayerPrefs.HasKey("ImageBarriere")) {
            PlayerPrefs.SetInt("ImageBarriere", 0);
        }

        if(!PlayerPrefs.HasKey("FirstPanier")) {
            // FirstPanier and FirstEject are integer flags seeded to 0 like the rest. Their
            // meaning depends on the code that reads them.
            PlayerPrefs.SetInt("FirstPanier", 0);
        }

        if(!PlayerPrefs.HasKey("FirstEject")) {
            PlayerPrefs.SetInt("FirstEject", 0);
        }

        if(!PlayerPrefs.HasKey("BaguetteCadranSolaire")) {
            PlayerPrefs.SetInt("BaguetteCadranSolaire", 0);
        }

        if(!PlayerPrefs.HasKey("OratoireOuvert")) {
            PlayerPrefs.SetInt("OratoireOuvert", 0);
        }

        if(!PlayerPrefs.HasKey("St_Roch")) {
            PlayerPrefs.SetInt("St_Roch", 0);
        }


        if(!PlayerPrefs.HasKey("Tremaie_relais")) {
            // Tremaie relay, piton and carabiner, the cliff grapple and the altar door are further
            // 0-seeded progress flags.
            PlayerPrefs.SetInt("Tremaie_relais", 0);
        }
        if(!PlayerPrefs.HasKey("Tremaie_piton")) {
            PlayerPrefs.SetInt("Tremaie_piton", 0);
        }
        if(!PlayerPrefs.HasKey("Tremaie_mousqueton")) {
            PlayerPrefs.SetInt("Tremaie_mousqueton", 0);
        }
        if(!PlayerPrefs.HasKey("Falaise_grapin")) {
            PlayerPrefs.SetInt("Falaise_grapin", 0);
        }
        if(!PlayerPrefs.HasKey("Porte_tremaie_autel")) {
            PlayerPrefs.SetInt("Porte_tremaie_autel", 0);
        }
        if(!PlayerPrefs.HasKey("ImageDeplacement_Meule_Open")) {
            // Integer flags for doors and passages: millstone and nave movement, the St Gabriel
            // door, and the cave light.
            PlayerPrefs.SetInt("ImageDeplacement_Meule_Open", 0);
        }

        if(!PlayerPrefs.HasKey("Image_porte_st_gabriel_ouverte")) {
            PlayerPrefs.SetInt("Image_porte_st_gabriel_ouverte", 0);
        }

        if(!PlayerPrefs.HasKey("ImageDeplacement_nef_open")) {
            PlayerPrefs.SetInt("ImageDeplacement_nef_open", 0);
        }

        if(!PlayerPrefs.HasKey("Grotte_claire")) {
            PlayerPrefs.SetInt("Grotte_claire", 0);
        }


        if(!PlayerPrefs.HasKey("EauPuits")) {
            // Well water, mortar, crowbar and mistletoe tree are 0-seeded integer flags.
            PlayerPrefs.SetInt("EauPuits", 0);
        }
        if(!PlayerPrefs.HasKey("Mortier")) {
            PlayerPrefs.SetInt("Mortier", 0);
        }

        if(!PlayerPrefs.HasKey("PiedBiche")) {
            PlayerPrefs.SetInt("PiedBiche", 0);
        }

        if(!PlayerPrefs.HasKey("ArbreGui")) {
            PlayerPrefs.SetInt("ArbreGui", 0);
        }

        if(!PlayerPrefs.HasKey("47")) {
            PlayerPrefs.SetInt("47", 0);
        }

        if(!PlayerPrefs.HasKey("77")) {
            PlayerPrefs.SetInt("77", 0);
        }

        if(!PlayerPrefs.HasKey("78")) {
            PlayerPrefs.SetInt("78", 0);
        }

        if(!PlayerPrefs.HasKey("FeuCamp")) {
            // FeuCamp, FeuTrepied and FeuChaudron start at 0, together with Eau, Ingredients,
            // Potion and Balthazar below.
            PlayerPrefs.SetInt("FeuCamp", 0);
        }

        if(!PlayerPrefs.HasKey("FeuTrepied")) {
            PlayerPrefs.SetInt("FeuTrepied", 0);
        }

        if(!PlayerPrefs.HasKey("FeuChaudron")) {
            PlayerPrefs.SetInt("FeuChaudron", 0);
        }

        
        if(!PlayerPrefs.HasKey("Eau")) {
            PlayerPrefs.SetInt("Eau", 0);
        }        
        if(!PlayerPrefs.HasKey("Ingredients")) {
            PlayerPrefs.SetInt("Ingredients", 0);
        }

        if(!PlayerPrefs.HasKey("FeuCamp")) {
            PlayerPrefs.SetInt("FeuCamp", 0);
        }

        if(!PlayerPrefs.HasKey("Potion")) {
            PlayerPrefs.SetInt("Potion", 0);
        }

        if(!PlayerPrefs.HasKey("Balthazar")) {
            PlayerPrefs.SetInt("Balthazar", 0);
        }

        if(!PlayerPrefs.HasKey("ImageSocleCouronne")) {
            // The crown socle and the four numbered blason socles get integer 0 defaults.
            PlayerPrefs.SetInt("ImageSocleCouronne", 0);
        }


        if(!PlayerPrefs.HasKey("ImageSocleBlason1")) {
            PlayerPrefs.SetInt("ImageSocleBlason1", 0);
        }
        if(!PlayerPrefs.HasKey("ImageSocleBlason2")) {
            PlayerPrefs.SetInt("ImageSocleBlason2", 0);
        }
        if(!PlayerPrefs.HasKey("ImageSocleBlason3")) {
            PlayerPrefs.SetInt("ImageSocleBlason3", 0);
        }
        if(!PlayerPrefs.HasKey("ImageSocleBlason4")) {
            PlayerPrefs.SetInt("ImageSocleBlason4", 0);
        }

        if(!PlayerPrefs.HasKey("grilleRempart")) {
            // Rampart and castle grilles, catapult, pigeon and feather are integer flags.
            PlayerPrefs.SetInt("grilleRempart", 0);
        }

        if(!PlayerPrefs.HasKey("grilleChateau")) {
            PlayerPrefs.SetInt("grilleChateau", 0);
        }

        if(!PlayerPrefs.HasKey("Catapulte")) {
            PlayerPrefs.SetInt("Catapulte", 0);
        }

        if(!PlayerPrefs.HasKey("Pigeon")) {
            PlayerPrefs.SetInt("Pigeon", 0);
        }

        if(!PlayerPrefs.HasKey("Plume")) {
            PlayerPrefs.SetInt("Plume", 0);
        }

        if(!PlayerPrefs.HasKey("Boulet")) {
            // Boulet is seeded with SetString as "0", so, like the statue and coin images, it is a
            // string-typed key.
            PlayerPrefs.SetString("Boulet", "0");
        }

        if(!PlayerPrefs.HasKey("16Rais")) {
            // 16Rais and Final close this group with integer 0 defaults.
            PlayerPrefs.SetInt("16Rais", 0);
        }

        if(!PlayerPrefs.HasKey("Final")) {
            PlayerPrefs.SetInt("Final", 0);
        }



        // Aide

        if(!PlayerPrefs.HasKey("Aide_Enfer_init")) {
            // One help flag per location, all starting at 0. These are separate from the global
            // Aide key, which was seeded to 1 near the top.
            PlayerPrefs.SetInt("Aide_Enfer_init", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_tonneau")) {
            PlayerPrefs.SetInt("Aide_Enfer_tonneau", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_enfer")) {
            PlayerPrefs.SetInt("Aide_Enfer_enfer", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_mas_guerre")) {
            PlayerPrefs.SetInt("Aide_Enfer_mas_guerre", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_abri_sous_roche")) {
            PlayerPrefs.SetInt("Aide_Enfer_abri_sous_roche", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_bauxite")) {
            PlayerPrefs.SetInt("Aide_Enfer_bauxite", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_grotte_bauxite1")) {
            PlayerPrefs.SetInt("Aide_Enfer_grotte_bauxite1", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_grotte_bauxite2")) {
            PlayerPrefs.SetInt("Aide_Enfer_grotte_bauxite2", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_corniche")) {
            PlayerPrefs.SetInt("Aide_Enfer_corniche", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_vire")) {
            PlayerPrefs.SetInt("Aide_Enfer_vire", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_tremaie")) {
            PlayerPrefs.SetInt("Aide_Enfer_tremaie", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_moulin")) {
            PlayerPrefs.SetInt("Aide_Enfer_moulin", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_meule")) {
            PlayerPrefs.SetInt("Aide_Enfer_meule", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_chapelle")) {
            PlayerPrefs.SetInt("Aide_Enfer_chapelle", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_bourse1")) {
            PlayerPrefs.SetInt("Aide_Enfer_bourse1", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_autel")) {
            PlayerPrefs.SetInt("Aide_Enfer_autel", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_bas_relief")) {
            PlayerPrefs.SetInt("Aide_Enfer_bas_relief", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_autel")) {
            PlayerPrefs.SetInt("Aide_Enfer_autel", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_grotte")) {
            PlayerPrefs.SetInt("Aide_Enfer_grotte", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_interieur_grotte")) {
            PlayerPrefs.SetInt("Aide_Enfer_interieur_grotte", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_fond_trou")) {
            PlayerPrefs.SetInt("Aide_Enfer_fond_trou", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_portalets")) {
            PlayerPrefs.SetInt("Aide_Enfer_portalets", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_etroits")) {
            PlayerPrefs.SetInt("Aide_Enfer_etroits", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_tete_mort")) {
            PlayerPrefs.SetInt("Aide_Enfer_tete_mort", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_galerie")) {
            PlayerPrefs.SetInt("Aide_Enfer_galerie", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_arche")) {
            PlayerPrefs.SetInt("Aide_Enfer_arche", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_bois")) {
            PlayerPrefs.SetInt("Aide_Enfer_bois", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_arbre_gauche")) {
            PlayerPrefs.SetInt("Aide_Enfer_arbre_gauche", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_arbre_droit")) {
            PlayerPrefs.SetInt("Aide_Enfer_arbre_droit", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_mireille")) {
            PlayerPrefs.SetInt("Aide_Enfer_mireille", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_portraits")) {
            PlayerPrefs.SetInt("Aide_Enfer_portraits", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_sator")) {
            PlayerPrefs.SetInt("Aide_Enfer_sator", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_grafitis")) {
            PlayerPrefs.SetInt("Aide_Enfer_grafitis", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_ruine")) {
            PlayerPrefs.SetInt("Aide_Enfer_ruine", 0);
        }
        if(!PlayerPrefs.HasKey("Aide_Enfer_fenetre")) {
            PlayerPrefs.SetInt("Aide_Enfer_fenetre", 0);
        }
        

        if(!PlayerPrefs.HasKey("Chaudron")) {
            // Chaudron is an integer flag, separate from FeuChaudron above.
            PlayerPrefs.SetInt("Chaudron", 0);
        }


        if(!PlayerPrefs.HasKey("Combinaison1")) {
            // Each Combinaison key is a string of three values separated by slashes, seeded as
            // "0/0/0". Splitting it on '/' gives three parts, each "0" on a fresh state.
            PlayerPrefs.SetString("Combinaison1", "0/0/0");
        }

        if(!PlayerPrefs.HasKey("Combinaison2")) {
            PlayerPrefs.SetString("Combinaison2", "0/0/0");
        }

        if(!PlayerPrefs.HasKey("Combinaison3")) {
            PlayerPrefs.SetString("Combinaison3", "0/0/0");
        }
        
        if(!PlayerPrefs.HasKey("FeuillesMortes")) {
            // FeuillesMortes, the Huguenot cross and the village passage are integer flags
            // starting at 0.
            PlayerPrefs.SetInt("FeuillesMortes", 0);
        }
        
        if(!PlayerPrefs.HasKey("Croix-huguenote")) {
            PlayerPrefs.SetInt("Croix-huguenote", 0);
        }

        if(!PlayerPrefs.HasKey("PassageVillage")) {
            PlayerPrefs.SetInt("PassageVillage", 0);
        }

        if(!PlayerPrefs.HasKey("Escanin")) {
            // Escanin, Gagne, Taven, Peste and Tarasque are integer flags seeded to 0.
            PlayerPrefs.SetInt("Escanin", 0);
        }

        if(!PlayerPrefs.HasKey("Gagne")) {
            PlayerPrefs.SetInt("Gagne", 0);
        }

        if(!PlayerPrefs.HasKey("Taven")) {
            PlayerPrefs.SetInt("Taven", 0);
        }

        if(!PlayerPrefs.HasKey("Peste")) {
            PlayerPrefs.SetInt("Peste", 0);
        }

        if(!PlayerPrefs.HasKey("Tarasque")) {
            PlayerPrefs.SetInt("Tarasque", 0);
        }


        if(!PlayerPrefs.HasKey("Grilles1")) {
            // Grilles1 to Grilles6 form a numbered set of six, followed by four numbered Bougie
            // flags.
            PlayerPrefs.SetInt("Grilles1", 0);
        }

        if(!PlayerPrefs.HasKey("Grilles2")) {
            PlayerPrefs.SetInt("Grilles2", 0);
        }

        if(!PlayerPrefs.HasKey("Grilles3")) {
            PlayerPrefs.SetInt("Grilles3", 0);
        }

        if(!PlayerPrefs.HasKey("Grilles4")) {
            PlayerPrefs.SetInt("Grilles4", 0);
        }

        if(!PlayerPrefs.HasKey("Grilles5")) {
            PlayerPrefs.SetInt("Grilles5", 0);
        }

        if(!PlayerPrefs.HasKey("Grilles6")) {
            PlayerPrefs.SetInt("Grilles6", 0);
        }

        if(!PlayerPrefs.HasKey("Bougie1")) {
            PlayerPrefs.SetInt("Bougie1", 0);
        }

        if(!PlayerPrefs.HasKey("Bougie2")) {
            PlayerPrefs.SetInt("Bougie2", 0);
        }

        if(!PlayerPrefs.HasKey("Bougie3")) {
            PlayerPrefs.SetInt("Bougie3", 0);
        }

        if(!PlayerPrefs.HasKey("Bougie4")) {
            PlayerPrefs.SetInt("Bougie4", 0);
        }
        
        if(!PlayerPrefs.HasKey("Poincon")) {
            // Poincon, Ergot and Torche are further integer flags with a 0 default.
            PlayerPrefs.SetInt("Poincon", 0);
        }      
        
        if(!PlayerPrefs.HasKey("Mortier")) {
            PlayerPrefs.SetInt("Mortier", 0);
        }  
        
        if(!PlayerPrefs.HasKey("Ergot")) {
            PlayerPrefs.SetInt("Ergot", 0);
        }

        if(!PlayerPrefs.HasKey("Torche")) {
            PlayerPrefs.SetInt("Torche", 0);
        }


        // Zoom carte
        if(!PlayerPrefs.HasKey("zoomCarteX")) {
            // zoomCarteX and zoomCarteY are floats starting at 0, stored with SetFloat like Sons
            // and Musique.
            PlayerPrefs.SetFloat("zoomCarteX", 0);
        }
        if(!PlayerPrefs.HasKey("zoomCarteY")) {
            PlayerPrefs.SetFloat("zoomCarteY", 0);
        }

        // Son spécial
        if(!PlayerPrefs.HasKey("SonFinal")) {
            // SonFinal and the flags after it (Feuilles, Arepo, Formule, Cruche) are the last
            // integer keys seeded, all at 0.
            PlayerPrefs.SetInt("SonFinal", 0);
        }
        if(!PlayerPrefs.HasKey("Feuilles")) {
            PlayerPrefs.SetInt("Feuilles", 0);
        }
        if(!PlayerPrefs.HasKey("Arepo")) {
            PlayerPrefs.SetInt("Arepo", 0);
        }
        if(!PlayerPrefs.HasKey("Formule")) {
            PlayerPrefs.SetInt("Formule", 0);
        }
        if(!PlayerPrefs.HasKey("Cruche")) {
            PlayerPrefs.SetInt("Cruche", 0);
        }
    }

    // Remise à zéro du panier
    public static void razPanier()
    {
        // DeleteAll removes every key, not only the basket: language, volumes, Aide and all
        // progress go too. Calling init right afterwards restores the seeded defaults. Without it,
        // missing keys would read PlayerPrefs' own fallbacks, so Aide would read 0 instead of 1
        // and Sons would read 0 instead of 0.5.
        PlayerPrefs.DeleteAll();
        init();


        // objets.json lives in Application.persistentDataPath, outside PlayerPrefs, so DeleteAll
        // does not touch it and it has to be removed separately. File.Delete does not throw when
        // the file is already absent, so calling razPanier twice in a row works.
        string path = Path.Combine(Application.persistentDataPath, "objets.json");
        File.Delete(path);
    }
    /// <summary>
    /// Empties every slot whose stored id equals id by writing 0 to both its id and its select
    /// flag, which is the state init seeds. Unlike inPanier, it ignores whether the slot is
    /// selected, so an unselected slot holding the id is cleared too. Every matching slot is
    /// emptied, not just the first.
    /// </summary>
    public static void razPanierById(int id)
    {
        
        // Example: with objet1 = 4 and objet3 = 4, razPanierById(4) zeroes objet1, objet1Select,
        // objet3 and objet3Select and leaves slots 2 and 4 unchanged. Passing 0 matches slots that
        // are already empty and rewrites zeros over zeros.
        if (PlayerPrefs.GetInt("objet1") == id)
        {
            PlayerPrefs.SetInt("objet1", 0);
            // The select flag is reset together with the id so the pair stays consistent: an
            // emptied slot is never left marked as selected.
            PlayerPrefs.SetInt("objet1Select", 0);
        }
        if (PlayerPrefs.GetInt("objet2") == id)
        {
            PlayerPrefs.SetInt("objet2", 0);
            PlayerPrefs.SetInt("objet2Select", 0);
        }
        if (PlayerPrefs.GetInt("objet3") == id)
        {
            PlayerPrefs.SetInt("objet3", 0);
            PlayerPrefs.SetInt("objet3Select", 0);
        }
        if (PlayerPrefs.GetInt("objet4") == id)
        {

            PlayerPrefs.SetInt("objet4", 0);
            PlayerPrefs.SetInt("objet4Select", 0);
        }
        
    }
}
