// Stand-in for the Unity engine: the frame loop that a host drives. Each tick sets Time, loads a
// scene asked for earlier, calls Awake then Start on the components added since (once their object
// is active; a Start that is a coroutine runs as one), Update on the active ones, and resumes the
// coroutines that are due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<MonoBehaviour> aReveiller = new List<MonoBehaviour>();
        static List<MonoBehaviour> demarres = new List<MonoBehaviour>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;

        public static void Tick(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            SceneManagement.SceneManager.Charger();

            aReveiller.RemoveAll(m => !m);
            demarres.RemoveAll(m => !m);
            coroutines.RemoveAll(c => !c.proprietaire);

            // An object that an earlier Awake hides waits until it is shown again.
            List<MonoBehaviour> prets = new List<MonoBehaviour>();
            foreach (MonoBehaviour m in aReveiller.ToArray())
            {
                if (m.gameObject.activeInHierarchy)
                {
                    aReveiller.Remove(m);
                    prets.Add(m);
                    Appeler(m, "Awake");
                }
            }
            foreach (MonoBehaviour m in prets)
            {
                Appeler(m, "Start");
                demarres.Add(m);
            }
            foreach (MonoBehaviour m in demarres.ToArray())
            {
                if (m && m.enabled && m.gameObject.activeInHierarchy)
                {
                    Appeler(m, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.proprietaire && c.Prete() && Proteger(c.Avancer))
                {
                    coroutines.Remove(c);
                }
            }
            Input.FinDeFrame();
        }

        internal static Coroutine Lancer(MonoBehaviour proprietaire, IEnumerator routine)
        {
            Coroutine c = new Coroutine { proprietaire = proprietaire, routine = routine };
            if (!c.Avancer())
            {
                coroutines.Add(c);
            }
            return c;
        }

        static void Appeler(MonoBehaviour m, string methode)
        {
            MethodInfo info = m.GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (info != null && m)
            {
                Proteger(() => { if (info.Invoke(m, null) is IEnumerator routine) m.StartCoroutine(routine); return false; });
            }
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static bool Proteger(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Debug.Log(e.InnerException ?? e);
                return true;
            }
        }
    }
}
