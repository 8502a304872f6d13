using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What every test starts from: cleared PlayerPrefs, its own persistentDataPath, and the example's
/// scenes, driven by the stand-in's frame tick.
/// </summary>
public abstract class Partie : IDisposable
{
    protected const float Frame = 1f / 60;
    protected static Transform canvas { get { return GameObject.Find("Canvas").transform; } }

    protected Partie()
    {
        PlayerPrefs.DeleteAll();
        Screen.width = 1920;
        Screen.height = 1080;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Scenes.Enregistrer();
        SceneManager.builders["Vide"] = () => { };
        Charger("Vide");
    }

    public void Dispose()
    {
        Directory.Delete(Application.persistentDataPath, true);
    }

    // A load takes its time; then a frame places the items and one more starts them.
    protected static void Charger(string scene)
    {
        AsyncOperation chargement = SceneManager.LoadSceneAsync(scene);
        while (!chargement.isDone)
        {
            Engine.Tick(Frame);
        }
        Engine.Tick(Frame);
        Engine.Tick(Frame);
    }

    // A chapter, after the menu has run Preferences.init.
    protected static void Chapitre(string scene)
    {
        Preferences.init();
        Charger(scene);
    }

    // A chapter that starts at a given place.
    protected static void Chapitre(string scene, string place)
    {
        PlayerPrefs.SetString("SceneEnCours", place);
        Chapitre(scene);
    }

    protected static void Attendre(float secondes)
    {
        for (float t = 0; t < secondes; t += Frame)
        {
            Engine.Tick(Frame);
        }
    }

    protected T Sur<T>() { return canvas.GetComponent<T>(); }
    protected Panier Panier { get { return canvas.Find("PanelPanier").GetComponent<Panier>(); } }
    protected Transform Ici(string nom) { return Sur<Master>().getSceneEnCours().Find(nom); }
    // The objects as saved in persistentDataPath.
    protected static Objet Sauve(int id)
    {
        string json = File.ReadAllText(Path.Combine(Application.persistentDataPath, "objets.json"));
        return JsonUtility.FromJson<ObjetsList>(json).itemsObjets.Find(o => o.id == id);
    }

    protected static string Toast { get { return SSTools.message; } }

    // Picks the items up and selects them, as the player does in the basket.
    protected void Tenir(params int[] ids)
    {
        foreach (int id in ids)
        {
            Panier.getObject(id.ToString());
            for (int i = 1; i < 5; i++)
            {
                if (PlayerPrefs.GetInt("objet" + i) == id && PlayerPrefs.GetInt("objet" + i + "Select") == 0)
                {
                    Panier.selectObjet(i);
                }
            }
        }
    }
}
