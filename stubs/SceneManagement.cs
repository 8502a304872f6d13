// Stand-in for the Unity engine: SceneManager. Scenes are not files here: the host registers, for
// each scene name, the code that builds it, and a load runs it once half a second has passed, as an
// asynchronous load takes a while and the loading panels show meanwhile.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return GameObject.tous.FindAll(g => g.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        const float Duree = 0.5f;
        static string aCharger;
        static float debut;
        static AsyncOperation operation;

        public static Scene GetActiveScene() { return active; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            aCharger = sceneName;
            debut = Time.time;
            operation = new AsyncOperation();
            return operation;
        }

        // The current scene's objects are destroyed, which ends their coroutines, then the new one
        // is built.
        internal static void Charger()
        {
            if (aCharger == null || Time.time < debut + Duree)
            {
                return;
            }
            string nom = aCharger;
            AsyncOperation op = operation;
            aCharger = null;
            foreach (GameObject g in GameObject.tous)
            {
                g.Detruire();
            }
            GameObject.tous.Clear();
            active = new Scene { name = nom };
            builders[nom]();
            op.isDone = true;
        }
    }
}
