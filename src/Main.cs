/*
 * Drives a menu screen. On start it initialises preferences, reads the stored language into the
 * dropdown, loads localized messages from a JSON asset and relabels the dialogs. It also swaps
 * each scene button to its unlocked sprite according to PlayerPrefs flags. Most public methods are
 * UI callbacks that show or hide child panels found by name under this transform. ShowInfo and
 * GoScene share the SceneALancer field: ShowInfo records a target only for a button that is not
 * blank, and GoScene later either unlocks the GO entry or loads that scene asynchronously.
 * Language and volume live in PlayerPrefs and are read back on each lookup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{

    /// <summary>
    /// Replaced wholesale by LoadMessages; GetMessage and getHeight search its itemsMessages by id.
    /// </summary>
    public MessagesList Messages = new MessagesList();
    public TextAsset MessagesAsset;
    /// <summary>
    /// Shown in the parameters dialog by UpdateLanguage; ShowParams overwrites that same label with
    /// Application.version when the dialog opens.
    /// </summary>
    string version = "0.4";

    public Texture2D cursorHand;
    public Texture2D cursorClic;
    /// <summary>
    /// Set by ShowInfo and consumed by GoScene; the value "GO" is handled as an unlock action
    /// rather than as a scene name.
    /// </summary>
    string SceneALancer = "";


    void Start()
    {
        Preferences.init();
        // LoadLanguages must set the dropdown before UpdateLanguage reads its caption back and
        // saves it. Messages are loaded before the relabel because UpdateLanguage fetches every
        // label through GetMessage.
        LoadLanguages();
        LoadMessages();
        UpdateLanguage();
        Cursor.SetCursor(cursorHand, Vector2.zero, CursorMode.ForceSoftware);
        // The four scene buttons start blank. ShowInfo and GoScene compare sprite names against
        // "btn-vierge" to tell a locked button from an unlocked one. ImageEnfer is not reset here
        // and keeps its scene sprite unless enabledEnfer is 1.
        transform.Find("ImageRomain").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");
        transform.Find("ImageChapelle").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");
        transform.Find("ImagePrehistoire").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");
        transform.Find("ImageVillage").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");
        // GetInt returns 0 for a missing key, so only a stored flag of exactly 1 unlocks a button.
        if (PlayerPrefs.GetInt("enabledEnfer") == 1)
        {
            transform.Find("ImageEnfer").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-enfer");
        }
        if (PlayerPrefs.GetInt("enabledRomain") == 1)
        {
            transform.Find("ImageRomain").GetComponent<Image>().sprite = Resources.Load<Sprite>("4");
        }
        if (PlayerPrefs.GetInt("enabledChapelle") == 1)
        {
            transform.Find("ImageChapelle").GetComponent<Image>().sprite = Resources.Load<Sprite>("2");
        }
        if (PlayerPrefs.GetInt("enabledPrehistoire") == 1)
        {
            transform.Find("ImagePrehistoire").GetComponent<Image>().sprite = Resources.Load<Sprite>("3");
        }
        if (PlayerPrefs.GetInt("enabledVillage") == 1)
        {
            transform.Find("ImageVillage").GetComponent<Image>().sprite = Resources.Load<Sprite>("1");
        }
        // The volume is applied only if one was ever stored; otherwise the AudioSource keeps its
        // own setting.
        if (PlayerPrefs.HasKey("Sons"))
        {
            transform.Find("AudioMusic").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Sons");
        }
    }



    // Update is called once per frame
    void Update()
    {
        // Shows the pressed cursor while the mouse button is down and the hand again on release.
        // Both use a software cursor with its hotspot at the top-left corner.
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            Cursor.SetCursor(cursorHand, Vector2.zero, CursorMode.ForceSoftware);
        }
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            Cursor.SetCursor(cursorClic, Vector2.zero, CursorMode.ForceSoftware);
        }

    }
    public void LoadMessages()
    {
        if (MessagesAsset)
        {
            Messages = JsonUtility.FromJson<MessagesList>(MessagesAsset.text);
        }
        else
        {
            print("asset message is null");
        }

    }
    /// <summary>
    /// Maps the stored code to a dropdown index, for example "IT" gives 2. When no code is stored
    /// it defaults to FR (index 0). An unknown code leaves the dropdown unchanged.
    /// </summary>
    public void LoadLanguages()
    {
        string lang = PlayerPrefs.GetString("language", "FR");

        if (lang == "FR")
        {
            transform.Find("Dropdown").gameObject.GetComponent<Dropdown>().value = 0;
        }
        if (lang == "EN")
        {
            transform.Find("Dropdown").gameObject.GetComponent<Dropdown>().value = 1;
        }
        if (lang == "IT")
        {
            transform.Find("Dropdown").gameObject.GetComponent<Dropdown>().value = 2;
        }
        if (lang == "SP")
        {
            transform.Find("Dropdown").gameObject.GetComponent<Dropdown>().value = 3;
        }
        if (lang == "GE")
        {
            transform.Find("Dropdown").gameObject.GetComponent<Dropdown>().value = 4;
        }
        if (lang == "NE")
        {
            transform.Find("Dropdown").gameObject.GetComponent<Dropdown>().value = 5;
        }
    }

    /// <summary>
    /// Works from the displayed caption text, not the dropdown index, so captions must match these
    /// six names exactly; any other caption saves FR. The code is saved before the relabel because
    /// GetMessage reads the language from PlayerPrefs on every call.
    /// </summary>
    public void UpdateLanguage()
    {
        string lang = "FR";
        string valueChange = transform.Find("Dropdown").gameObject.GetComponent<Dropdown>().captionText.text;
        if (valueChange == "Français")
        {
            lang = "FR";
        }
        if (valueChange == "English")
        {
            lang = "EN";
        }
        if (valueChange == "Italiano")
        {
            lang = "IT";
        }
        if (valueChange == "Español")
        {
            lang = "SP";
        }
        if (valueChange == "Deutsch")
        {
            lang = "GE";
        }
        if (valueChange == "Nederlands")
        {
            lang = "NE";
        }
        PlayerPrefs.SetString("language", lang);

        Transform PanelDialogueReset = transform.Find("PanelDialogueReset");
        PanelDialogueReset.Find("TextOui").gameObject.GetComponent<Text>().text = GetMessage(2);
        PanelDialogueReset.Find("TextNon").gameObject.GetComponent<Text>().text = GetMessage(3);
        PanelDialogueReset.Find("Texte").gameObject.GetComponent<Text>().text = GetMessage(7);
        PanelDialogueReset.Find("Titre").gameObject.GetComponent<Text>().text = GetMessage(6);
        Transform PanelDialogueQuit = transform.Find("PanelDialogueQuit");
        PanelDialogueQuit.Find("TextOui").gameObject.GetComponent<Text>().text = GetMessage(2);
        PanelDialogueQuit.Find("TextNon").gameObject.GetComponent<Text>().text = GetMessage(3);
        PanelDialogueQuit.Find("Texte").gameObject.GetComponent<Text>().text = GetMessage(5);
        PanelDialogueQuit.Find("Titre").gameObject.GetComponent<Text>().text = GetMessage(4);
        Transform PanelInfo = transform.Find("PanelInfo");
        PanelInfo.Find("ButtonOK").Find("Text").gameObject.GetComponent<Text>().text = GetMessage(9);
        PanelInfo.Find("ButtonKO").Find("Text").gameObject.GetComponent<Text>().text = GetMessage(8);
        Transform PanelDialogueParams = transform.Find("PanelDialogueParams");
        PanelDialogueParams.Find("Titre").gameObject.GetComponent<Text>().text = GetMessage(10);
        PanelDialogueParams.Find("TextSon").gameObject.GetComponent<Text>().text = GetMessage(11);
        // This label is later replaced by ShowParams with Application.version.
        PanelDialogueParams.Find("TextAide").gameObject.GetComponent<Text>().text = "Cabrodor version " + version;

    }

    /// <summary>
    /// Finds the entry by id and returns the field for the stored language. For example, id 2 with
    /// language "EN" returns that entry's txt_en. A missing id yields "Non trouvé", while a known
    /// id with an unrecognised language code yields an empty string.
    /// </summary>
    public string GetMessage(int id)
    {
        string txt = "";
        string lang = PlayerPrefs.GetString("language", "FR");
        Message message = Messages.itemsMessages.Find(x => x.id == id);
        if (message != null)
        {
            if (lang == "FR")
            {
                txt = message.txt_fr;
            }
            if (lang == "EN")
            {
                txt = message.txt_en;
            }
            if (lang == "IT")
            {
                txt = message.txt_it;
            }
            if (lang == "SP")
            {
                txt = message.txt_sp;
            }
            if (lang == "GE")
            {
                txt = message.txt_ge;
            }
            if (lang == "NE")
            {
                txt = message.txt_ne;
            }

        }
        else
        {
            txt = "Non trouvé";
        }
        return txt;

    }
    /// <summary>
    /// Returns the entry's height, or 0 when the id is absent; ShowInfo uses it as the height of
    /// the scrolling text box.
    /// </summary>
    public float getHeight(int id)
    {
        float height = 0;
        Message message = Messages.itemsMessages.Find(x => x.id == id);
        if (message != null)
        {
            height = message.height;
        }
        return height;
    }

    /// <summary>
    /// Takes a single string so a UI event can pass it, formatted as id/scene/imageName. For
    /// example, "102/Enfer/ImageEnfer" shows message 102, targets scene Enfer and checks the
    /// ImageEnfer button. Fewer than three parts, or a non-numeric id, throws before anything is
    /// shown.
    /// </summary>
    public void ShowInfo(string parametres)
    {
        // Relabels first so the dialog buttons are reset to messages 9 and 8, undoing any "Ok" or
        // GO labels from an earlier call.
        UpdateLanguage();
        string[] parameters = parametres.Split('/');
        int idTxt = int.Parse(parameters[0]);
        string Scene = parameters[1];
        string ImageName = parameters[2];

        // A button still showing the blank sprite is locked: clicking it does nothing, and
        // SceneALancer keeps its previous value.
        if (transform.Find(ImageName).gameObject.GetComponent<Image>().sprite.name != "btn-vierge")
        {
            SceneALancer = Scene;
            Transform PanelInfo = transform.Find("PanelInfo");
            Transform ContentScroll = PanelInfo.Find("Scroll View");
            ScrollRect myScroll = ContentScroll.gameObject.GetComponent<ScrollRect>();
            Transform myContent = myScroll.transform.Find("Viewport").Find("Content").Find("Texte_info");
            float width = myContent.GetComponent<RectTransform>().rect.width;
            // The height comes from the message entry so long texts can scroll, while the current
            // width is kept.
            myContent.GetComponent<RectTransform>().sizeDelta = new Vector2(width, getHeight(idTxt));

            PanelInfo.gameObject.SetActive(true);
            string txt = GetMessage(idTxt);
            myScroll.content.GetComponent<Text>().text = txt;
            // A value of 1 puts a vertical scrollbar at the top, so each text opens at its start.
            myScroll.verticalScrollbar.value = 1;
            // For GO with ImageEnfer still blank, both buttons show messages 14 and 15 so the
            // player can unlock it; once it is unlocked, only a single Ok button remains. Aide
            // shows just Ok. Any other scene shows both buttons with the labels set by
            // UpdateLanguage.
            if (Scene == "GO")
            {
                if (transform.Find("ImageEnfer").gameObject.GetComponent<Image>().sprite.name == "btn-vierge")
                {
                    PanelInfo.Find("ButtonKO").gameObject.SetActive(true);
                    PanelInfo.Find("ButtonOK").gameObject.SetActive(true);
                    PanelInfo.Find("ButtonOK").Find("Text").gameObject.GetComponent<Text>().text = GetMessage(14);
                    PanelInfo.Find("ButtonKO").Find("Text").gameObject.GetComponent<Text>().text = GetMessage(15);
                }
                else
                {
                    PanelInfo.Find("ButtonOK").gameObject.SetActive(false);
                    PanelInfo.Find("ButtonKO").gameObject.SetActive(true);
                    PanelInfo.Find("ButtonKO").Find("Text").gameObject.GetComponent<Text>().text = "Ok";
                }

            }
            else if (Scene == "Aide")
            {
                PanelInfo.Find("ButtonKO").gameObject.SetActive(true);
                PanelInfo.Find("ButtonOK").gameObject.SetActive(false);
                PanelInfo.Find("ButtonKO").Find("Text").gameObject.GetComponent<Text>().text = "Ok";
            }
            else
            {
                PanelInfo.Find("ButtonOK").gameObject.SetActive(true);
                PanelInfo.Find("ButtonKO").gameObject.SetActive(true);
            }
        }
    }

    public void HideInfo()
    {
        Transform PanelInfo = transform.Find("PanelInfo");
        PanelInfo.gameObject.SetActive(false);
    }
    /// <summary>
    /// Called from the info panel's accept button. For GO it unlocks ImageEnfer, saves the flag and
    /// reopens the info panel after a short delay; if the button is already unlocked, it only
    /// closes the panel. Otherwise it clears SceneEnCours, shows the Loading overlay and starts
    /// loading SceneALancer.
    /// </summary>
    public void GoScene()
    {
        HideInfo();
        if (SceneALancer == "GO")
        {
            Transform EnferTrans = transform.Find("ImageEnfer");
            if (EnferTrans.gameObject.GetComponent<Image>().sprite.name == "btn-vierge")
            {
                EnferTrans.GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-enfer");
                PlayerPrefs.SetInt("enabledEnfer", 1);
                StartCoroutine(showInfoWait());
            }
        }
        else
        {
            PlayerPrefs.SetString("SceneEnCours", "");
            GameObject loading = transform.Find("Loading").gameObject;
            loading.SetActive(true);
            StartCoroutine(LoadAsync(SceneALancer));
        }


    }
    /// <summary>
    /// The 0.3 second wait lets the panel just hidden by GoScene reopen with message 102.
    /// ShowInfo's blank check passes because the sprite was changed first, and SceneALancer becomes
    /// "Enfer".
    /// </summary>
    IEnumerator showInfoWait()
    {
        yield return new WaitForSeconds(0.3f);
        ShowInfo("102/Enfer/ImageEnfer");
    }

    public void ShowRaz()
    {
        GameObject dialogReset = transform.Find("PanelDialogueReset").gameObject;
        dialogReset.SetActive(true);
    }
    public void HideRaz()
    {
        GameObject dialogReset = transform.Find("PanelDialogueReset").gameObject;
        dialogReset.SetActive(false);
    }

    public void goWeb()
    {
        Application.OpenURL("https://game.example/");
    }
    public void gonakarada()
    {
        Application.OpenURL("https://www.music-studio.example");
    }

    /// <summary>
    /// Fills the controls from PlayerPrefs. The toggle is on only when Aide is 1, and the slider
    /// gets Sons, which reads 0 if it was never saved.
    /// </summary>
    public void ShowParams()
    {
        Transform fond = transform.Find("PanelDialogueParams");
        fond.gameObject.SetActive(true);
        Transform version = fond.Find("TextAide");
        if (version)
        {
            version.gameObject.GetComponent<Text>().text = "Cabrodor version " + Application.version;
        }
        Transform toggleAide = fond.Find("Toggle");
        toggleAide.GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("Aide") == 1;
        Transform sliderSon = fond.Find("SliderSon");
        sliderSon.GetComponent<Slider>().value = PlayerPrefs.GetFloat("Sons");
    }

    /// <summary>
    /// Saves the slider value before closing, so the HasKey test that follows always passes and the
    /// music volume follows the slider.
    /// </summary>
    public void HideParams()
    {
        Transform fond = transform.Find("PanelDialogueParams");
        Transform sliderSon = fond.Find("SliderSon");
        PlayerPrefs.SetFloat("Sons", sliderSon.GetComponent<Slider>().value);

        if (PlayerPrefs.HasKey("Sons"))
        {
            transform.Find("AudioMusic").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Sons");
        }
        fond.gameObject.SetActive(false);
    }
    /// <summary>
    /// Blanks all five scene buttons on screen, including ImageEnfer, so ShowInfo ignores each of
    /// them until its sprite changes again.
    /// </summary>
    public void Raz()
    {
        HideInfo();
        Preferences.razPanier();
        HideRaz();
        transform.Find("ImageEnfer").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");
        transform.Find("ImageRomain").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");
        transform.Find("ImageChapelle").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");
        transform.Find("ImagePrehistoire").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");
        transform.Find("ImageVillage").GetComponent<Image>().sprite = Resources.Load<Sprite>("btn-vierge");

    }
    /// <summary>
    /// Stores the toggle as 1 or 0, matching the comparison with 1 in ShowParams.
    /// </summary>
    public void setHelp()
    {
        Transform fond = transform.Find("PanelDialogueParams");
        Transform toggleAide = fond.Find("Toggle");
        if (toggleAide.GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetInt("Aide", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Aide", 0);
        }
    }
    /// <summary>
    /// Saves the slider value as it moves but leaves the music volume unchanged; HideParams applies
    /// it when the dialog closes.
    /// </summary>
    public void setSons()
    {
        Transform fond = transform.Find("PanelDialogueParams");
        Transform sliderSon = fond.Find("SliderSon");
        Debug.Log(sliderSon.GetComponent<Slider>().value);
        PlayerPrefs.SetFloat("Sons", sliderSon.GetComponent<Slider>().value);

    }
    public void ShowQuit()
    {
        GameObject dialogQuit = transform.Find("PanelDialogueQuit").gameObject;
        dialogQuit.SetActive(true);
    }
    public void HideQuit()
    {
        GameObject dialogQuit = transform.Find("PanelDialogueQuit").gameObject;
        dialogQuit.SetActive(false);
    }
    public void Quitter()
    {
        HideQuit();
        Application.Quit();
    }
    /// <summary>
    /// Yields one frame at a time until loading reports done, then deactivates the child named
    /// loading.
    /// </summary>
    IEnumerator LoadAsync(string scene)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(scene);

        while (!operation.isDone)
        {
            yield return null;
        }

        transform.Find("loading").gameObject.SetActive(false);
    }


}
