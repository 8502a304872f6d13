/*
 * Drives the menu scene through its public handlers and checks what results: panels shown or
 * hidden, button labels, chapter button sprites, stored PlayerPrefs and the saved objects file.
 * Each test starts from the base class's cleared PlayerPrefs and fresh persistentDataPath, so
 * values written before Menu() act as a previous session's saved state. Delays are advanced with
 * Attendre, which ticks the engine frame by frame, so timing depends on simulated seconds rather
 * than real time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Partie
{
    /// <summary>
    /// Loads the menu to completion plus two frames and returns the Main on the Canvas; whatever
    /// PlayerPrefs hold at this point is what its start-up code reads.
    /// </summary>
    Main Menu()
    {
        Charger("Menu");
        return Sur<Main>();
    }

    /// <summary>
    /// Paths are relative to the Canvas; a missing child makes Find return null, so the test fails
    /// with a null reference rather than an assertion.
    /// </summary>
    string Texte(string chemin) { return canvas.Find(chemin).GetComponent<Text>().text; }
    /// <summary>
    /// Unlocked or locked state is read from the sprite's asset name, not from PlayerPrefs.
    /// </summary>
    string Sprite(string nom) { return canvas.Find(nom).GetComponent<Image>().sprite.name; }
    /// <summary>
    /// activeSelf is only the object's own flag, so a child such as PanelInfo/ButtonOK can read as
    /// visible while its panel is hidden.
    /// </summary>
    bool Visible(string nom) { return canvas.Find(nom).gameObject.activeSelf; }

    [Fact]
    public void StartShowsStoredLanguageAndUnlockedChapters()
    {
        // Stored before loading so start-up sees English chosen and only Romain unlocked; the
        // other chapter buttons stay blank.
        PlayerPrefs.SetString("language", "EN");
        PlayerPrefs.SetInt("enabledRomain", 1);
        Menu();
        Assert.Equal("English", canvas.Find("Dropdown").GetComponent<Dropdown>().captionText.text);
        Assert.Equal("Quit", Texte("PanelDialogueQuit/Titre"));
        Assert.Equal("4", Sprite("ImageRomain"));
        Assert.Equal("btn-vierge", Sprite("ImageChapelle"));
        Assert.Equal("btn-vierge", Sprite("ImageEnfer"));
        // Start sets Enfer_init even though hell is still locked.
        Assert.Equal(1, PlayerPrefs.GetInt("Enfer_init"));
    }

    [Fact]
    public void ChangingLanguageRelabelsTheDialogs()
    {
        Main main = Menu();
        // Changes the selection, then calls the handler directly so the language code is stored
        // and the dialog labels are rebuilt.
        canvas.Find("Dropdown").GetComponent<Dropdown>().value = 4;
        main.UpdateLanguage();
        Assert.Equal("GE", PlayerPrefs.GetString("language"));
        Assert.Equal("Ja", Texte("PanelDialogueReset/TextOui"));
        Assert.Equal("Schließen", Texte("PanelInfo/ButtonKO/Text"));
        Assert.Equal("Einstellungen", main.GetMessage(10));
        // Unknown ids give a fixed fallback text for messages and 0 for heights instead of
        // throwing.
        Assert.Equal("Non trouvé", main.GetMessage(999));
        Assert.Equal(600, main.getHeight(102));
        Assert.Equal(0, main.getHeight(999));
    }

    [Fact]
    public void IntroUnlocksHellThenHellsDescriptionLaunchesTheChapter()
    {
        Main main = Menu();
        // Every ShowInfo argument in these tests has the form id/action/image.
        main.ShowInfo("100/GO/ImageIntro");
        Assert.Equal("J'accepte", Texte("PanelInfo/ButtonOK/Text"));
        // Accepting the intro unlocks hell at once and closes the panel; hell's description
        // reopens it only after a delay, covered here by 0.4 s of frames.
        main.GoScene();
        Assert.Equal("btn-enfer", Sprite("ImageEnfer"));
        Assert.False(Visible("PanelInfo"));
        Attendre(0.4f);
        Assert.True(Visible("PanelInfo"));
        Assert.StartsWith("L'Enfer", Texte("PanelInfo/Scroll View/Viewport/Content/Texte_info"));
        // The text height matches getHeight(102) from the previous test.
        Assert.Equal(600, ((RectTransform)canvas.Find("PanelInfo/Scroll View/Viewport/Content/Texte_info")).sizeDelta.y);
        // A stale place is stored to show that launching the chapter resets SceneEnCours to
        // Enfer_init.
        PlayerPrefs.SetString("SceneEnCours", "Enfer_grotte");
        main.GoScene();
        Assert.True(Visible("Loading"));
        // 0.6 s covers the loading screen and the asynchronous load.
        Attendre(0.6f);
        Assert.Equal("Enfer", SceneManager.GetActiveScene().name);
        Assert.Equal("Enfer_init", PlayerPrefs.GetString("SceneEnCours"));
    }

    [Fact]
    public void InfoButtonsFollowTheChapterAndTheLock()
    {
        Main main = Menu();
        // Romain is locked in fresh PlayerPrefs, so its info panel stays closed.
        main.ShowInfo("103/Romain/ImageRomain");
        Assert.False(Visible("PanelInfo"));
        main.ShowInfo("101/Aide/ImageAide");
        Assert.False(Visible("PanelInfo/ButtonOK"));
        Assert.Equal("Ok", Texte("PanelInfo/ButtonKO/Text"));
        main.HideInfo();
        Assert.False(Visible("PanelInfo"));
        // Only the sprite is swapped, so the buttons are seen to follow the image: the intro no
        // longer offers OK, while hell's description does.
        canvas.Find("ImageEnfer").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-enfer");
        main.ShowInfo("100/GO/ImageIntro");
        Assert.False(Visible("PanelInfo/ButtonOK"));
        main.ShowInfo("102/Enfer/ImageEnfer");
        Assert.True(Visible("PanelInfo/ButtonOK"));
        Assert.True(Visible("PanelInfo/ButtonKO"));
    }

    [Fact]
    public void ResetClearsProgressAndSavedObjects()
    {
        Main main = Menu();
        // Unlocking hell first gives the reset progress to clear.
        main.ShowInfo("100/GO/ImageIntro");
        main.GoScene();
        PlayerPrefs.SetInt("enabledRomain", 1);
        PlayerPrefs.SetString("language", "EN");
        string objets = Path.Combine(Application.persistentDataPath, "objets.json");
        File.WriteAllText(objets, "{}");
        main.ShowRaz();
        Assert.True(Visible("PanelDialogueReset"));
        main.Raz();
        Assert.False(Visible("PanelDialogueReset"));
        Assert.False(File.Exists(objets));
        Assert.Equal(0, PlayerPrefs.GetInt("enabledRomain"));
        Assert.Equal(0, PlayerPrefs.GetInt("enabledEnfer"));
        // Reset also returns the language to FR.
        Assert.Equal("FR", Preferences.getCurrenteLanguage());
        Assert.Equal("btn-vierge", Sprite("ImageEnfer"));
        main.ShowRaz();
        main.HideRaz();
        Assert.False(Visible("PanelDialogueReset"));
    }

    [Fact]
    public void SettingsSaveHelpAndSoundAndApplyTheSoundLevel()
    {
        Main main = Menu();
        main.ShowParams();
        Transform fond = canvas.Find("PanelDialogueParams");
        Assert.True(fond.gameObject.activeSelf);
        Assert.True(fond.Find("Toggle").GetComponent<Toggle>().isOn);
        // Fresh prefs give help on and sound at 0.5.
        Assert.Equal(0.5f, fond.Find("SliderSon").GetComponent<Slider>().value);
        Assert.EndsWith("version 0.4", Texte("PanelDialogueParams/TextAide"));
        fond.Find("Toggle").GetComponent<Toggle>().isOn = false;
        main.setHelp();
        Assert.Equal(0, PlayerPrefs.GetInt("Aide"));
        fond.Find("SliderSon").GetComponent<Slider>().value = 0.8f;
        main.setSons();
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("Sons"));
        // The slider moves without setSons; HideParams still applies its current value to the
        // music.
        fond.Find("SliderSon").GetComponent<Slider>().value = 0.2f;
        main.HideParams();
        Assert.False(fond.gameObject.activeSelf);
        Assert.Equal(0.2f, canvas.Find("AudioMusic").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void SavedSoundLevelIsAppliedAtStart()
    {
        PlayerPrefs.SetFloat("Sons", 0.3f);
        Menu();
        Assert.Equal(0.3f, canvas.Find("AudioMusic").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void QuitAsksThenEndsTheApplication()
    {
        Main main = Menu();
        bool fini = false;
        Action quitter = () => fini = true;
        // The quitting event is watched and detached before the asserts, so a failure does not
        // leave it attached for later tests.
        Application.quitting += quitter;
        main.ShowQuit();
        Assert.True(Visible("PanelDialogueQuit"));
        main.HideQuit();
        Assert.False(Visible("PanelDialogueQuit"));
        Assert.False(fini);
        main.ShowQuit();
        main.Quitter();
        Application.quitting -= quitter;
        Assert.True(fini);
        Assert.False(Visible("PanelDialogueQuit"));
    }

    [Fact]
    public void WebLinksOpenTheirAddresses()
    {
        Main main = Menu();
        StringWriter sortie = new StringWriter();
        TextWriter console = Console.Out;
        // The opened addresses are read from the captured console output.
        Console.SetOut(sortie);
        main.goWeb();
        main.gonakarada();
        Console.SetOut(console);
        Assert.Contains("https://game.example/", sortie.ToString());
        Assert.Contains("https://www.music-studio.example", sortie.ToString());
    }

    /// <summary>
    /// The hand shows while idle, the click texture one tick after the button goes down, and the
    /// hand again one tick after release.
    /// </summary>
    static void CurseurSuitLeBouton(Texture2D main, Texture2D clic)
    {
        Assert.Same(main, Cursor.current);
        Input.SetMouseButton(true);
        Engine.Tick(Frame);
        Assert.Same(clic, Cursor.current);
        Input.SetMouseButton(false);
        Engine.Tick(Frame);
        Assert.Same(main, Cursor.current);
    }

    [Fact]
    public void CursorIsAClickHandWhileTheButtonIsDown()
    {
        Main main = Menu();
        CurseurSuitLeBouton(main.cursorHand, main.cursorClic);
        // The map scene's carte component follows the same rule with its own textures.
        Charger("Carte");
        carte carte = canvas.Find("View/Carte").GetComponent<carte>();
        CurseurSuitLeBouton(carte.cursorHand, carte.cursorClic);
    }
}
