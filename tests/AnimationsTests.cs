/*
 * Drives timed game behaviour (the spinning tree, the catapult, the crossing pigeon, two swap
 * puzzles, screen scaling, the loading indicators and the dial) and checks transforms, images,
 * PlayerPrefs and the basket at set moments. Each test sets a chapter or place up through the
 * Partie helpers, triggers the behaviour, then advances time with Attendre between asserts, so the
 * waits fix when each stage must have happened. The two puzzle tests seed Random with 3 so their
 * shuffle repeats, and both are solved by Resoudre given the puzzle's own click handler, row width
 * and spacing.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimationsTests : Partie
{
    [Fact]
    public void TreeSpinsThenGivesTheMistletoeOnce()
    {
        Chapitre("Enfer", "Enfer_arbre_gauche");
        Transform gui = Ici("ImageGui");
        arbre arbre = Ici("ImageArbre").GetComponent<arbre>();
        // Items 126 and 17 are passed to Tenir; after the spin the test expects both out of the
        // basket and 127 in it.
        Tenir(126, 17);
        arbre.launchRotate = true;
        // The reward is checked at two moments: 1.5 s in, the tree has turned but ArbreGui is
        // still 0, and by 2.5 s it is 1, so the gift comes at the end of the spin rather than at
        // launch.
        Attendre(1.5f);
        Assert.NotEqual(0, arbre.transform.eulerAngles.z);
        Assert.Equal(0, PlayerPrefs.GetInt("ArbreGui"));
        Attendre(1);
        Assert.Equal(1, PlayerPrefs.GetInt("ArbreGui"));
        Assert.True(Panier.inPanier(127));
        Assert.False(Panier.inPanier(126));
        Assert.False(Panier.inPanier(17));
        // Removing 127 from the basket must also stop the mistletoe image's flight and hide it
        // within half a second.
        Panier.razPanier(127);
        Attendre(0.5f);
        Assert.False(Panier.inPanier(127));
        Assert.False(gui.GetComponent<moveToPanier>().launchMove);
        Assert.False(gui.GetComponent<Image>().enabled);
    }

    [Fact]
    public void CatapultLoadedWithItsBallAndCutWithTheSwordThrowsItOnce()
    {
        Chapitre("Village");
        catapulte bras = Ici("ImageBras").GetComponent<catapulte>();
        Transform boulet = Ici("Boulet");
        // Cutting before any ball is loaded only shows a message.
        bras.coupeCorde();
        Assert.Equal("La catapulte n'a pas de boulet.", Toast);
        Tenir(125);
        // A getStatue argument of the form target/item is how the ball gets loaded; the ball image
        // then takes item 125's sprite.
        Sur<Statues>().getStatue("Boulet/125");
        Assert.Equal("125", boulet.GetComponent<Image>().sprite.name);
        bras.coupeCorde();
        Assert.Equal("Il faut une lame pour couper la corde.", Toast);
        // Item 130 is the blade: with it held the cut succeeds and the rope image hides at once.
        Tenir(130);
        bras.coupeCorde();
        Assert.False(Ici("ImageCorde").GetComponent<Image>().enabled);
        // The ball stays a child of the arm for the first 0.2 s of the swing and is reparented
        // under the current place by 0.5 s, when its send flag is set.
        Attendre(0.2f);
        Assert.Same(bras.transform, boulet.parent);
        Attendre(0.3f);
        Assert.Same(Sur<Master>().getSceneEnCours(), boulet.parent);
        Assert.True(boulet.GetComponent<boulet>().send);
        // Two more seconds end the flight: send is cleared, the ball hidden and Catapulte saved as
        // 1.
        Attendre(2);
        Assert.False(boulet.GetComponent<boulet>().send);
        Assert.False(boulet.GetComponent<Image>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Catapulte"));
        // After the throw, setting launchRotate again must not turn the arm: its angles 0.2 s
        // later equal those at rest.
        Vector3 fin = bras.transform.eulerAngles;
        bras.launchRotate = true;
        Attendre(0.2f);
        Assert.Equal(fin, bras.transform.eulerAngles);
    }

    [Fact]
    public void PigeonCrossesAndDropsTheFeather()
    {
        Chapitre("Village", "Village_place");
        Transform pigeon = Ici("ImagePigeon");
        RandomTraverser traverser = pigeon.GetComponent<RandomTraverser>();
        plume plume = Ici("ImagePlume").GetComponent<plume>();
        Image fin = Ici("ImageFinPlume").GetComponent<Image>();
        // The pigeon stays hidden until activate is set.
        Assert.False(pigeon.GetComponent<Image>().enabled);
        traverser.activate = true;
        Attendre(1);
        // One second in, the pigeon must be within 10 of x = 1000 and the feather not yet
        // released.
        Assert.InRange(pigeon.position.x, 990, 1010);
        Assert.False(plume.activate);
        Attendre(1);
        // By two seconds the crossing has ended: Pigeon is saved as 1 and the feather is active
        // and shown.
        Assert.Equal(1, PlayerPrefs.GetInt("Pigeon"));
        Assert.True(plume.activate);
        Assert.True(plume.GetComponent<Image>().enabled);
        // Two seconds later the feather has landed below y = 200, its end image is hidden, its
        // angle is saved in rotationPlume and the pigeon is switched off.
        Attendre(2);
        Assert.False(plume.activate);
        Assert.True(plume.transform.position.y < 200);
        Assert.False(fin.enabled);
        Assert.Equal(plume.transform.eulerAngles.z, PlayerPrefs.GetFloat("rotationPlume"));
        Assert.False(traverser.activate);
    }

    // Swaps pieces two clicks at a time until each is back at its home, the nth place of rows
    // starting at the puzzle's own position.
    static void Resoudre(Transform puzzle, Action<string> clic, int parLigne, float pas)
    {
        // The pieces are read once, in child order; piece i's home depends on that order and not
        // on its name.
        Transform[] pieces = puzzle.Cast<Transform>().ToArray();
        for (int i = 0; i < pieces.Length; i++)
        {
            // Home of piece i: column i % parLigne and row i / parLigne, pas apart, rows going
            // down. With parLigne 5 and pas 200, piece 7 sits at column 2, row 1, that is (400,
            // -200) from the puzzle.
            Vector3 maison = puzzle.position + new Vector3(pas * (i % parLigne), -pas * (i / parLigne), 0);
            // Whatever piece now lies on that home, within 0.01, is clicked together with piece i.
            // Homes before i already hold their own pieces, so this swap never undoes an earlier
            // one.
            Transform autre = Array.Find(pieces, p => (p.position - maison).magnitude < 0.01f);
            if (autre != pieces[i])
            {
                clic(pieces[i].name);
                clic(autre.name);
            }
        }
    }

    [Fact]
    public void SwapPuzzleIsShuffledThenSolved()
    {
        // Seed 3 fixes the shuffle, so the check on Piece1 and the solve repeat the same way on
        // every run.
        UnityEngine.Random.InitState(3);
        Chapitre("Chapelle", "Chapelle_nef");
        Transform puzzle = Ici("Puzzle");
        // Piece1 away from the puzzle's own position shows that the puzzle starts shuffled.
        Assert.NotEqual(puzzle.position, puzzle.Find("Piece1").position);
        Resoudre(puzzle, puzzle.GetComponent<EventPuzzle>().clickPiece, 5, 200);
        Assert.False(puzzle.gameObject.activeSelf);
        Assert.Equal("Le puzzle est terminé.", Toast);
        Assert.Equal(1, PlayerPrefs.GetInt("Balthazar"));
    }

    [Fact]
    public void BasReliefPuzzleGivesItsVignetteUnlessTheBasketIsFull()
    {
        UnityEngine.Random.InitState(3);
        Chapitre("Romain", "Romain_temple");
        // Four ids fill the basket, so solving cannot hand the vignette out.
        Tenir(9, 17, 19, 27);
        Transform puzzle = Ici("Puzzle1");
        EventPuzzleRomain jeu = puzzle.GetComponent<EventPuzzleRomain>();
        Assert.NotEqual(puzzle.position, puzzle.Find("Piece1").position);
        // This puzzle has two pieces per row, 100 apart.
        Resoudre(puzzle, jeu.clickPiece, 2, 100);
        Assert.Equal("Le panier est plein : libérez une place.", Toast);
        Assert.Equal(0, PlayerPrefs.GetInt("BasRelief1"));
        // Freeing a slot and then swapping Piece1 and Piece2 twice leaves the pieces solved but
        // runs the check again, which now gives vignette 3080 and saves 3050 in BasRelief1.
        Panier.razPanier(9);
        jeu.clickPiece("Piece1");
        jeu.clickPiece("Piece2");
        jeu.clickPiece("Piece1");
        jeu.clickPiece("Piece2");
        Assert.Equal("Le bas-relief est reconstitué.", Toast);
        Assert.True(Panier.inPanier(3080));
        Assert.True(Ici("3080").gameObject.activeSelf);
        Assert.True(Ici("3080").GetComponent<moveToPanier>().launchMove);
        Assert.Equal(3050, PlayerPrefs.GetInt("BasRelief1"));
        // Once solved, clicks no longer swap: Piece1 keeps its position.
        Vector3 avant = puzzle.Find("Piece1").position;
        jeu.clickPiece("Piece1");
        jeu.clickPiece("Piece2");
        Assert.Equal(avant, puzzle.Find("Piece1").position);
        // After reloading the chapter the puzzle comes back solved, with Piece1 again on the
        // puzzle's own position.
        Charger("Romain");
        Assert.InRange((Ici("Puzzle1").position - Ici("Puzzle1").Find("Piece1").position).magnitude, 0, 0.01f);
    }

    [Fact]
    public void ScreenScalingMovesAndScalesTheMenuAndTheChapterFrom1920x1080()
    {
        // 1280 by 540 is 2/3 of 1920 in width and 1/2 of 1080 in height.
        Screen.width = 1280;
        Screen.height = 540;
        Charger("Menu");
        // The menu image gets scale (2/3, 1/2, 1): the width ratio on x, the height ratio on y, z
        // kept at 1.
        Assert.Equal(new Vector3(240, 270, 0), canvas.Find("ImageEnfer").position);
        Assert.Equal(new Vector3(2 / 3f, 0.5f, 1), canvas.Find("ImageEnfer").localScale);
        Chapitre("Enfer");
        // The basket panel goes to x = 640, the middle of the 1280-wide screen, while Enfer_init
        // keeps (960, 540), the centre of a 1920 by 1080 layout, and a unit scale.
        Assert.Equal(new Vector3(640, 35, 0), canvas.Find("PanelPanier").position);
        Assert.Equal(new Vector3(960, 540, 0), canvas.Find("Enfer_init").position);
        Assert.Equal(Vector3.one, canvas.Find("Enfer_init").localScale);
    }

    [Fact]
    public void LoadersTurnAndFillWhileASceneLoads()
    {
        Charger("Menu");
        Main main = Sur<Main>();
        main.ShowInfo("100/GO/ImageIntro");
        main.GoScene();
        Attendre(0.4f);
        main.GoScene();
        // Elapsed time is measured with Time.time around the wait, so the expectations below use
        // the real elapsed value.
        float debut = Time.time;
        Attendre(0.3f);
        float ecoule = Time.time - debut;
        // Roue turns at 200 degrees per second in the negative direction: 0.3 s gives 360 - 60 =
        // 300. Barre fills at 1 per second and Couleurs at 2, so 0.3 and 0.6.
        Assert.Equal(360 - ecoule * 200, canvas.Find("Loading/Roue").eulerAngles.z, 1);
        Assert.Equal(ecoule, canvas.Find("Loading/Barre").GetComponent<Image>().fillAmount, 2);
        Assert.Equal(2 * ecoule, canvas.Find("Loading/Couleurs").GetComponent<Image>().fillAmount, 2);
        Attendre(0.3f);
        Charger("Carte");
        canvas.Find("View/Carte").GetComponent<carte>().back();
        debut = Time.time;
        Attendre(0.3f);
        ecoule = Time.time - debut;
        // Coming back from the map, Pas reads 360 - 216 = 144, three steps of 72 degrees, while
        // Roue now turns the positive way: 0.3 s gives 60.
        Assert.Equal(360 - 72 * 3, canvas.Find("Loading/Pas").eulerAngles.z, 1);
        Assert.Equal(ecoule * 200, canvas.Find("Loading/Roue").eulerAngles.z, 1);
    }

    [Fact]
    public void FillingLoadersStartAgainOnceFull()
    {
        Charger("Menu");
        canvas.Find("Loading").gameObject.SetActive(true);
        // Couleurs fills at 2 per second, so by 0.55 s it has passed 1 and restarted at about 0.1;
        // Barre, at 1 per second, has restarted by 1.05 s.
        Attendre(0.55f);
        Assert.InRange(canvas.Find("Loading/Couleurs").GetComponent<Image>().fillAmount, 0, 0.1f);
        Attendre(0.5f);
        Assert.InRange(canvas.Find("Loading/Barre").GetComponent<Image>().fillAmount, 0, 0.1f);
    }

    [Fact]
    public void DialFollowsTheMouseWhileTheButtonIsDown()
    {
        Chapitre("Romain", "Romain_temple");
        Transform cadran = Ici("ImageCadran");
        // The mouse is 100 to the right of the dial's centre with the button down; after one frame
        // the dial reads 0 degrees.
        Input.mousePosition = cadran.position + new Vector3(100, 0, 0);
        Input.SetMouseButton(true);
        Engine.Tick(Frame);
        Assert.Equal(0, cadran.eulerAngles.z, 1);
        // With the mouse moved straight above the centre the dial follows to 90; once the button
        // is released it stays at 90 even when the mouse moves to the left.
        Input.mousePosition = cadran.position + new Vector3(0, 100, 0);
        Attendre(2);
        Input.SetMouseButton(false);
        Assert.Equal(90, cadran.eulerAngles.z, 0);
        Input.mousePosition = cadran.position + new Vector3(-100, 0, 0);
        Attendre(0.5f);
        Assert.Equal(90, cadran.eulerAngles.z, 0);
    }
}
