using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host: it does the engine's part. It loads the menu, runs frames at 60 per second and
/// reads clicks from standard input:
///   &lt;object path&gt; &lt;Component&gt;.&lt;method&gt; [argument]   a button's click, e.g. "Canvas Main.ShowRaz"
///   mouse &lt;x&gt;,&lt;y&gt; [down]   wait &lt;seconds&gt;   show &lt;object path&gt;   quit
/// </summary>
public static class Program
{
    const float Frame = 1f / 60;

    public static void Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "jeu-enigmes");
        Directory.CreateDirectory(Application.persistentDataPath);
        PlayerPrefs.Load();
        Application.quitting += Quitter;
        Scenes.Enregistrer();
        foreach (string nom in SceneManager.builders.Keys.ToList())
        {
            Action construire = SceneManager.builders[nom];
            SceneManager.builders[nom] = () => { Console.WriteLine("== scène " + nom + " =="); construire(); };
        }
        SceneManager.LoadSceneAsync("Menu");

        BlockingCollection<string> lignes = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lignes.Add(l); lignes.CompleteAdding(); }) { IsBackground = true }.Start();

        Stopwatch horloge = Stopwatch.StartNew();
        double attente = 0;
        for (long n = 1; ; n++)
        {
            Engine.Tick(Frame);
            attente -= Frame;
            if (attente <= 0)
            {
                if (lignes.IsCompleted)
                {
                    Quitter();
                }
                if (lignes.TryTake(out string ligne))
                {
                    attente = Executer(ligne.Trim());
                }
            }
            int reste = (int)(n * Frame * 1000 - horloge.ElapsedMilliseconds);
            if (reste > 0)
            {
                Thread.Sleep(reste);
            }
        }
    }

    static void Quitter()
    {
        PlayerPrefs.Save();
        Environment.Exit(0);
    }

    // Runs one command; returns the seconds to wait before the next.
    static double Executer(string ligne)
    {
        string[] mots = ligne.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (mots.Length == 0)
            {
                return 0;
            }
            if (mots[0] == "quit")
            {
                Quitter();
            }
            if (mots[0] == "wait")
            {
                return double.Parse(mots[1], CultureInfo.InvariantCulture);
            }
            if (mots[0] == "mouse")
            {
                string[] xy = mots[1].Split(',');
                Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
                Input.SetMouseButton(mots.Length > 2 && mots[2] == "down");
                return 0;
            }
            if (mots[0] == "show")
            {
                string chemin = ligne.Substring(5);
                Montrer(Trouver(chemin).transform, chemin);
                return 0;
            }
            Cliquer(Trouver(mots[0]), mots[1], mots.Length > 2 ? mots[2] : null);
        }
        catch (Exception e)
        {
            Console.WriteLine("! " + ligne + " : " + (e.InnerException ?? e).Message);
        }
        return 0;
    }

    static GameObject Trouver(string chemin)
    {
        string[] parties = chemin.Split('/', 2);
        GameObject racine = Array.Find(SceneManager.GetActiveScene().GetRootGameObjects(), g => g.name == parties[0]);
        Transform t = parties.Length > 1 ? racine.transform.Find(parties[1]) : racine.transform;
        if (t == null)
        {
            throw new ArgumentException("no object " + chemin);
        }
        return t.gameObject;
    }

    // As a Unity button does: one public method of a component, with its one argument.
    static void Cliquer(GameObject g, string appel, string argument)
    {
        string[] cm = appel.Split('.');
        Component c = g.GetComponent(cm[0]);
        if (c == null)
        {
            throw new ArgumentException("no " + cm[0] + " on " + g.name);
        }
        MethodInfo m = c.GetType().GetMethod(cm[1]) ?? c.GetType().GetProperty(cm[1]).GetSetMethod();
        ParameterInfo[] p = m.GetParameters();
        object[] valeurs = p.Length == 0 ? null : new[] { p[0].ParameterType == typeof(GameObject) ? Trouver(argument) : Convert.ChangeType(argument, p[0].ParameterType, CultureInfo.InvariantCulture) };
        m.Invoke(c, valeurs);
    }

    static void Montrer(Transform t, string chemin)
    {
        string ligne = chemin + (t.gameObject.activeInHierarchy ? "" : " (hidden)");
        Image image = t.GetComponent<Image>();
        if (image)
        {
            ligne += " sprite=" + (image.sprite ? image.sprite.name : "none") + " " + image.color + (image.enabled ? "" : " disabled");
        }
        Text texte = t.GetComponent<Text>();
        if (texte)
        {
            ligne += " text=\"" + texte.text + "\"";
        }
        Console.WriteLine(ligne);
        foreach (Transform enfant in t)
        {
            Montrer(enfant, chemin + "/" + enfant.name);
        }
    }
}
