/*
 * Checks the game's data and texts: the bundled objects are written to objets.json under
 * persistentDataPath when no such file exists, and a file already there replaces them. Affiche
 * picks messages, item names and hints by the language in PlayerPrefs, shows them as toasts and
 * clears them after their time. The Fichier path links the first two tests to the same file, and
 * the last test walks every message, object and hint in all six languages, then the menu's own
 * messages.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DonneesTests : Partie
{
    string Fichier { get { return Path.Combine(Application.persistentDataPath, "objets.json"); } }

    [Fact]
    public void BundledObjectsAreWrittenOutWhenNoneIsSaved()
    {
        Chapitre("Enfer");
        JsonReader json = Sur<JsonReader>();
        // Message 9 and hint 1001 come from the bundled JSON, and the file written out holds as
        // many objects as were loaded.
        Assert.Equal("Le panier est plein.", json.messages.itemsMessages.Find(m => m.id == 9).txt_fr);
        Assert.Equal("Rome, indice 1 : regardez bien chaque objet du panier.", json.infos.itemsInfos.Find(i => i.id == "1001").texte_fr);
        Assert.Equal(json.objets.itemsObjets.Count, JsonUtility.FromJson<ObjetsList>(File.ReadAllText(Fichier)).itemsObjets.Count);
    }

    [Fact]
    public void SavedObjectsReplaceTheBundledOnes()
    {
        // A one-object file written before the chapter loads becomes the whole object list.
        File.WriteAllText(Fichier, "{\"itemsObjets\":[{\"id\":38,\"scene\":\"Enfer_grotte\",\"nom_fr\":\"Fagot\"}]}");
        Chapitre("Enfer");
        Objet seul = Assert.Single(Sur<JsonReader>().objets.itemsObjets);
        Assert.Equal("Enfer_grotte", seul.scene);
    }

    [Fact]
    public void TextsFollowTheLanguage()
    {
        Chapitre("Enfer");
        Affiche.message(9, canvas.gameObject);
        Assert.Equal("Le panier est plein.", Toast);
        Assert.Equal("Corde", Affiche.GetObjetName(9, canvas));
        // The language switch takes effect on the next call without reloading; an unknown code
        // such as XX gives an empty text.
        PlayerPrefs.SetString("language", "EN");
        Affiche.ObjetName(9, canvas);
        Assert.Equal("Rope", Toast);
        Assert.Equal("The basket is full.", Affiche.GetTexte(9, canvas));
        Affiche.speedMessage(43, canvas.gameObject);
        Assert.Equal("The straw is burning.", Toast);
        Affiche.errorInfo(43, 1, canvas);
        Assert.Equal("This item does not fit the amphora.", Toast);
        PlayerPrefs.SetString("language", "XX");
        Assert.Equal("", Affiche.GetTexte(9, canvas));
    }

    [Fact]
    public void ToastsLastTheirTimeAndUnknownIdsShowNothing()
    {
        Chapitre("Enfer");
        // The long message is still shown after 4 s, and neither the unknown id 999 nor
        // ObjetName(0) replaces it; a normal message is gone by 3.1 s.
        Affiche.longMessage(3003, canvas.gameObject);
        Affiche.message(999, canvas.gameObject);
        Affiche.ObjetName(0, canvas);
        Assert.Equal("Le fanion est accroché.", Toast);
        Attendre(4);
        Assert.Equal("Le fanion est accroché.", Toast);
        Affiche.message(9, canvas.gameObject);
        Attendre(3.1f);
        Assert.Equal("", Toast);
        Assert.Equal("", Affiche.GetObjetName(999, canvas));
    }

    /// <summary>
    /// Lowercased, these codes also name Info's texte_ fields, which are read by reflection below.
    /// </summary>
    static readonly string[] Langues = { "FR", "EN", "IT", "SP", "GE", "NE" };

    [Fact]
    public void EveryTextHasItsSixLanguages()
    {
        Chapitre("Enfer");
        JsonReader json = Sur<JsonReader>();
        foreach (string langue in Langues)
        {
            PlayerPrefs.SetString("language", langue);
            Assert.All(json.messages.itemsMessages, m => Assert.False(string.IsNullOrEmpty(Affiche.GetTexte(m.id, canvas)), m.id + " " + langue));
            Assert.All(json.objets.itemsObjets, o => Assert.False(string.IsNullOrEmpty(Affiche.GetObjetName(o.id, canvas)), o.id + " " + langue));
            Assert.All(json.infos.itemsInfos, i => Assert.False(string.IsNullOrEmpty((string)typeof(Info).GetField("texte_" + langue.ToLower()).GetValue(i)), i.id + " " + langue));
            // The error hints for items 43 and 102 are checked with every count from 0 to 4.
            for (int nb = 0; nb < 5; nb++)
            {
                Affiche.errorInfo(43, nb, canvas);
                Assert.False(string.IsNullOrEmpty(Toast));
                Affiche.errorInfo(102, nb, canvas);
                Assert.False(string.IsNullOrEmpty(Toast));
            }
        }
        // The menu's Main has its own message list, checked the same way in each language.
        Charger("Menu");
        Main main = Sur<Main>();
        foreach (string langue in Langues)
        {
            PlayerPrefs.SetString("language", langue);
            Assert.All(main.Messages.itemsMessages, m => Assert.False(string.IsNullOrEmpty(main.GetMessage(m.id)), m.id + " " + langue));
        }
    }
}
