/*
 * Builds every scene in code when SceneManager asks for it: Enregistrer maps the names Menu, Carte
 * and each key of Tableaux to a builder. Each builder makes a Canvas and places children whose
 * names, tags, sprites, inspector fields and active states are what the game scripts look up. A
 * chapter gets the shared components on its canvas, a basket, an info panel and one background
 * image per place, which Remplir then fills. The map builds one row per chapter and one thumbnail
 * per place, in the order Tableaux gives. Text data is read at build time from the Data folder
 * beside the executable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's scenes hold in Unity: the menu, the five chapters and the map,
/// with only the objects and inspector values that the scripts look up.
/// </summary>
public static class Scenes
{
    // Les tableaux de chaque chapitre, le premier étant l'entrée.
    public static readonly Dictionary<string, string[]> Tableaux = new Dictionary<string, string[]>
    {
        { "Enfer", new[] { "Enfer_init", "Enfer_portraits", "Enfer_grotte", "Enfer_interieur_grotte", "Enfer_chapelle", "Enfer_bourse1", "Enfer_mas_guerre", "Enfer_arbre_gauche", "Enfer_bois", "Enfer_ruine" } },
        { "Romain", new[] { "Romain_init", "Romain_temple" } },
        { "Chapelle", new[] { "Chapelle_init", "Chapelle_nef", "Chapelle_tresor" } },
        { "Prehistoire", new[] { "Prehistoire_init", "Prehistoire_fees" } },
        { "Village", new[] { "Village_init", "Village_place" } },
    };

    /// <summary>
    /// Each chapter lambda captures its own loop variable, so every builder builds the chapter it
    /// was registered under.
    /// </summary>
    public static void Enregistrer()
    {
        SceneManager.builders["Menu"] = Menu;
        SceneManager.builders["Carte"] = Carte;
        foreach (string chapitre in Tableaux.Keys)
        {
            SceneManager.builders[chapitre] = () => Chapitre(chapitre);
        }
    }

    static TextAsset Donnee(string fichier)
    {
        // The file is read again on every build. A missing file throws while the scene is being
        // built.
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", fichier)));
    }

    static GameObject Objet(Transform parent, string nom, float x = 0, float y = 0, bool actif = true)
    {
        GameObject g = new GameObject(nom);
        // The parent is set before localPosition, so x and y are offsets from the parent rather
        // than screen coordinates.
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, 0);
        g.SetActive(actif);
        return g;
    }

    /// <summary>
    /// actif deactivates the whole object, while visible only disables the Image component. A
    /// hidden but active image still lets lookups find it, and SousLaSouris can still hit it, since
    /// that search tests activeSelf only.
    /// </summary>
    static Image Image(Transform parent, string nom, string sprite, float x = 0, float y = 0, bool actif = true, bool visible = true)
    {
        Image image = Objet(parent, nom, x, y, actif).AddComponent<Image>();
        image.sprite = Resources.Load<Sprite>(sprite);
        image.enabled = visible;
        return image;
    }

    // Une image qui vole vers le panier.
    static void Vole(Transform parent, string nom, string sprite, float x = 0, float y = 0, bool actif = true, bool visible = true)
    {
        Image(parent, nom, sprite, x, y, actif, visible).gameObject.AddComponent<moveToPanier>();
    }

    static Text Texte(Transform parent, string nom, string texte = "")
    {
        Text t = Objet(parent, nom).AddComponent<Text>();
        t.text = texte;
        return t;
    }

    static void Particules(Transform parent, string nom, bool actif = true)
    {
        Objet(parent, nom, 0, 0, actif).AddComponent<UIParticleSystem>();
    }

    // The layout is made for a 1920x1080 screen; setSizeScreen maps it to another.
    static Transform Canvas()
    {
        GameObject canvas = new GameObject("Canvas");
        // The centre of a 1920×1080 layout, so a child at local (0,0) sits in the middle of the
        // screen and local x runs about -960 to 960.
        canvas.transform.position = new Vector3(960, 540, 0);
        canvas.AddComponent<Canvas>();
        return canvas.transform;
    }

    // A scroll view whose content is the text itself, as Main and des fill it.
    static void Defilement(Transform parent)
    {
        // This gives the chain "Scroll View/Viewport/Content/Texte_info" under the parent; the
        // Text's own RectTransform is the scroll content.
        ScrollRect scroll = Objet(parent, "Scroll View").AddComponent<ScrollRect>();
        scroll.content = (RectTransform)Texte(Objet(Objet(scroll.transform, "Viewport").transform, "Content").transform, "Texte_info").transform;
        scroll.verticalScrollbar = Objet(scroll.transform, "Scrollbar").AddComponent<Scrollbar>();
    }

    static void Dialogue(Transform canvas, string nom)
    {
        // Each dialog starts inactive, with four empty texts that are filled once it is opened.
        Transform panel = Objet(canvas, nom, 0, 0, false).transform;
        foreach (string t in new[] { "TextOui", "TextNon", "Texte", "Titre" })
        {
            Texte(panel, t);
        }
    }

    static void Menu()
    {
        Transform canvas = Canvas();
        Main main = canvas.gameObject.AddComponent<Main>();
        main.MessagesAsset = Donnee("menu.json");
        main.cursorHand = new Texture2D { name = "main" };
        main.cursorClic = new Texture2D { name = "main-clic" };

        // The option order sets the index that value refers to; value 0 selects the first option.
        Dropdown langues = Objet(canvas, "Dropdown", 800, 480).AddComponent<Dropdown>();
        langues.captionText = Texte(langues.transform, "Label");
        foreach (string l in new[] { "Français", "English", "Italiano", "Español", "Deutsch", "Nederlands" })
        {
            langues.options.Add(new Dropdown.OptionData(l));
        }
        langues.value = 0;

        Dialogue(canvas, "PanelDialogueReset");
        Dialogue(canvas, "PanelDialogueQuit");
        Transform info = Objet(canvas, "PanelInfo", 0, 0, false).transform;
        Defilement(info);
        Texte(Objet(info, "ButtonOK").transform, "Text");
        Texte(Objet(info, "ButtonKO").transform, "Text");
        Transform parametres = Objet(canvas, "PanelDialogueParams", 0, 0, false).transform;
        foreach (string t in new[] { "Titre", "TextSon", "TextAide" })
        {
            Texte(parametres, t);
        }
        Objet(parametres, "Toggle").AddComponent<Toggle>();
        Objet(parametres, "SliderSon").AddComponent<Slider>();

        // Hell's button starts blank: the intro's "GO" unlocks it.
        Image(canvas, "ImageEnfer", "btn-vierge", -600, 0);
        Image(canvas, "ImageRomain", "4", -300, 0);
        Image(canvas, "ImageChapelle", "2", 0, 0);
        Image(canvas, "ImagePrehistoire", "3", 300, 0);
        Image(canvas, "ImageVillage", "1", 600, 0);
        Image(canvas, "ImageIntro", "btn-intro", -300, 300);
        Image(canvas, "ImageAide", "btn-aide", 300, 300);
        // The loading group is inactive, so its three animated images stay hidden until it is
        // switched on.
        Transform chargement = Objet(canvas, "Loading", 0, 0, false).transform;
        Image(chargement, "Roue", "roue").gameObject.AddComponent<SimpleLoading>();
        Image(chargement, "Barre", "barre", 0, -150).gameObject.AddComponent<loadingbar>().speed = 1;
        Image(chargement, "Couleurs", "couleurs", 0, -200).gameObject.AddComponent<loadingcolorful>().speed = 2;
        Objet(canvas, "AudioMusic").AddComponent<AudioSource>();
        // Added last, once every child of the canvas exists.
        canvas.gameObject.AddComponent<setSizeScreen>();
    }

    static void Des(Transform tableau)
    {
        // Both dice are active but have a disabled Image, so they take no space on screen until
        // enabled.
        Image(tableau, "ImageDes1", "89", -100, -200, true, false);
        Image(tableau, "ImageDes2", "89", 100, -200, true, false);
    }

    static void Donnees(JsonReader json)
    {
        json.messagesAsset = Donnee("messages.json");
        json.objetsAsset = Donnee("objets.json");
        json.infosAsset = Donnee("infos.json");
    }

    static void Chapitre(string nom)
    {
        // Components on the chapter canvas are found through GetComponent on the canvas; for
        // example, Panier reaches JsonReader and Master through its parent.
        Transform canvas = Canvas();
        GameObject g = canvas.gameObject;
        g.AddComponent<Master>();
        Donnees(g.AddComponent<JsonReader>());
        g.AddComponent<Coffre>();
        g.AddComponent<Vase>();
        g.AddComponent<Clou>();
        g.AddComponent<Bougies>();
        g.AddComponent<Statues>();
        g.AddComponent<Pieces>();
        g.AddComponent<Passages>().audioBingo = Objet(canvas, "AudioBingo").AddComponent<AudioSource>();
        g.AddComponent<des>();
        g.AddComponent<feu>();
        g.AddComponent<four>();
        g.AddComponent<fees>();
        Objet(canvas, "loading", 0, 0, false);

        // The basket must exist before the places are filled, because Remplir looks up
        // "PanelPanier". Its slots Objet1 to Objet4 sit at x = -375 + 150·i, that is -225, -75, 75
        // and 225.
        Transform panier = Objet(canvas, "PanelPanier", 0, -470).transform;
        panier.gameObject.AddComponent<Panier>();
        for (int i = 1; i < 5; i++)
        {
            Image(panier, "Objet" + i, "0", -375 + 150 * i, 0);
        }
        Defilement(Objet(canvas, "Image_info", 0, 0, false).transform);

        foreach (string tableau in Tableaux[nom])
        {
            // Each place's image uses the place name both as its object name and as its sprite.
            // The "ImageFond" tag is how Master finds the places to hide them and show one.
            Image fond = Image(canvas, tableau, tableau);
            fond.tag = "ImageFond";
            Remplir(fond.transform);
        }
        g.AddComponent<setSizeScreen>();
    }

    // A swap puzzle: its pieces, tagged, each at its place in rows of a given length; the puzzle
    // keeps its own scale to the screen.
    static T Puzzle<T>(Transform tableau, string nom, string tag, int nombre, int parLigne, float x, float y, float pas) where T : MonoBehaviour, new()
    {
        GameObject puzzle = Objet(tableau, nom, x, y);
        T jeu = puzzle.AddComponent<T>();
        for (int i = 0; i < nombre; i++)
        {
            // Piece i+1 goes to column i % parLigne and row i / parLigne, pas apart. In the nave's
            // puzzle (5 per row, pas 200), Piece7 has i = 6, so column 1 and row 1, at (200,-200)
            // from the puzzle's origin.
            Image(puzzle.transform, "Piece" + (i + 1), nom + "-" + (i + 1), pas * (i % parLigne), -pas * (i / parLigne)).tag = tag;
        }
        puzzle.AddComponent<setSizeScreen>();
        return jeu;
    }

    // What each place holds that the puzzles look up by name; the items that lie there come from
    // objets.json (Master places them).
    static void Remplir(Transform t)
    {
        // t.parent is the canvas, because Chapitre builds each place directly under it.
        GameObject canvas = t.parent.gameObject;
        GameObject panier = t.parent.Find("PanelPanier").gameObject;
        // Every chapter's entry place gets the two dice.
        if (t.name.EndsWith("_init"))
        {
            Des(t);
        }
        switch (t.name)
        {
            case "Enfer_init":
                Image(t, "Image_clou_lebrun", "0", -400, 200);
                Image(t, "Image_clou_doumer", "0", -200, 200);
                Image(t, "Image_clou_fanion", "0", 0, 200);
                Image(t, "ImagePassageRomain", "passage", 400, 0);
                Particules(t, "UIParticlePassageRomain", false);
                break;
            case "Enfer_grotte":
                Image(t, "ImageGrotte", "grotte-sombre");
                Image(t, "ImageBougies", "bougies", 0, 0, false);
                // Only candles 1, 2, 3 and 9 exist; x = -500 + 100·n puts them at -400, -300, -200
                // and 400.
                foreach (int n in new[] { 1, 2, 3, 9 })
                {
                    Image(t, "ImageBougie" + n, "29", -500 + 100 * n, 0);
                    Texte(t, "TextBougie" + n);
                }
                Image(t, "ImageCoffretGraines", "coffre-roche-ferme", 300, -200);
                Vole(t, "ImageGraines", "27", 300, -200, false);
                break;
            case "Enfer_chapelle":
                for (int i = 1; i < 5; i++)
                {
                    Image(t, "ImagePiece" + i, "0", -300 + 120 * i, 0).tag = "ImagePiece";
                }
                Image(t, "ImageSocleOuvert", "socle-ouvert", 0, 200, false);
                Image(t, "ImageBourse1", "bourse", 400, -200);
                break;
            case "Enfer_mas_guerre":
                Vole(t, "ImageSeauMaçon", "seau", -500, 300);
                Image(t, "ImageCordeSeau", "corde-puits", -700, 300);
                Vole(t, "ImageCordeSeau2", "40", -700, 300, true, false);
                break;
            case "Enfer_arbre_gauche":
                Vole(t, "ImageGui", "127", 0, 300, true, false);
                arbre arbre = Image(t, "ImageArbre", "arbre").gameObject.AddComponent<arbre>();
                arbre.canvas = canvas;
                arbre.panelPanier = panier;
                break;
            case "Enfer_bois":
                Particules(t, "UIParticleFeuCamp");
                Image(t, "Image_trepied", "129", 0, 0, true, false);
                Image(t, "Image_chaudron", "74", 0, 0, true, false);
                Vole(t, "Image_fiole", "128", 0, 0, true, false);
                break;
            case "Enfer_ruine":
                Vole(t, "ImageFagotBois", "four", -300, 0);
                Particules(t, "UIParticleFeu1");
                Particules(t, "UIParticleFeu2");
                Particules(t, "UIParticleFeu3");
                Image(t, "ImageFabricationPate", "0", 300, 0);
                break;
            case "Romain_init":
                for (int i = 1; i < 5; i++)
                {
                    Image(t, "Amphore" + i, "amphore", -600 + 200 * i, 0);
                    // Each amphora has a hidden item at the same spot, with sprite names "61" to
                    // "64" from 60 + i, and a plinth 250 below.
                    Vole(t, "Vitrail" + i, (60 + i).ToString(), -600 + 200 * i, 0, true, false);
                    Image(t, "BasRelief" + i + "OK", "socle", -600 + 200 * i, -250);
                }
                string[] statues = { "ImageStatueDiane", "ImageStatueLare", "ImageStatueMercure" };
                for (int i = 0; i < 3; i++)
                {
                    Image(t, statues[i], "portique", -300 + 300 * i, 250);
                }
                Image(t, "ImageBarriere", "barriere");
                Image(t, "ImagePassageChapelle", "passage", 400, 0);
                Particules(t, "UIParticlePassageChapelle", false);
                break;
            case "Romain_temple":
                Image(t, "ImageCadran", "cadran", 0, 350).gameObject.AddComponent<rotation>().actif = true;
                string[] vignettes = { "3080", "3060", "3070", "3050" };
                for (int i = 0; i < 4; i++)
                {
                    // Four 2×2 puzzles of 4 pieces, 400 apart from x = -750. Each one's piece tag
                    // is also set on the puzzle's own object.
                    EventPuzzleRomain jeu = Puzzle<EventPuzzleRomain>(t, "Puzzle" + (i + 1), "PieceBasRelief" + (i + 1), 4, 2, -750 + 400 * i, 100, 100);
                    jeu.tag = "PieceBasRelief" + (i + 1);
                    jeu.dimension = 4;
                    jeu.vignette = vignettes[i];
                    jeu.canvas = canvas.GetComponent<Canvas>();
                    jeu.ObjetVignette = Image(t, vignettes[i], vignettes[i], -700 + 400 * i, -250, false);
                    jeu.ObjetVignette.gameObject.AddComponent<moveToPanier>();
                    jeu.audioOk = jeu.gameObject.AddComponent<AudioSource>();
                    // One AudioSource serves as both the success and the failure sound.
                    jeu.audioBad = jeu.audioOk;
                }
                break;
            case "Chapelle_init":
                string[] evangelistes = { "Image_lion_st_marc", "Image_aigle_st_jean", "Image_taureau_st_luc", "Image_ange_st_matthieu" };
                for (int i = 0; i < 4; i++)
                {
                    Image(t, evangelistes[i], "0", -450 + 300 * i, 300);
                }
                Particules(t, "UIParticleEffectBullesOcculus");
                Image(t, "ImagePassagePrehistoire", "passage", 400, 0);
                Particules(t, "UIParticlePassagePrehistoire", false);
                break;
            case "Chapelle_nef":
                EventPuzzle puzzle = Puzzle<EventPuzzle>(t, "Puzzle", "PieceOfPuzzle", 20, 5, -400, 300, 200);
                puzzle.audioOk = puzzle.gameObject.AddComponent<AudioSource>();
                puzzle.audioBad = puzzle.audioOk;
                break;
            case "Chapelle_tresor":
                for (int i = 1; i < 5; i++)
                {
                    // The closed, open and open-empty images of a chest overlap at one spot; only
                    // the closed one starts active.
                    Image(t, "Coffre" + i, "coffre", -600 + 200 * i, 0);
                    Image(t, "Coffre" + i + "Ouvert", "coffre-ouvert", -600 + 200 * i, 0, false);
                    Image(t, "Coffre" + i + "OuvertVide", "coffre-vide", -600 + 200 * i, 0, false);
                    Vole(t, "Blason" + i, (110 + i).ToString(), -600 + 200 * i, 0, false);
                }
                string[] socles = { "ImageSocleCouronne", "ImageSocleBlason1", "ImageSocleBlason2", "ImageSocleBlason3", "ImageSocleBlason4", "ImageSocleBlason5" };
                // Six plinths, 250 apart: x runs from -625 to 625.
                for (int i = 0; i < 6; i++)
                {
                    Image(t, socles[i], "socle", -625 + 250 * i, -250);
                }
                Vole(t, "ImageEpeeBalthazar", "130", 0, 200, false);
                break;
            case "Prehistoire_init":
                Vole(t, "ImagePailleEnFeu", "foyer", 0, 300);
                for (int i = 1; i < 7; i++)
                {
                    // Six counters named Num1 to Num6, each starting with the text "0".
                    Texte(t, "Num" + i, "0");
                }
                break;
            case "Prehistoire_fees":
                Image(t, "Image_fee_ouverte", "fee-ouverte", 0, 0, false);
                Particules(t, "UIParticleEffectFees", false);
                Image(t, "ImagePassageVillage", "passage", 400, 0, false);
                Particules(t, "UIParticlePassageVillage", false);
                break;
            case "Village_init":
                Image(t, "ImageCorde", "corde", -300, 0);
                catapulte bras = Image(t, "ImageBras", "bras", -400, 0).gameObject.AddComponent<catapulte>();
                bras.canvas = canvas;
                bras.panelPanier = panier;
                // The ball is a separate image that the arm's component holds through the boulet
                // field; its tag and its own boulet component make it findable on its own.
                bras.boulet = Image(t, "Boulet", "0", -300, 50).gameObject;
                bras.boulet.tag = "ImageBoulet";
                bras.boulet.AddComponent<boulet>();
                break;
            case "Village_place":
                Image pigeon = Image(t, "ImagePigeon", "pigeon", 540, 260);
                pigeon.gameObject.AddComponent<Animator>();
                RandomTraverser vol = pigeon.gameObject.AddComponent<RandomTraverser>();
                vol.canvas = canvas;
                vol.sens = 1;
                vol.speed = 5;
                // The feather starts with a disabled Image, so it is not shown until its component
                // enables it.
                Image(t, "ImagePlume", "plume", 0, 0, true, false).gameObject.AddComponent<plume>().speed = 400;
                Image(t, "ImageFinPlume", "sol", -460, -340);
                break;
        }
    }

    static void Carte()
    {
        Transform canvas = Canvas();
        Transform vue = Objet(canvas, "View").transform;
        ((RectTransform)vue).sizeDelta = new Vector2(Screen.width, Screen.height);
        carte carte = Objet(vue, "Carte").AddComponent<carte>();
        // The map has its own JsonReader with messages only; no items are loaded here.
        carte.gameObject.AddComponent<JsonReader>().messagesAsset = Donnee("messages.json");
        carte.view = vue.gameObject;
        carte.scrollH = Objet(canvas, "ScrollbarH").AddComponent<Scrollbar>().gameObject;
        carte.scrollV = Objet(canvas, "ScrollbarV").AddComponent<Scrollbar>().gameObject;
        carte.cursorHand = new Texture2D { name = "main" };
        carte.cursorClic = new Texture2D { name = "main-clic" };
        Transform chargement = Objet(canvas, "Loading", 0, 0, false).transform;
        Image(chargement, "Pas", "roue").gameObject.AddComponent<simplerotate>().rotateSpeed = 10;
        Image(chargement, "Roue", "roue", 0, -150).gameObject.AddComponent<rotatetotate>();
        Image(carte.transform, "Cadre", "cadre");

        int ligne = 0;
        foreach (string[] tableaux in Tableaux.Values)
        {
            GameObject entree = null;
            for (int i = 0; i < tableaux.Length; i++)
            {
                // Row = chapter and column = place: x = -600 + 150·i, y = 400 - 200·row.
                // Chapelle_nef, the second place of the third row, lands at (-450, 0).
                Image image = Image(carte.transform, tableaux[i], tableaux[i], -600 + 150 * i, 400 - 200 * ligne);
                image.tag = "Vignette";
                // Each place links to its chapter's entry.
                image.gameObject.AddComponent<Vignette>().Destinations = entree == null ? null : new[] { entree };
                // entree is set by the first place of each row and then kept, so the entry itself
                // gets no destinations and every later place links to it.
                entree = entree ?? image.gameObject;
            }
            ligne++;
        }
    }
}
