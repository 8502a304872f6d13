/*
 * Plays the chapter puzzles one after another: chests, crest and relief pedestals, amphoras, the
 * nail, candles, statues, the well and the mortar, coins, passages, dice, fire, the oven and the
 * fairy lock. Each test loads a chapter or place, then calls the puzzle component's handler with
 * the slash-separated argument string it takes, first without the needed items and then with them,
 * and checks the toast, sprites, active states, the basket and PlayerPrefs. The five helpers at
 * the top each read one property of a named object in the current place. Tests that reload a
 * chapter check that the result was saved.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EnigmesTests : Partie
{
    string Sprite(string nom) { return Ici(nom).GetComponent<Image>().sprite.name; }
    bool Actif(string nom) { return Ici(nom).gameObject.activeSelf; }
    bool Montre(string nom) { return Ici(nom).GetComponent<Image>().enabled; }
    bool Vole(string nom) { return Ici(nom).GetComponent<moveToPanier>().launchMove; }
    bool Joue(string nom) { return Ici(nom).GetComponent<UIParticleSystem>().isPlaying; }

    [Fact]
    public void ChestOpensWithItsItemAndGivesItsCrest()
    {
        Chapitre("Chapelle", "Chapelle_tresor");
        Coffre coffre = Sur<Coffre>();
        // Without item 61 held the chest only shows a message.
        coffre.manageCoffre("61/Coffre1/Coffre1Ouvert");
        Assert.Equal("Le coffre est fermé : il faut le vitrail 1.", Toast);
        Tenir(61);
        // With 61 held the chest takes it, saves Coffre1 as 1 and shows the open image; about a
        // second later the closed image is inactive and item 61's saved scene is cleared.
        coffre.manageCoffre("61/Coffre1/Coffre1Ouvert");
        Assert.False(Panier.inPanier(61));
        Assert.Equal(1, PlayerPrefs.GetInt("Coffre1"));
        Assert.True(Actif("Coffre1Ouvert"));
        Attendre(1.1f);
        Assert.False(Actif("Coffre1"));
        Assert.Equal("", Sauve(61).scene);

        // Taking crest 111 from the open chest puts it in the basket, shows the empty chest and
        // makes the crest fly.
        coffre.getObjectInCoffre("111/Coffre1Ouvert/Coffre1OuvertVide/Blason1");
        Assert.True(Panier.inPanier(111));
        Assert.True(Actif("Coffre1OuvertVide"));
        Assert.True(Vole("Blason1"));
        // A second later the open chest gives way to the empty one, and the reload shows that only
        // the empty one comes back.
        Attendre(1.1f);
        Assert.False(Actif("Coffre1Ouvert"));
        Charger("Chapelle");
        Assert.False(Actif("Coffre1"));
        Assert.False(Actif("Coffre1Ouvert"));
        Assert.True(Actif("Coffre1OuvertVide"));
    }

    [Fact]
    public void CrestsOnTheirPedestalsGiveTheSword()
    {
        Chapitre("Chapelle", "Chapelle_tresor");
        Coffre coffre = Sur<Coffre>();
        // With nothing chosen the pedestal asks for a choice, and with the wrong item, 9, it
        // refuses.
        coffre.gestionSocleBlason("111/ImageSocleBlason1");
        Assert.Equal("Choisissez dans le panier ce qui va ici.", Toast);
        Tenir(9);
        coffre.gestionSocleBlason("111/ImageSocleBlason1");
        Assert.Equal("Ce n'est pas le bon objet.", Toast);
        // The five other pedestals are marked as done in PlayerPrefs, so placing crest 111
        // completes the set and the sword, 130, is given and flies.
        foreach (string socle in new[] { "ImageSocleCouronne", "ImageSocleBlason2", "ImageSocleBlason3", "ImageSocleBlason4", "ImageSocleBlason5" })
        {
            PlayerPrefs.SetInt(socle, 1);
        }
        Tenir(111);
        coffre.gestionSocleBlason("111/ImageSocleBlason1");
        Assert.Equal("111", Sprite("ImageSocleBlason1"));
        Assert.False(Panier.inPanier(111));
        Assert.True(Panier.inPanier(130));
        Assert.True(Vole("ImageEpeeBalthazar"));
    }

    [Fact]
    public void AmphoraTurnsForItsItemAndGivesItsGlass()
    {
        Chapitre("Romain");
        Vase vase = Sur<Vase>();
        // Nothing held gives one message, the wrong item 9 another, and item 43 turns the amphora
        // to sprite 60 and shows its glass.
        vase.gestionVase("Amphore1/Vitrail1/43");
        Assert.Equal("Il faut choisir un objet dans le panier.", Toast);
        Tenir(9);
        vase.gestionVase("Amphore1/Vitrail1/43");
        Assert.Equal("Cet objet ne va pas dans l'amphore.", Toast);
        Tenir(43);
        vase.gestionVase("Amphore1/Vitrail1/43");
        Assert.Equal("60", Sprite("Amphore1"));
        Assert.True(Montre("Vitrail1"));
        // The second amphora turns although the test never passes 45 to Tenir; its argument
        // carries a fourth field, 9.
        vase.gestionVase("Amphore2/Vitrail2/45/9");
        Assert.Equal("60", Sprite("Amphore2"));

        // Taking the glass gives item 61, saves 61 under Vitrail1 and doubles the image's x scale;
        // 2.1 s later the image is hidden and 61 shows in the third basket slot.
        vase.setVitrailInTresor("Vitrail1");
        Assert.True(Panier.inPanier(61));
        Assert.Equal(61, PlayerPrefs.GetInt("Vitrail1"));
        Assert.Equal(2, Ici("Vitrail1").localScale.x);
        Attendre(2.1f);
        Assert.False(Montre("Vitrail1"));
        Assert.Equal("61", canvas.Find("PanelPanier/Objet3").GetComponent<Image>().sprite.name);
        // After a reload the turned amphora stays turned, the taken glass stays hidden, the other
        // glass still shows and Amphore3, never used, keeps its plain sprite.
        Charger("Romain");
        Assert.Equal("60", Sprite("Amphore1"));
        Assert.False(Montre("Vitrail1"));
        Assert.True(Montre("Vitrail2"));
        Assert.Equal("amphore", Sprite("Amphore3"));
    }

    [Fact]
    public void NailIsDrivenThenTheItemHungAndThePennantEndsThePole()
    {
        Chapitre("Enfer");
        Clou clou = Sur<Clou>();
        // The same argument string is used on every call; what the nail spot does depends on what
        // is held and on its saved stage.
        clou.gestionClou("102/102/101/20/Image_clou_fanion");
        Assert.Equal("Il faut de quoi planter un clou.", Toast);
        Tenir(102, 101);
        // Holding 102 and 101 drives the nail: the spot shows sprite 102 and stage 1 is saved.
        clou.gestionClou("102/102/101/20/Image_clou_fanion");
        Assert.Equal("102", Sprite("Image_clou_fanion"));
        Assert.Equal(1, PlayerPrefs.GetInt("Image_clou_fanion"));
        // With the nail in, the same items are refused; once they are removed, the toast asks what
        // to hang.
        clou.gestionClou("102/102/101/20/Image_clou_fanion");
        Assert.Equal("Cet objet ne s'accroche pas ici.", Toast);
        Panier.razPanier(102);
        Panier.razPanier(101);
        clou.gestionClou("102/102/101/20/Image_clou_fanion");
        Assert.Equal("Un clou est planté : que peut-on y accrocher ?", Toast);
        // Holding 20 and 19 hangs the pennant: sprite and saved value become 20, and both items
        // leave the basket.
        Tenir(20, 19);
        clou.gestionClou("102/102/101/20/Image_clou_fanion");
        Assert.Equal("20", Sprite("Image_clou_fanion"));
        Assert.Equal(20, PlayerPrefs.GetInt("Image_clou_fanion"));
        Assert.False(Panier.inPanier(20));
        Assert.False(Panier.inPanier(19));
        Assert.Equal("Le fanion est accroché.", Toast);
    }

    [Fact]
    public void DraggedItemLiesWhereItWasDroppedAfterAReload()
    {
        Chapitre("Enfer");
        Draggable drag = Ici("19").GetComponent<Draggable>();
        // A drag of (-200, -100) sets isDragging on Master; ending the drag, called through the
        // IEndDragHandler interface, clears it and saves the item at (1300, 250), which the reload
        // restores.
        drag.OnDrag(new PointerEventData { delta = new Vector2(-200, -100) });
        Assert.True(Sur<Master>().isDragging);
        ((IEndDragHandler)drag).OnEndDrag(new PointerEventData());
        Assert.False(Sur<Master>().isDragging);
        Assert.Equal(1300, Sauve(19).posx);
        Assert.Equal(250, Sauve(19).posy);
        Charger("Enfer");
        Assert.Equal(new Vector3(1300, 250, 0), Ici("19").position);
    }

    [Fact]
    public void CandlesLitThenCountedOneNineThreeTwoOpenTheSeedChest()
    {
        Chapitre("Enfer", "Enfer_grotte");
        Bougies bougies = Sur<Bougies>();
        // A candle cannot be lit without item 35 held.
        bougies.gestionBougie("1/ImageBougie1");
        Assert.Equal("La bougie est éteinte : il faut de quoi l'allumer.", Toast);
        Tenir(35);
        // The first call on each candle lights it: lit sprite 28 and an empty count.
        foreach (int n in new[] { 1, 9, 3, 2 })
        {
            bougies.gestionBougie(n + "/ImageBougie" + n);
            Assert.Equal("28", Sprite("ImageBougie" + n));
            Assert.Equal("", Ici("TextBougie" + n).GetComponent<Text>().text);
        }
        Assert.Equal("La bougie est allumée.", Toast);
        // Each candle is then clicked as many times as its number, in the order 1, 9, 3, 2;
        // CoffreGraines stays 0 before every click and turns 1 only after the last one, which
        // opens the chest.
        foreach (int n in new[] { 1, 9, 3, 2 })
        {
            for (int i = 0; i < n; i++)
            {
                Assert.Equal(0, PlayerPrefs.GetInt("CoffreGraines"));
                bougies.gestionBougie(n + "/ImageBougie" + n);
            }
        }
        // Candle 9 shows 9 after its nine counting clicks.
        Assert.Equal("9", Ici("TextBougie9").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("CoffreGraines"));
        Assert.Equal("coffre-roche", Sprite("ImageCoffretGraines"));
        Assert.True(Actif("ImageGraines"));
        // The seeds, 27, go to the basket, are saved under Graines and fly.
        bougies.getGraines("27/ImageGraines");
        Assert.True(Panier.inPanier(27));
        Assert.Equal(27, PlayerPrefs.GetInt("Graines"));
        Assert.True(Vole("ImageGraines"));
    }

    [Fact]
    public void CountsWrapAfterNine()
    {
        Chapitre("Enfer", "Enfer_grotte");
        Tenir(35);
        Bougies bougies = Sur<Bougies>();
        // After eleven calls on candle 3 its count reads 1, so it does not keep growing past 9.
        for (int i = 0; i < 11; i++)
        {
            bougies.gestionBougie("3/ImageBougie3");
        }
        Assert.Equal("1", Ici("TextBougie3").GetComponent<Text>().text);
    }

    [Fact]
    public void CaveIsLitOnce()
    {
        Chapitre("Enfer", "Enfer_grotte");
        Bougies bougies = Sur<Bougies>();
        // Holding 68 lights the cave: the lit sprite shows and the candles appear; a third call
        // only reports that the cave is already lit.
        bougies.allumeBougie("35/grotte-claire/ImageGrotte/ImageBougies");
        Assert.Equal("Il fait trop sombre : il faut de quoi éclairer.", Toast);
        Tenir(68);
        bougies.allumeBougie("35/grotte-claire/ImageGrotte/ImageBougies");
        Assert.Equal("grotte-claire", Sprite("ImageGrotte"));
        Assert.True(Actif("ImageBougies"));
        bougies.allumeBougie("35/grotte-claire/ImageGrotte/ImageBougies");
        Assert.Equal("La grotte est déjà éclairée.", Toast);
    }

    [Fact]
    public void ThreeStatuesOpenTheBarrier()
    {
        Chapitre("Romain");
        Statues statues = Sur<Statues>();
        // With no statue chosen the slot asks for one.
        statues.getStatue("ImageStatueDiane/77");
        Assert.Equal("Il faut choisir une statue dans le panier.", Toast);
        string[] slots = { "ImageStatueDiane", "ImageStatueLare", "ImageStatueMercure" };
        // The barrier stays up before each statue; each statue, 77 to 79, goes to its slot, leaves
        // the basket and leaves nothing selected.
        for (int i = 0; i < 3; i++)
        {
            statues.gestionBarriere("ImageBarriere");
            Assert.True(Actif("ImageBarriere"));
            Tenir(77 + i);
            statues.getStatue(slots[i] + "/" + (77 + i));
            Assert.Equal((77 + i).ToString(), Sprite(slots[i]));
            Assert.False(Panier.inPanier(77 + i));
            Assert.Equal(0, Panier.nbSelectInPanier());
        }
        // A filled slot refuses another statue; with all three in place the barrier opens and 1 is
        // saved under ImageBarriere.
        statues.getStatue("ImageStatueDiane/77");
        Assert.Equal("Une statue est déjà en place ici.", Toast);
        statues.gestionBarriere("ImageBarriere");
        Assert.False(Actif("ImageBarriere"));
        Assert.Equal(1, PlayerPrefs.GetInt("ImageBarriere"));
    }

    [Fact]
    public void WellGivesWaterOnceAndMortarTakesItsFourItems()
    {
        Chapitre("Enfer", "Enfer_mas_guerre");
        Statues statues = Sur<Statues>();
        // Holding 118 and 9 brings the bucket up: 118 is used up, water 40 is given and the second
        // bucket image flies.
        statues.recupSeauPuits();
        Assert.Equal("Il faut une corde et de quoi tenir le seau.", Toast);
        Tenir(118, 9);
        statues.recupSeauPuits();
        Assert.Equal("seau_puits", Sprite("ImageCordeSeau"));
        Assert.True(Vole("ImageCordeSeau2"));
        Assert.False(Panier.inPanier(118));
        Assert.True(Panier.inPanier(40));
        statues.recupSeauPuits();
        Assert.True(Panier.inPanier(40));

        statues.makeMortier();
        Assert.Equal("Il manque des objets pour faire le mortier.", Toast);
        // After the refusal, slot 1 is toggled and three more items are held; with 121, 101, 102
        // and the water 40 the mortar is made, Mortier is saved as 1, all four leave the basket
        // and 119 is given.
        Panier.selectObjet(1);
        Tenir(121, 101, 102);
        statues.makeMortier();
        Assert.Equal(1, PlayerPrefs.GetInt("Mortier"));
        Assert.True(Vole("ImageSeauMaçon"));
        foreach (int id in new[] { 121, 101, 102, 40 })
        {
            Assert.False(Panier.inPanier(id));
        }
        Assert.True(Panier.inPanier(119));
    }

    [Fact]
    public void PiecesOpenThePurseAndFillTheGift()
    {
        Chapitre("Enfer", "Enfer_chapelle");
        Pieces pieces = Sur<Pieces>();
        // The purse needs coin 70, and a coin slot without a coin held asks for one; holding 70
        // opens the purse, which moves to the Enfer_bourse1 place.
        pieces.openBourse("Enfer_bourse1/70/ImageBourse1");
        Assert.Equal("La bourse est fermée : il faut sa pièce.", Toast);
        pieces.getPiece("ImagePiece1/70");
        Assert.Equal("Il faut une pièce du cadeau.", Toast);
        Tenir(70);
        pieces.openBourse("Enfer_bourse1/70/ImageBourse1");
        Assert.Equal("Enfer_bourse1", Sur<Master>().getSceneEnCours().name);
        Sur<Master>().ChangeImage("Enfer_chapelle");
        // ImagePieceN in PlayerPrefs holds the coin placed in slot N; isInPlace shows coin 72
        // while no slot holds it and hides it once ImagePiece3 names it.
        PlayerPrefs.SetString("ImagePiece2", "71");
        pieces.isInPlace(Ici("72").gameObject);
        Assert.True(Montre("72"));
        PlayerPrefs.SetString("ImagePiece3", "72");
        // gestionPieces redraws the slots from those saved values, and with slot 4 still empty the
        // pedestal stays shut.
        pieces.gestionPieces();
        Assert.Equal("71", Sprite("ImagePiece2"));
        Assert.False(Actif("ImageSocleOuvert"));
        Assert.False(pieces.isInSocle("70"));
        pieces.getPiece("ImagePiece1/70");
        Assert.Equal("70", Sprite("ImagePiece1"));
        Assert.False(Panier.inPanier(70));
        Assert.True(pieces.isInSocle("70"));
        // A filled slot refuses another coin; the fourth coin, 73, opens the pedestal.
        pieces.getPiece("ImagePiece1/70");
        Assert.Equal("Une pièce est déjà en place ici.", Toast);
        pieces.isInPlace(Ici("72").gameObject);
        Assert.False(Montre("72"));
        Tenir(73);
        pieces.getPiece("ImagePiece4/73");
        Assert.True(Actif("ImageSocleOuvert"));
    }

    [Fact]
    public void OcculusAndPrehistoryPassageOpenWithTheFourEvangelists()
    {
        Chapitre("Chapelle");
        Passages passages = Sur<Passages>();
        // The prehistory passage stays shut until the occulus is done.
        passages.passagePrehistoire("UIParticlePassagePrehistoire");
        Assert.Equal("Le passage reste fermé.", Toast);
        string[] evangelistes = { "3130/Image_lion_st_marc", "3100/Image_aigle_st_jean", "3110/Image_taureau_st_luc", "3120/Image_ange_st_matthieu" };
        // Before each evangelist is placed, TestOcculus does not start the bubbles; after all four
        // it does, and the prehistory passage shows its goat sprite.
        foreach (string e in evangelistes)
        {
            passages.TestOcculus();
            Assert.False(Joue("UIParticleEffectBullesOcculus"));
            Tenir(int.Parse(e.Split('/')[0]));
            Sur<Coffre>().gestionSocleBlason(e);
        }
        Assert.Equal("3130", Sprite("Image_lion_st_marc"));
        passages.TestOcculus();
        Assert.True(Joue("UIParticleEffectBullesOcculus"));
        Assert.Equal("chevre", Sprite("ImagePassagePrehistoire"));

        // Passing with torch 50 takes it from the basket, starts the effect and the sound, saves
        // enabledPrehistoire and changes scene between 3.4 and 3.6 s, arriving at
        // Prehistoire_init.
        Panier.getObject("50");
        passages.passagePrehistoire("UIParticlePassagePrehistoire");
        Assert.False(Panier.inPanier(50));
        Assert.Equal("La torche reste ici.", Toast);
        Assert.True(Actif("UIParticlePassagePrehistoire"));
        Assert.True(passages.audioBingo.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("enabledPrehistoire"));
        Attendre(3.4f);
        Assert.Equal("Chapelle", SceneManager.GetActiveScene().name);
        Attendre(0.2f);
        Assert.Equal("Prehistoire", SceneManager.GetActiveScene().name);
        Assert.Equal("Prehistoire_init", Sur<Master>().getSceneEnCours().name);
    }

    [Fact]
    public void OtherPassagesCheckTheirOwnProgress()
    {
        Chapitre("Enfer");
        Passages passages = Sur<Passages>();
        // Image_clou_lebrun at 17 with Image_clou_doumer at 1 keeps the Roman passage shut, and
        // the chapel passage leaves SceneEnCours empty; doumer at 9 opens the Roman one.
        PlayerPrefs.SetInt("Image_clou_lebrun", 17);
        PlayerPrefs.SetInt("Image_clou_doumer", 1);
        passages.passageRomain("UIParticlePassageRomain");
        Assert.Equal("Le passage reste fermé.", Toast);
        passages.passageChapelle("UIParticlePassageRomain");
        Assert.Equal("", PlayerPrefs.GetString("SceneEnCours"));
        PlayerPrefs.SetInt("Image_clou_doumer", 9);
        passages.passageRomain("UIParticlePassageRomain");
        Assert.Equal("chevre", Sprite("ImagePassageRomain"));
        Attendre(3.6f);
        Assert.Equal("Romain", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("enabledRomain"));

        // Each bas-relief goes on its BasReliefNOK pedestal in turn, and the chapel passage stays
        // shut until the last one is in place.
        string[] basReliefs = { "3080", "3060", "3070", "3050" };
        for (int i = 0; i < 4; i++)
        {
            Sur<Passages>().passageChapelle("UIParticlePassageChapelle");
            Assert.Equal("Le passage reste fermé.", Toast);
            Tenir(int.Parse(basReliefs[i]));
            Sur<Coffre>().gestionSocleBlason(basReliefs[i] + "/BasRelief" + (i + 1) + "OK");
            Assert.Equal(basReliefs[i], Sprite("BasRelief" + (i + 1) + "OK"));
        }
        Sur<Passages>().passageChapelle("UIParticlePassageChapelle");
        Assert.Equal(1, PlayerPrefs.GetInt("enabledChapelle"));
        Attendre(3.6f);
        Assert.Equal("Chapelle_init", Sur<Master>().getSceneEnCours().name);

        // From Prehistoire_fees the village passage shows its goat sprite and leads to
        // Village_init.
        Chapitre("Prehistoire", "Prehistoire_fees");
        Sur<Passages>().passageVillage("UIParticlePassageVillage");
        Assert.Equal("chevreG", Sprite("ImagePassageVillage"));
        Attendre(3.6f);
        Assert.Equal("Village_init", Sur<Master>().getSceneEnCours().name);
    }

    [Fact]
    public void DoubleDiceShowTheGeneralAndTheChapterHint()
    {
        Chapitre("Romain");
        des des = Sur<des>();
        // With Aide at 0 the dice refuse and stay hidden.
        PlayerPrefs.SetInt("Aide", 0);
        des.LancementDes();
        Assert.Equal("L'aide est désactivée dans les paramètres.", Toast);
        Assert.False(Montre("ImageDes1"));
        PlayerPrefs.SetInt("Aide", 1);
        Transform info = canvas.Find("Image_info");
        // The roll is random, so it is retried up to 300 times until the hint panel opens.
        for (int i = 0; i < 300 && !info.gameObject.activeSelf; i++)
        {
            des.LancementDes();
        }
        Assert.True(Montre("ImageDes1"));
        string texte = info.Find("Scroll View/Viewport/Content/Texte_info").GetComponent<Text>().text;
        // The backreference \1 requires the general hint and the Rome hint to carry the same
        // number, separated by a blank line.
        Assert.Matches(new Regex(@"^Partout, indice (\d) .*\r\n\r\n Rome, indice \1 "), texte);
    }

    [Fact]
    public void StrawIsLitWithItsThreeItems()
    {
        Chapitre("Prehistoire");
        feu feu = Sur<feu>();
        // Each call reports how many of the three items 86, 85 and 32 are held, one more being
        // added after each; with all three the straw burns, Paille is saved as 1 and 108 is given.
        string[] messages = { "Il faut trois objets pour allumer la paille.", "Un seul des trois objets est choisi.", "Deux des trois objets sont choisis." };
        int[] objets = { 86, 85, 32 };
        for (int i = 0; i < 3; i++)
        {
            feu.FaireDuFeu();
            Assert.Equal(messages[i], Toast);
            Tenir(objets[i]);
        }
        feu.FaireDuFeu();
        Assert.Equal("La paille brûle.", Toast);
        Assert.Equal(1, PlayerPrefs.GetInt("Paille"));
        Assert.True(Panier.inPanier(108));
        Assert.False(Panier.inPanier(86));
        Assert.True(Vole("ImagePailleEnFeu"));
    }

    [Fact]
    public void CampFireTripodAndCauldronBrewThePotion()
    {
        Chapitre("Enfer", "Enfer_bois");
        feu feu = Sur<feu>();
        // With nothing held neither fire nor cauldron can be set; tripod 129 goes in through
        // Feu2Camp and cauldron 74 through gestionTrepied, and each leaves the basket.
        feu.Feu2Camp("0/UIParticleFeuCamp");
        Assert.Equal("Il faut de quoi faire du feu, ou un trépied.", Toast);
        feu.gestionTrepied("0/74");
        Assert.Equal("Il faut poser le chaudron sur le trépied.", Toast);
        Tenir(129);
        feu.Feu2Camp("0/UIParticleFeuCamp");
        Assert.True(Montre("Image_trepied"));
        Assert.False(Panier.inPanier(129));
        Tenir(74);
        feu.gestionTrepied("0/74");
        Assert.True(Montre("Image_chaudron"));
        Assert.False(Panier.inPanier(74));

        // The cauldron needs, in turn, four ingredients (77, 78, 47 and 127, saved as Ingredients
        // 1), then water 123, then the fire lit from 68 and 38; 51 and 124 then brew potion 128.
        feu.gestionChaudron("0");
        Assert.Equal("Le chaudron attend quatre ingrédients.", Toast);
        Tenir(77, 78, 47, 127);
        feu.gestionChaudron("0");
        Assert.Equal("Il faut de l'eau dans le chaudron.", Toast);
        Assert.Equal(1, PlayerPrefs.GetInt("Ingredients"));
        Tenir(123);
        feu.gestionChaudron("0");
        Assert.Equal("Il faut allumer le feu sous le chaudron.", Toast);
        Tenir(68, 38);
        feu.Feu2Camp("0/UIParticleFeuCamp");
        Assert.True(Joue("UIParticleFeuCamp"));
        Panier.razPanier(123);
        Panier.razPanier(68);
        Panier.razPanier(38);
        Tenir(51, 124);
        feu.gestionChaudron("0");
        Assert.Equal(1, PlayerPrefs.GetInt("Potion"));
        Assert.True(Panier.inPanier(128));
        Assert.True(Vole("Image_fiole"));
    }

    [Fact]
    public void OvenStagesBakeTheBreadInOrder()
    {
        Chapitre("Enfer", "Enfer_ruine");
        four four = Sur<four>();
        // Item 38 alone is refused; after it is taken away and 68 is held, the oven lights, saves
        // Four as 1 and moves item 38's saved scene to Enfer_interieur_grotte.
        four.GestionFour();
        Assert.Equal("Il faut du bois et du feu pour allumer le four.", Toast);
        Tenir(38);
        four.GestionFour();
        Assert.Equal("Il manque encore le bois ou le feu.", Toast);
        Panier.razPanier(38);
        Tenir(68);
        four.GestionFour();
        Assert.Equal(1, PlayerPrefs.GetInt("Four"));
        Assert.True(Joue("UIParticleFeu2"));
        Assert.Equal("Le four brûle.", Toast);
        Assert.Equal("Enfer_interieur_grotte", Sauve(38).scene);
        // Three more calls burn the fire down: the fagot greys, and the third call reports a hot
        // oven, with Four at 2 and the flames stopped.
        four.GestionFour();
        Assert.Equal(Color.grey, Ici("ImageFagotBois").GetComponent<Image>().color);
        four.GestionFour();
        four.GestionFour();
        Assert.Equal("Le feu est éteint, le four est chaud.", Toast);
        Assert.Equal(2, PlayerPrefs.GetInt("Four"));
        Assert.False(Joue("UIParticleFeu2"));
        Panier.razPanier(68);

        // The dough is built over several calls: 46 first, shown on the dough image, then 123 and
        // 34, then 45, then shovel 110 puts it in the oven.
        four.GestionPate();
        Assert.Equal("Le four est chaud : vite, la pâte !", Toast);
        Tenir(46);
        four.GestionPate();
        Assert.Equal("Il manque les ingrédients de la pâte.", Toast);
        Assert.Equal("46", Sprite("ImageFabricationPate"));
        Tenir(123, 34);
        four.GestionPate();
        Assert.Equal("Il manque encore un ingrédient.", Toast);
        Tenir(45);
        four.GestionPate();
        Assert.Equal("Il faut une pelle pour enfourner.", Toast);
        Tenir(110);
        four.GestionPate();
        Assert.Equal("La pâte est au four.", Toast);
        // 1.5 s later Four is 3 and the fagot image shows 12; each further call moves the bread on
        // (12_1 next) until the fourth gives bread 4000 and sets Four to 4.
        Attendre(1.5f);
        Assert.Equal(3, PlayerPrefs.GetInt("Four"));
        Assert.Equal("12", Sprite("ImageFagotBois"));
        four.GestionFour();
        Assert.Equal("12_1", Sprite("ImageFagotBois"));
        four.GestionFour();
        four.GestionFour();
        Assert.Equal("Le pain est presque cuit.", Toast);
        four.GestionFour();
        Assert.True(Panier.inPanier(4000));
        Assert.Equal(4, PlayerPrefs.GetInt("Four"));
        Assert.Equal("Le pain est cuit.", Toast);
        Assert.True(Vole("ImageFagotBois"));
    }

    [Fact]
    public void HotOvenLeftAloneGoesCold()
    {
        Chapitre("Enfer", "Enfer_ruine");
        PlayerPrefs.SetInt("Four", 2);
        four four = Sur<four>();
        // With Four at 2, four calls take the oven from hot to cold and reset Four to 0.
        foreach (string message in new[] { "Le four est chaud.", "Le four est encore chaud.", "Le four commence à refroidir.", "Le four est froid." })
        {
            four.GestionFour();
            Assert.Equal(message, Toast);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("Four"));
    }

    [Fact]
    public void FullBasketKeepsTheBreadInTheOven()
    {
        Chapitre("Enfer", "Enfer_ruine");
        PlayerPrefs.SetInt("Four", 3);
        // With a full basket, five calls end with the basket-full message and Four still at 3;
        // freeing a slot lets the next call give the bread.
        Tenir(9, 17, 19, 27);
        four four = Sur<four>();
        for (int i = 0; i < 5; i++)
        {
            four.GestionFour();
        }
        Assert.Equal("Le panier est plein.", Toast);
        Assert.Equal(3, PlayerPrefs.GetInt("Four"));
        Panier.razPanier(9);
        four.GestionFour();
        Assert.True(Panier.inPanier(4000));
    }

    [Fact]
    public void FairyLockOpensOnSixNineFourSevenThreeTwo()
    {
        Chapitre("Prehistoire");
        fees fees = Sur<fees>();
        // Wheel r is clicked code[r] times with the argument r/Num(r+1); PassageVillage stays 0
        // before each wheel and is 1 once the sixth is set.
        int[] code = { 6, 9, 4, 7, 3, 2 };
        for (int roue = 0; roue < 6; roue++)
        {
            Assert.Equal(0, PlayerPrefs.GetInt("PassageVillage"));
            for (int i = 0; i < code[roue]; i++)
            {
                fees.clic(roue + "/Num" + (roue + 1));
            }
        }
        Assert.Equal(1, PlayerPrefs.GetInt("PassageVillage"));
        Assert.Equal("Prehistoire_fees", Sur<Master>().getSceneEnCours().name);
        Assert.True(Actif("Image_fee_ouverte"));
        Assert.Equal("chevreG", Sprite("ImagePassageVillage"));
        Assert.Equal("La serrure des fées s'ouvre.", Toast);
        // Grilles4 holds 7, the fourth wheel's value, so wheel r is saved under Grilles(r+1).
        Assert.Equal(7, PlayerPrefs.GetInt("Grilles4"));
    }

    [Fact]
    public void WheelsAreSavedAndWrapToZero()
    {
        // With wheel 1 saved at 9 before loading, one click wraps it to 0, both shown and saved.
        PlayerPrefs.SetInt("Grilles1", 9);
        Chapitre("Prehistoire");
        Sur<fees>().clic("0/Num1");
        Assert.Equal("0", Ici("Num1").GetComponent<Text>().text);
        Assert.Equal(0, PlayerPrefs.GetInt("Grilles1"));
    }
}
