/*
 * Controls the passages between game scenes. Each passage method checks progress flags stored in
 * PlayerPrefs. On success it shows a particle object, swaps the passage frame's sprite, records
 * the target scene in SceneEnCours and starts a coroutine that plays a sound and loads the scene.
 * A refusal shows message 1007 through Affiche. The Master component on the same GameObject
 * supplies the current scene root; it is cached in Start, so these methods rely on Start having
 * run. LoadAsync delays every load by three seconds, then hides the loading child once the new
 * scene is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Passages : MonoBehaviour
{
    private Master master;

    public AudioSource audioBingo;

    // Start is called before the first frame update
    void Start()
    {
        master = gameObject.GetComponent<Master>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Refreshes the four image slots from their PlayerPrefs flags. Only a flag equal to exactly 1
    /// swaps in the replacement sprite. A missing key reads as 0 from GetInt, so it counts as not
    /// done.
    /// </summary>
    public void TestOcculus()
    {
        int lion = PlayerPrefs.GetInt("Image_lion_st_marc");
        int aigle = PlayerPrefs.GetInt("Image_aigle_st_jean");
        int taureau = PlayerPrefs.GetInt("Image_taureau_st_luc");
        int ange = PlayerPrefs.GetInt("Image_ange_st_matthieu");


        // Starts true and is cleared by any of the four flags not equal to 1. So the bubbles and
        // the frame change happen only when all four are set.
        bool fin = true; 

        Transform objLion;
        Transform objaigle;
        Transform objtaureau;
        Transform objange;

        if (lion == 1)
        {
            // The sprite swap is skipped when the image isn't in the current scene, but fin is
            // left true for this flag.
            objLion = master.getSceneEnCours().Find("Image_lion_st_marc");
            if (objLion)
            {
                objLion.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("3130");
            }
        } else
        {
            fin = false;
        }
        if (aigle == 1)
        {
            objaigle = master.getSceneEnCours().Find("Image_aigle_st_jean");
            if (objaigle)
            {
                objaigle.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("3100");
            }
        }
        else
        {
            fin = false;
        }
        if (taureau == 1)
        {
            objtaureau = master.getSceneEnCours().Find("Image_taureau_st_luc");
            if (objtaureau)
            {
                objtaureau.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("3110");
            }
        }
        else
        {
            fin = false;
        }
        if (ange == 1)
        {
            objange = master.getSceneEnCours().Find("Image_ange_st_matthieu");
            if (objange)
            {
                objange.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("3120");
            }
        }
        else
        {
            fin = false;
        }

        if (fin)
        {
            Transform bullesOccu = master.getSceneEnCours().Find("UIParticleEffectBullesOcculus");
            if (bullesOccu)
            {
                bullesOccu.GetComponent<UIParticleSystem>().Play();
            }

            Transform cadreChevre = master.getSceneEnCours().Find("ImagePassagePrehistoire");
            if (cadreChevre)
            {
                cadreChevre.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("chevre");
            }
        }
    }





    public void passagePrehistoire (string UIparticlePassage)
    {

        // Cleared before the check, so a refused passage also leaves SceneEnCours empty. On
        // success, the coroutine writes the new value.
        PlayerPrefs.SetString("SceneEnCours", "");
        if (PlayerPrefs.GetInt("Image_lion_st_marc") == 1 && PlayerPrefs.GetInt("Image_aigle_st_jean") == 1 && PlayerPrefs.GetInt("Image_taureau_st_luc") == 1&& PlayerPrefs.GetInt("Image_ange_st_matthieu") == 1)
        {
            // When basket item 50 is held, it is removed and message 64 is shown. The passage
            // itself goes ahead either way.
            if (master.transform.Find("PanelPanier").GetComponent<Panier>().inPanier(50))
            {
                master.transform.Find("PanelPanier").GetComponent<Panier>().razPanier(50);
                Affiche.message(64, gameObject);
            }

            // The particle object is looked up under the current scene by the name given as
            // argument.
            master.getSceneEnCours().Find(UIparticlePassage).gameObject.SetActive(true);


            Transform cadreChevre = master.getSceneEnCours().Find("ImagePassagePrehistoire");
            if (cadreChevre)
            {
                cadreChevre.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("chevre");
            }

            StartCoroutine(passagePrehistoireWait());
        } else
        {
            Affiche.message(1007, gameObject);
        }
       
    }

    public void passageChapelle(string UIparticlePassage)
    {

        PlayerPrefs.SetString("SceneEnCours", "");
       // All four relief flags must equal 1. Unlike passagePrehistoire, SceneEnCours is set here,
       // before the coroutine starts.
       if(PlayerPrefs.GetInt("BasRelief1OK") == 1&& PlayerPrefs.GetInt("BasRelief2OK") == 1 && PlayerPrefs.GetInt("BasRelief3OK") == 1 && PlayerPrefs.GetInt("BasRelief4OK") == 1)
        {
            master.getSceneEnCours().Find(UIparticlePassage).gameObject.SetActive(true);
            Transform cadreChevre = master.getSceneEnCours().Find("ImagePassageChapelle");
            if (cadreChevre)
            {
                cadreChevre.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("chevre");
            }

            PlayerPrefs.SetString("SceneEnCours", "Chapelle_init");
            StartCoroutine(passageChapelleWait());
        } else
        {
            Affiche.message(1007, gameObject);
        }

    }

    /// <summary>
    /// The delayed load is started first. The frame sprite set afterwards is the same one the
    /// caller already set. The 1.1-second wait ends the coroutine and holds nothing back, since
    /// LoadAsync runs on its own.
    /// </summary>
    private IEnumerator passagePrehistoireWait()
    {
        audioBingo.Play();
        PlayerPrefs.SetInt("enabledPrehistoire", 1);
        PlayerPrefs.SetString("SceneEnCours", "Prehistoire_init");
        StartCoroutine(LoadAsync("Prehistoire"));
        Transform cadreChevre = master.getSceneEnCours().Find("ImagePassagePrehistoire");
        if (cadreChevre)
        {
            cadreChevre.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("chevre");
        }
        yield return new WaitForSeconds(1.1f);

    }

    private IEnumerator passageChapelleWait()
    {
        audioBingo.Play();
        PlayerPrefs.SetInt("enabledChapelle", 1);
        StartCoroutine(LoadAsync("Chapelle"));
        yield return new WaitForSeconds(1.1f);
    }

    public void passageRomain(string UIparticlePassage)
    {
        PlayerPrefs.SetString("SceneEnCours", "");
        // Both values must be strictly greater than 1: a stored 1 refuses the passage, while 2 or
        // more lets it through.
        if (PlayerPrefs.GetInt("Image_clou_lebrun") > 1 && PlayerPrefs.GetInt("Image_clou_doumer") > 1 )
        {
            master.getSceneEnCours().Find(UIparticlePassage).gameObject.SetActive(true);

            Transform cadreChevre = master.getSceneEnCours().Find("ImagePassageRomain");
            if (cadreChevre)
            {
                cadreChevre.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("chevre");
            }

            PlayerPrefs.SetString("SceneEnCours", "Romain_init");
            StartCoroutine(passageRomainWait());
        }
        else
        {
            Affiche.message(1007, gameObject);
        }

    }
    private IEnumerator passageRomainWait()
    {
        audioBingo.Play();
        PlayerPrefs.SetInt("enabledRomain", 1);
        StartCoroutine(LoadAsync("Romain"));

        yield return new WaitForSeconds(1.1f);
    }


    /// <summary>
    /// No progress check is made, so this passage always opens. The village frame gets the chevreG
    /// sprite inside the coroutine.
    /// </summary>
    public void passageVillage(string UIparticlePassage)
    {
        master.getSceneEnCours().Find(UIparticlePassage).gameObject.SetActive(true);

        StartCoroutine(passageVillageWait());
    }

    private IEnumerator passageVillageWait()
    {
        audioBingo.Play();
        PlayerPrefs.SetInt("enabledVillage", 1);
        PlayerPrefs.SetString("SceneEnCours", "Village_init");
        Transform cadreChevre = master.getSceneEnCours().Find("ImagePassageVillage");
        if (cadreChevre)
        {
            cadreChevre.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("chevreG");
        }

        StartCoroutine(LoadAsync("Village"));
        yield return new WaitForSeconds(1.1f);
    }

    /// <summary>
    /// Waits three seconds before starting the load, then polls isDone once per frame. Only after
    /// the scene has finished loading is the loading child under this object hidden.
    /// </summary>
    private IEnumerator LoadAsync(string scene)
    {

        yield return new WaitForSeconds(3);
        AsyncOperation operation = SceneManager.LoadSceneAsync(scene);

        while (!operation.isDone)
        {

            yield return null;

        }
        transform.Find("loading").gameObject.SetActive(false);


    }

}
