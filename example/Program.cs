/*
 * Runs the game headless: Main registers the scene builders from Scenes, waits for the menu to
 * load, then ticks the engine once per 1/60 s frame. Whenever no wait is pending, it runs at most
 * one input line per frame; a background thread reads those lines from standard input. Executer
 * sends each line to Cliquer (a component's field, property setter or method, through reflection),
 * Souris (press, drag and release, with the held handler kept in saisi between calls), Montrer
 * (prints an object tree) or Quitter. The end of input, a quit command and the engine's quitting
 * event all reach Quitter, which saves PlayerPrefs and exits.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host: it does the engine's part. It loads the menu, runs frames at 60 per second and
/// reads clicks from standard input:
///   &lt;object path&gt; &lt;Component&gt;.&lt;member&gt; [argument]   a button's click, e.g. "Canvas Main.ShowRaz",
///   or an event setting a property or a public field
///   mouse &lt;x&gt;,&lt;y&gt; [down]   wait &lt;seconds&gt;   show &lt;object path&gt;   quit
/// A press on a draggable item, moves with the button down and the release drag it.
/// </summary>
public static class Program
{
    /// <summary>
    /// Length of one frame in seconds; it is both the engine tick and the pacing unit for the
    /// real-time loop.
    /// </summary>
    const float Frame = 1f / 60;
    /// <summary>
    /// Drag handler taken by the last press; it stays set across commands until a release or a
    /// press that hits nothing clears it.
    /// </summary>
    static IDragHandler saisi;

    public static void Main(string[] args)
    {
        // The first argument, when given, replaces the folder where PlayerPrefs and saved JSON
        // files live.
        Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "jeu-enigmes");
        Directory.CreateDirectory(Application.persistentDataPath);
        // The second argument has the form "1280x720": width 1280, height 720. A value without an
        // 'x' or with non-numeric parts throws before any scene is built.
        if (args.Length > 1)
        {
            string[] taille = args[1].Split('x');
            Screen.width = int.Parse(taille[0]);
            Screen.height = int.Parse(taille[1]);
        }
        PlayerPrefs.Load();
        Application.quitting += Quitter;
        Scenes.Enregistrer();
        // ToList copies the keys, so the loop never enumerates the dictionary it is writing to.
        // Each wrapper captures the previous builder in construire; calling builders[nom] inside
        // the lambda instead would call the wrapper itself.
        foreach (string nom in SceneManager.builders.Keys.ToList())
        {
            Action construire = SceneManager.builders[nom];
            SceneManager.builders[nom] = () => { Console.WriteLine("== scène " + nom + " =="); construire(); };
        }
        AsyncOperation menu = SceneManager.LoadSceneAsync("Menu");
        // The menu must be fully built before any command runs, because commands look objects up
        // in the active scene.
        while (!menu.isDone)
        {
            Engine.Tick(Frame);
        }

        BlockingCollection<string> lignes = new BlockingCollection<string>();
        // CompleteAdding at end of input makes IsCompleted true once every queued line has been
        // taken. IsBackground keeps this thread from holding the process open.
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lignes.Add(l); lignes.CompleteAdding(); }) { IsBackground = true }.Start();

        Stopwatch horloge = Stopwatch.StartNew();
        double attente = 0;
        for (long n = 1; ; n++)
        {
            Engine.Tick(Frame);
            // A "wait 0.5" sets attente to 0.5, which reaches zero after about 30 frames, so waits
            // count simulated frames rather than wall-clock time.
            attente -= Frame;
            if (attente <= 0)
            {
                // This is checked before TryTake, so the lines already queued all run before the
                // end of input quits.
                if (lignes.IsCompleted)
                {
                    Quitter();
                }
                if (lignes.TryTake(out string ligne))
                {
                    attente = Executer(ligne.Trim());
                }
            }
            // Frame n is due at n/60 s of real time. For example, frame 60 is due at 1000 ms; at
            // 990 ms elapsed the loop sleeps 10 ms. When it runs late, it skips the sleep until it
            // catches up.
            int reste = (int)(n * Frame * 1000 - horloge.ElapsedMilliseconds);
            if (reste > 0)
            {
                Thread.Sleep(reste);
            }
        }
    }

    static void Quitter()
    {
        // PlayerPrefs are saved before the exit, because Environment.Exit ends the process without
        // returning to the loop.
        PlayerPrefs.Save();
        Environment.Exit(0);
    }

    // Runs one command; returns the seconds to wait before the next.
    static double Executer(string ligne)
    {
        // Splitting into at most three words keeps any spaces inside the argument.
        // RemoveEmptyEntries lets several spaces separate the words.
        string[] mots = ligne.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (mots.Length == 0)
            {
                return 0;
            }
            if (mots[0] == "quit")
            {
                // Quitter exits the process, so the checks below never see "quit".
                Quitter();
            }
            if (mots[0] == "wait")
            {
                return double.Parse(mots[1], CultureInfo.InvariantCulture);
            }
            if (mots[0] == "mouse")
            {
                string[] xy = mots[1].Split(',');
                Souris(new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0), mots.Length > 2 && mots[2] == "down");
                return 0;
            }
            if (mots[0] == "show")
            {
                // Everything after "show " is the path, so it may contain spaces, unlike a click's
                // path, which is the first word only.
                string chemin = ligne.Substring(5);
                Montrer(Trouver(chemin).transform, chemin);
                return 0;
            }
            Cliquer(Trouver(mots[0]), mots[1], mots.Length > 2 ? mots[2] : null);
        }
        catch (Exception e)
        {
            // Reflection wraps an invoked method's exception in another exception, so the inner
            // one's message is printed when there is one. A missing word shows up here as an index
            // error.
            Console.WriteLine("! " + ligne + " : " + (e.InnerException ?? e).Message);
        }
        return 0;
    }

    static GameObject Trouver(string chemin)
    {
        // Only the first '/' separates the root's name, so "Canvas/PanelInfo/ButtonOK" looks up
        // the root "Canvas" and then "PanelInfo/ButtonOK" beneath it.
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
        // For "Main.ShowRaz", cm[0] is the component type name and cm[1] is the member name.
        string[] cm = appel.Split('.');
        Component c = g.GetComponent(cm[0]);
        if (c == null)
        {
            throw new ArgumentException("no " + cm[0] + " on " + g.name);
        }
        // A public field takes priority over a method or property with the same name. The argument
        // text is converted to the field's type using invariant culture, so "0.5" parses the same
        // way on every machine.
        FieldInfo champ = c.GetType().GetField(cm[1]);
        if (champ != null)
        {
            champ.SetValue(c, Convert.ChangeType(argument, champ.FieldType, CultureInfo.InvariantCulture));
            return;
        }
        // With no method of that name, the name must be a property with a public setter.
        MethodInfo m = c.GetType().GetMethod(cm[1]) ?? c.GetType().GetProperty(cm[1]).GetSetMethod();
        ParameterInfo[] p = m.GetParameters();
        // Only the first parameter is filled. A GameObject parameter takes the argument as an
        // object path, and a method without parameters gets null.
        object[] valeurs = p.Length == 0 ? null : new[] { p[0].ParameterType == typeof(GameObject) ? Trouver(argument) : Convert.ChangeType(argument, p[0].ParameterType, CultureInfo.InvariantCulture) };
        m.Invoke(c, valeurs);
    }

    // As the event system does: a press on a draggable item takes it, a move with the button down
    // drags it by the move, and the release drops it.
    static void Souris(Vector3 position, bool enfonce)
    {
        // A press counts only when the button is not already held; a second "down" at a new
        // position drags the held item instead.
        if (enfonce && !Input.GetMouseButton(0))
        {
            saisi = null;
            foreach (GameObject racine in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                // The last match among the roots wins, and the same holds inside SousLaSouris, so
                // the item drawn on top is the one taken.
                saisi = SousLaSouris(racine.transform, position) ?? saisi;
            }
        }
        else if (saisi != null)
        {
            // The delta is the new position minus the previous one, because Input.mousePosition is
            // updated only after this. A press at 100,100 followed by "mouse 150,120 down" drags
            // by (50,20). A release at a new point first drags by that last move.
            saisi.OnDrag(new PointerEventData { delta = position - Input.mousePosition });
            if (!enfonce)
            {
                ((IEndDragHandler)saisi).OnEndDrag(new PointerEventData());
                // The held item must also implement IEndDragHandler for the cast above to succeed.
                saisi = null;
            }
        }
        Input.mousePosition = position;
        Input.SetMouseButton(enfonce);
    }

    // The last drawn of the active draggable items whose rectangle holds the point.
    static IDragHandler SousLaSouris(Transform t, Vector3 point)
    {
        // activeSelf is tested on each level, so an inactive object hides its whole subtree from
        // the search.
        if (!t.gameObject.activeSelf)
        {
            return null;
        }
        // Every visited transform is cast to RectTransform.
        Vector2 taille = ((RectTransform)t).sizeDelta;
        Vector3 echelle = t.lossyScale;
        IDragHandler trouve = t.GetComponent<IDragHandler>();
        // The rectangle is centred on the world position, with half-size sizeDelta × lossyScale /
        // 2. A 100×50 item at (500,300) with scale 1 holds x from 450 to 550 and y from 275 to
        // 325.
        if (trouve != null && (Mathf.Abs(point.x - t.position.x) > taille.x * echelle.x / 2 || Mathf.Abs(point.y - t.position.y) > taille.y * echelle.y / 2))
        {
            trouve = null;
        }
        foreach (Transform enfant in t)
        {
            // Later children, which are drawn over earlier ones, replace any earlier match,
            // including the parent's own.
            trouve = SousLaSouris(enfant, point) ?? trouve;
        }
        return trouve;
    }

    static void Montrer(Transform t, string chemin)
    {
        string ligne = chemin + (t.gameObject.activeInHierarchy ? "" : " (hidden)") + " at " + Nombre(t.position.x) + "," + Nombre(t.position.y);
        // The angle is rounded before the test, so 359.6° rounds to 360 and prints no rotation.
        if (Mathf.RoundToInt(t.eulerAngles.z) % 360 != 0)
        {
            ligne += " rot=" + Nombre(t.eulerAngles.z);
        }
        Image image = t.GetComponent<Image>();
        if (image)
        {
            // fill is printed only for a partly filled image, below 1.
            ligne += " sprite=" + (image.sprite ? image.sprite.name : "none") + " " + image.color + (image.enabled ? "" : " disabled") + (image.fillAmount < 1 ? " fill=" + Nombre(image.fillAmount) : "");
        }
        Text texte = t.GetComponent<Text>();
        if (texte)
        {
            ligne += " text=\"" + texte.text + "\"";
        }
        AudioSource son = t.GetComponent<AudioSource>();
        if (son)
        {
            ligne += " volume=" + Nombre(son.volume);
        }
        UIParticleSystem particules = t.GetComponent<UIParticleSystem>();
        if (particules)
        {
            ligne += particules.isPlaying ? " playing" : " stopped";
        }
        Toggle toggle = t.GetComponent<Toggle>();
        if (toggle)
        {
            ligne += " isOn=" + toggle.isOn;
        }
        Slider slider = t.GetComponent<Slider>();
        if (slider)
        {
            ligne += " value=" + Nombre(slider.value);
        }
        Console.WriteLine(ligne);
        foreach (Transform enfant in t)
        {
            // The tree is printed depth first, each child with its full path, so a printed path
            // can be passed straight back to show or to a click.
            Montrer(enfant, chemin + "/" + enfant.name);
        }
    }

    static string Nombre(float f)
    {
        // The format prints at most two decimals with no trailing zeros and a point as separator:
        // 3.14159 gives "3.14", 2.5 gives "2.5", 4 gives "4".
        return f.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
