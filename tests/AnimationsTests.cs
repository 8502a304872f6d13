using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimationsTests : Partie
{
    Transform Place { get { return Sur<Master>().getSceneEnCours(); } }

    GameObject Image(string nom, float x, float y)
    {
        GameObject g = Objet(Place, nom, x, y);
        g.AddComponent<Image>();
        return g;
    }

    [Fact]
    public void TreeSpinsThenGivesTheMistletoeOnce()
    {
        Chapitre("Enfer");
        GameObject gui = Image("ImageGui", 500, 500);
        gui.GetComponent<Image>().enabled = false;
        gui.AddComponent<moveToPanier>();
        arbre arbre = Image("ImageArbre", 500, 500).AddComponent<arbre>();
        arbre.canvas = canvas.gameObject;
        arbre.panelPanier = canvas.Find("PanelPanier").gameObject;
        Tenir(126, 17);
        arbre.launchRotate = true;
        Attendre(1.5f);
        Assert.NotEqual(0, arbre.transform.eulerAngles.z);
        Assert.Equal(0, PlayerPrefs.GetInt("ArbreGui"));
        Attendre(1);
        Assert.Equal(1, PlayerPrefs.GetInt("ArbreGui"));
        Assert.True(Panier.inPanier(127));
        Assert.False(Panier.inPanier(126));
        Assert.False(Panier.inPanier(17));
        Panier.razPanier(127);
        Attendre(0.5f);
        Assert.False(Panier.inPanier(127));
        Assert.False(gui.GetComponent<moveToPanier>().launchMove);
    }

    [Fact]
    public void CatapultCutWithTheSwordThrowsTheBallOnce()
    {
        Chapitre("Enfer");
        Image corde = Image("ImageCorde", 900, 500).GetComponent<Image>();
        catapulte bras = Image("ImageBras", 900, 500).AddComponent<catapulte>();
        GameObject boulet = Image("ImageBoulet", 1000, 520);
        boulet.AddComponent<boulet>();
        bras.canvas = canvas.gameObject;
        bras.panelPanier = canvas.Find("PanelPanier").gameObject;
        bras.boulet = boulet;
        Engine.Tick(Frame);
        bras.coupeCorde();
        Assert.Equal("La catapulte n'a pas de boulet.", Toast);
        PlayerPrefs.SetString("Boulet", "1");
        bras.coupeCorde();
        Assert.Equal("Il faut une lame pour couper la corde.", Toast);
        Tenir(130);
        bras.coupeCorde();
        Assert.False(corde.enabled);
        Attendre(0.2f);
        Assert.Same(bras.transform, boulet.transform.parent);
        Attendre(0.3f);
        Assert.Same(Place, boulet.transform.parent);
        Assert.True(boulet.GetComponent<boulet>().send);
        Attendre(2);
        Assert.False(boulet.GetComponent<boulet>().send);
        Assert.False(boulet.GetComponent<Image>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Catapulte"));
        Vector3 fin = bras.transform.eulerAngles;
        bras.launchRotate = true;
        Attendre(0.2f);
        Assert.Equal(fin, bras.transform.eulerAngles);
    }

    [Fact]
    public void PigeonCrossesAndDropsTheFeather()
    {
        Chapitre("Enfer");
        GameObject pigeon = Image("ImagePigeon", 1500, 800);
        pigeon.AddComponent<Animator>();
        RandomTraverser traverser = pigeon.AddComponent<RandomTraverser>();
        traverser.canvas = canvas.gameObject;
        traverser.sens = 1;
        traverser.speed = 5;
        plume plume = Image("ImagePlume", 0, 0).AddComponent<plume>();
        plume.speed = 400;
        Image fin = Image("ImageFinPlume", 500, 200).GetComponent<Image>();
        Engine.Tick(Frame);
        Assert.False(pigeon.GetComponent<Image>().enabled);
        traverser.activate = true;
        Attendre(1);
        Assert.InRange(pigeon.transform.position.x, 990, 1010);
        Assert.False(plume.activate);
        Attendre(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Pigeon"));
        Assert.True(plume.activate);
        Assert.True(plume.GetComponent<Image>().enabled);
        Attendre(2);
        Assert.False(plume.activate);
        Assert.True(plume.transform.position.y < 200);
        Assert.False(fin.enabled);
        Assert.Equal(plume.transform.eulerAngles.z, PlayerPrefs.GetFloat("rotationPlume"));
        Assert.False(traverser.activate);
    }

    // Swaps pieces two clicks at a time until each is back at its place.
    static void Resoudre(Action<string> clic, GameObject[] pieces, Vector3[] places)
    {
        for (int i = 0; i < pieces.Length; i++)
        {
            GameObject autre = Array.Find(pieces, p => p.transform.position == places[i]);
            if (autre != pieces[i])
            {
                clic(pieces[i].name);
                clic(autre.name);
            }
        }
    }

    GameObject Puzzle(string tag, int nombre, out GameObject[] pieces, out Vector3[] places)
    {
        GameObject puzzle = Objet(Place, "Puzzle", 0, 0);
        pieces = new GameObject[nombre];
        places = new Vector3[nombre];
        for (int i = 0; i < nombre; i++)
        {
            places[i] = new Vector3(100 + 60 * i, 100 + 30 * i, 0);
            pieces[i] = Objet(puzzle.transform, "Piece" + i, places[i].x, places[i].y);
            pieces[i].tag = tag;
        }
        return puzzle;
    }

    [Fact]
    public void SwapPuzzleIsShuffledThenSolved()
    {
        Chapitre("Chapelle");
        GameObject puzzle = Puzzle("PieceOfPuzzle", 20, out GameObject[] pieces, out Vector3[] places);
        EventPuzzle jeu = puzzle.AddComponent<EventPuzzle>();
        jeu.audioBad = puzzle.AddComponent<AudioSource>();
        UnityEngine.Random.InitState(3);
        Engine.Tick(Frame);
        Assert.NotEqual(places[0], pieces[0].transform.position);
        Resoudre(jeu.clickPiece, pieces, places);
        Assert.False(puzzle.activeSelf);
        Assert.Equal("Le puzzle est terminé.", Toast);
        Assert.Equal(1, PlayerPrefs.GetInt("Balthazar"));
    }

    [Fact]
    public void BasReliefPuzzleGivesItsVignetteUnlessTheBasketIsFull()
    {
        Chapitre("Romain");
        GameObject puzzle = Puzzle("PieceBasRelief", 4, out GameObject[] pieces, out Vector3[] places);
        EventPuzzleRomain jeu = puzzle.AddComponent<EventPuzzleRomain>();
        jeu.tag = "PieceBasRelief";
        jeu.dimension = 4;
        jeu.vignette = "3080";
        jeu.canvas = canvas.GetComponent<Canvas>();
        jeu.ObjetVignette = Image("ImageVignette", 0, 0).GetComponent<Image>();
        jeu.ObjetVignette.gameObject.SetActive(false);
        jeu.audioOk = puzzle.AddComponent<AudioSource>();
        jeu.audioBad = jeu.audioOk;
        Tenir(9, 17, 19, 27);
        UnityEngine.Random.InitState(3);
        Engine.Tick(Frame);
        Assert.NotEqual(places[0], pieces[0].transform.position);
        Resoudre(jeu.clickPiece, pieces, places);
        Assert.Equal("Le panier est plein : libérez une place.", Toast);
        Assert.Equal(0, PlayerPrefs.GetInt("BasRelief1"));
        Panier.razPanier(9);
        jeu.clickPiece("Piece0");
        jeu.clickPiece("Piece1");
        jeu.clickPiece("Piece0");
        jeu.clickPiece("Piece1");
        Assert.Equal("Le bas-relief est reconstitué.", Toast);
        Assert.True(Panier.inPanier(3080));
        Assert.True(jeu.ObjetVignette.gameObject.activeSelf);
        Assert.Equal(3050, PlayerPrefs.GetInt("BasRelief1"));
        Vector3 avant = pieces[0].transform.position;
        jeu.clickPiece("Piece0");
        jeu.clickPiece("Piece1");
        Assert.Equal(avant, pieces[0].transform.position);
    }

    [Fact]
    public void ScreenScalingMovesAndScalesChildrenFrom1920x1080()
    {
        Screen.width = 1280;
        Screen.height = 540;
        GameObject ecran = new GameObject("Ecran");
        GameObject simple = Objet(ecran.transform, "Simple", 960, 540);
        GameObject fond = Objet(ecran.transform, "Fond", 960, 540);
        fond.tag = "ImageFond";
        GameObject boulet = Objet(ecran.transform, "Boulet", 960, 540);
        boulet.tag = "ImageBoulet";
        GameObject piece = Objet(ecran.transform, "Piece", 480, 270);
        piece.tag = "Image_puzzle";
        piece.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        ecran.AddComponent<setSizeScreen>();
        Engine.Tick(Frame);
        Assert.Equal(new Vector3(640, 270, 0), simple.transform.position);
        Assert.Equal(new Vector3(2 / 3f, 0.5f, 1), simple.transform.localScale);
        Assert.Equal(new Vector3(960, 540, 0), fond.transform.position);
        Assert.Equal(new Vector3(2 / 3f, 2 / 3f, 1), boulet.transform.localScale);
        Assert.Equal(new Vector3(320, 135, 0), piece.transform.position);
        Assert.Equal(new Vector3(1 / 3f, 0.25f, 1), piece.transform.localScale);
    }

    [Fact]
    public void LoadersTurnAndFillAndThePieceFollowsTheMouse()
    {
        GameObject g = new GameObject("Ecran");
        Transform SimpleLoading = Objet(g.transform, "a", 0, 0).AddComponent<SimpleLoading>().transform;
        simplerotate pas = Objet(g.transform, "b", 0, 0).AddComponent<simplerotate>();
        pas.rotateSpeed = 2;
        Transform rotatetotate = Objet(g.transform, "c", 0, 0).AddComponent<rotatetotate>().transform;
        Image barre = Objet(g.transform, "d", 0, 0).AddComponent<Image>();
        barre.gameObject.AddComponent<loadingbar>().speed = 1;
        Image couleurs = Objet(g.transform, "e", 0, 0).AddComponent<Image>();
        couleurs.gameObject.AddComponent<loadingcolorful>().speed = 1;
        rotation piece = Objet(g.transform, "f", 500, 500).AddComponent<rotation>();
        piece.actif = true;
        float debut = Time.time;
        Attendre(0.6f);
        float ecoule = Time.time - debut;
        Assert.Equal(360 - ecoule * 200, SimpleLoading.eulerAngles.z, 2);
        Assert.Equal(288, pas.transform.eulerAngles.z, 2);
        Assert.Equal(ecoule * 200, rotatetotate.eulerAngles.z, 2);
        Assert.Equal(ecoule, barre.fillAmount, 4);
        Assert.Equal(ecoule, couleurs.fillAmount, 4);
        Attendre(0.45f);
        Assert.InRange(barre.fillAmount, 0, 0.1f);
        Assert.InRange(couleurs.fillAmount, 0, 0.1f);

        Input.mousePosition = new Vector3(500, 600, 0);
        Input.SetMouseButton(true);
        Engine.Tick(Frame);
        Assert.Equal(0, piece.transform.eulerAngles.z, 1);
        Input.mousePosition = new Vector3(400, 500, 0);
        Attendre(2);
        Input.SetMouseButton(false);
        Assert.Equal(90, piece.transform.eulerAngles.z, 0);
    }
}
