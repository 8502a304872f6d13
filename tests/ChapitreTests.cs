/*
 * Checks chapter navigation and the basket: which place a chapter opens at, given the saved
 * SceneEnCours, how Master switches places and records them in PlayerPrefs, how objects fade out
 * or are removed, where items lie and how they fly into the four-slot basket, and how the Carte
 * map shows visited places, zooms and travels. Each test works through the Partie helpers and
 * reads the outcome back from PlayerPrefs, the saved item records and the canvas hierarchy.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ChapitreTests : Partie
{
    [Fact]
    public void ChapterStartsAtItsSavedPlaceAndMovesBetweenPlaces()
    {
        // The place is saved before the chapter loads, so the chapter opens at Enfer_grotte and
        // Enfer_init stays inactive.
        PlayerPrefs.SetString("SceneEnCours", "Enfer_grotte");
        Chapitre("Enfer");
        Master master = Sur<Master>();
        Assert.Equal("Enfer_grotte", master.getSceneEnCours().name);
        Assert.False(canvas.Find("Enfer_init").gameObject.activeSelf);
        Assert.Equal("Enfer", PlayerPrefs.GetString("TableauEnCours"));
        // ChangeImage shows the new place, hides the old one, saves it as SceneEnCours and marks
        // it visited with 1 under its own name.
        master.ChangeImage("Enfer_chapelle");
        Assert.True(canvas.Find("Enfer_chapelle").gameObject.activeSelf);
        Assert.False(canvas.Find("Enfer_grotte").gameObject.activeSelf);
        Assert.Equal("Enfer_chapelle", PlayerPrefs.GetString("SceneEnCours"));
        Assert.Equal(1, PlayerPrefs.GetInt("Enfer_chapelle"));
    }

    [Fact]
    public void AnEmptySavedPlaceStartsAtTheEntry()
    {
        // With no place saved, the chapter starts at its _init place and saves that name.
        Chapitre("Romain");
        Assert.Equal("Romain_init", Sur<Master>().getSceneEnCours().name);
        Assert.Equal("Romain_init", PlayerPrefs.GetString("SceneEnCours"));
    }

    [Fact]
    public void FadeAndUselessObjectsLeaveTheScene()
    {
        Chapitre("Enfer");
        Master master = Sur<Master>();
        Transform clou = Ici("Image_clou_lebrun");
        // FadeImage with false fades out: alpha is between 0.3 and 0.7 at 0.5 s, and the object is
        // inactive by 1.1 s.
        master.StartCoroutine(master.FadeImage(false, clou));
        Attendre(0.5f);
        Assert.InRange(clou.GetComponent<Image>().color.a, 0.3f, 0.7f);
        Attendre(0.6f);
        Assert.False(clou.gameObject.activeSelf);
        Tenir(19);
        // deleteObjetInutile takes item 19 out of the basket and clears its saved scene to an
        // empty string.
        master.deleteObjetInutile(19);
        Assert.False(Panier.inPanier(19));
        Assert.Equal("", Sauve(19).scene);
    }

    [Fact]
    public void ItemsLieInTheirPlacesUntilFound()
    {
        Chapitre("Enfer");
        // Item 102 lies in the place with its own sprite and the ImageObjet tag at (700, 300); it
        // can fly to the basket but cannot be dragged, unlike item 19, which is 60 by 300 and
        // tilted 30 degrees.
        Transform clou = Ici("102");
        Assert.Equal("102", clou.GetComponent<Image>().sprite.name);
        Assert.Equal("ImageObjet", clou.tag);
        Assert.Equal(new Vector3(700, 300, 0), clou.position);
        Assert.NotNull(clou.GetComponent<moveToPanier>());
        Assert.Null(clou.GetComponent<Draggable>());
        Transform perche = Ici("19");
        Assert.Equal(new Vector2(60, 300), ((RectTransform)perche).sizeDelta);
        Assert.Equal(30, perche.eulerAngles.z, 3);
        Assert.NotNull(perche.GetComponent<Draggable>());
        // Ici finds no item 35 in the current place, yet it exists under Enfer_grotte;
        // Romain_init/43 is not in this chapter's canvas at all.
        Assert.Null(Ici("35"));
        Assert.NotNull(canvas.Find("Enfer_grotte/35"));
        Assert.Null(canvas.Find("Romain_init/43"));
    }

    [Fact]
    public void AnItemPickedWhereItLiesFliesIntoTheBasketAndStaysFound()
    {
        Chapitre("Enfer");
        Transform clou = Ici("102");
        // getObject returns true, starts the flight and marks the item found at once.
        Assert.True(Panier.getObject("102"));
        Assert.True(clou.GetComponent<moveToPanier>().launchMove);
        Assert.True(Sauve(102).trouve);
        // After a second the item is hidden but still at (700, 300), and slot 1 keeps the empty
        // sprite "0" until about 2.1 s.
        Attendre(1);
        Assert.False(clou.GetComponent<Image>().enabled);
        Assert.Equal(new Vector3(700, 300, 0), clou.position);
        Assert.Equal("0", canvas.Find("PanelPanier/Objet1").GetComponent<Image>().sprite.name);
        Attendre(1.1f);
        Assert.Equal("102", canvas.Find("PanelPanier/Objet1").GetComponent<Image>().sprite.name);
        // A found item is not placed again on reload, while 101, never picked, still is.
        Charger("Enfer");
        Assert.Null(Ici("102"));
        Assert.NotNull(Ici("101"));
    }

    [Fact]
    public void BasketHoldsFourItemsAndSelectsThem()
    {
        Chapitre("Enfer");
        Panier panier = Panier;
        Assert.True(panier.getObject("9"));
        // Selecting slot 1 names its item in a toast and greys the slot.
        panier.selectObjet(1);
        Assert.Equal("Corde", Toast);
        Assert.True(panier.inPanierSelect(9));
        Assert.Equal(Color.grey, canvas.Find("PanelPanier/Objet1").GetComponent<Image>().color);
        Assert.Equal("9", canvas.Find("PanelPanier/Objet1").GetComponent<Image>().sprite.name);
        panier.getObject("17");
        panier.getObject("102");
        Assert.False(panier.isFull());
        // The fourth item fills the basket; a fifth is refused with a message, does not fly and
        // stays unfound.
        panier.getObject("27");
        Assert.True(panier.isFull());
        Assert.False(panier.getObject("101"));
        Assert.Equal("Le panier est plein.", Toast);
        Assert.False(Ici("101").GetComponent<moveToPanier>().launchMove);
        Assert.False(Sauve(101).trouve);
        Assert.Equal(1, panier.nbSelectInPanier());
        // Selecting the same slot again deselects it, and the item stays in the basket.
        panier.selectObjet(1);
        Assert.False(panier.inPanierSelect(9));
        Assert.True(panier.inPanier(9));
        // Removing item 9 by its id frees a slot, so the basket is no longer full.
        panier.deleteObjetPanierByID("9");
        Assert.False(panier.inPanier(9));
        Assert.False(panier.isFull());
    }

    [Fact]
    public void AnEmptySlotCannotBeSelected()
    {
        Chapitre("Enfer");
        // Slot 2 is empty (sprite "0"), so selecting it selects nothing.
        Panier.selectObjet(2);
        Assert.Equal(0, Panier.nbSelectInPanier());
        Assert.Equal("0", canvas.Find("PanelPanier/Objet2").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void MapLightsVisitedPlacesAndTravels()
    {
        Chapitre("Enfer");
        // Enfer_grotte, the place left before goCarte, is where the map's frame is drawn.
        Sur<Master>().ChangeImage("Enfer_grotte");
        Sur<Master>().goCarte();
        Charger("Carte");
        Assert.Equal("Carte", SceneManager.GetActiveScene().name);
        Transform vue = canvas.Find("View/Carte");
        carte carte = vue.GetComponent<carte>();
        // Visited places are drawn white and unvisited ones tinted.
        Assert.Equal(Color.white, vue.Find("Enfer_init").GetComponent<Image>().color);
        Assert.NotEqual(Color.white, vue.Find("Enfer_chapelle").GetComponent<Image>().color);
        Assert.Equal(vue.Find("Enfer_grotte").position, vue.Find("Cadre").position);
        Assert.Equal(14, vue.Cast<Transform>().Count(t => t.name == "New Game Object"));
        // The first zoom leaves 0.6 on x, saved in zoomCarteX; the second, of -0.5, leaves the
        // view's x scale at that same 0.6.
        carte.zoom(0.1f);
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("zoomCarteX"), 4);
        carte.zoom(-0.5f);
        Assert.Equal(0.6f, vue.localScale.x, 4);
        // After down() and a mouse move to (50, 0), neither goScene call leaves the map within 0.6
        // s.
        carte.down();
        Input.mousePosition = new Vector3(50, 0, 0);
        carte.goScene("Enfer_init");
        carte.goScene("Enfer_chapelle");
        Attendre(0.6f);
        Assert.Equal("Carte", SceneManager.GetActiveScene().name);
        // After a fresh down() with the mouse still, a place ending in /fermé only shows a
        // message, while Enfer_init loads the Enfer chapter at that place.
        carte.down();
        carte.goScene("Enfer_grotte/fermé");
        Assert.Equal("Ce lieu se voit d'ici, mais on ne peut pas y aller.", Toast);
        carte.goScene("Enfer_init");
        Attendre(0.6f);
        Assert.Equal("Enfer", SceneManager.GetActiveScene().name);
        Assert.Equal("Enfer_init", Sur<Master>().getSceneEnCours().name);
    }

    [Fact]
    public void MapBackReturnsToThePlaceLeft()
    {
        Chapitre("Enfer");
        Sur<Master>().ChangeImage("Enfer_grotte");
        Charger("Carte");
        Transform vue = canvas.Find("View/Carte");
        // back() shows the Loading panel and, 0.6 s later, returns to Enfer at the place that was
        // left.
        vue.GetComponent<carte>().back();
        Assert.True(canvas.Find("Loading").gameObject.activeSelf);
        Attendre(0.6f);
        Assert.Equal("Enfer", SceneManager.GetActiveScene().name);
        Assert.Equal("Enfer_grotte", Sur<Master>().getSceneEnCours().name);
    }

    [Fact]
    public void ThumbnailsLightAndDarken()
    {
        Charger("Carte");
        Vignette vignette = canvas.Find("View/Carte/Romain_init").GetComponent<Vignette>();
        // Once active, a thumbnail is white while unselected and turns black when selected;
        // deactivating it keeps the black.
        vignette.setActive(true);
        Assert.Equal(Color.white, vignette.GetComponent<Image>().color);
        vignette.setSelection(false);
        Assert.Equal(Color.white, vignette.GetComponent<Image>().color);
        vignette.setSelection(true);
        Assert.Equal(Color.black, vignette.GetComponent<Image>().color);
        vignette.setActive(false);
        Assert.Equal(Color.black, vignette.GetComponent<Image>().color);
    }
}
