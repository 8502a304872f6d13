// Stand-in for the Unity engine: objects, components, behaviours and coroutines, as far as the game
// calls them. Not Unity's code; written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string nom;
        internal bool detruit;

        public virtual string name { get { return nom; } set { nom = value; } }

        static bool Vivant(Object o) { return !ReferenceEquals(o, null) && !o.detruit; }

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object o) { return Vivant(o); }
        public static bool operator ==(Object a, Object b) { return Vivant(a) || Vivant(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Equals is a reference check, so a destroyed object's Equals(null) is false here, while
        /// Unity's Equals treats it as null, like ==.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class GameObject : Object
    {
        // Every object of the loaded scene, in creation order.
        internal static List<GameObject> tous = new List<GameObject>();
        internal List<Component> composants = new List<Component>();
        bool actif = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, unlike Unity, where a new GameObject outside
            // a canvas gets a plain Transform.
            transform = new RectTransform();
            Attacher(transform);
            tous.Add(this);
        }

        public bool activeSelf { get { return actif; } }
        public bool activeInHierarchy { get { return actif && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { actif = value; }

        void Attacher(Component c)
        {
            c.gameObject = this;
            composants.Add(c);
            if (c is MonoBehaviour m)
            {
                Engine.aReveiller.Add(m);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            // Awake and Start run at the next Engine.Tick, not inside AddComponent as in Unity,
            // which calls Awake at once on an active object.
            Attacher(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in composants)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        // The component whose type has this name, as the host names it in a click.
        public Component GetComponent(string type)
        {
            return composants.Find(c => c.GetType().Name == type);
        }

        internal void Detruire()
        {
            detruit = true;
            foreach (Component c in composants)
            {
                c.detruit = true;
            }
        }

        public static GameObject Find(string name)
        {
            // The whole name must match, so a path such as "Canvas/Panel" finds nothing here,
            // though Unity's Find follows such paths.
            return tous.Find(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return tous.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Lancer(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float secondes;
        public WaitForSeconds(float seconds) { secondes = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour proprietaire;
        internal IEnumerator routine;
        int frameAttente;
        float reprise;
        AsyncOperation operation;

        // Runs the routine to its next yield; true once it has ended.
        internal bool Avancer()
        {
            if (!routine.MoveNext())
            {
                return true;
            }
            frameAttente = Engine.frame;
            reprise = routine.Current is WaitForSeconds w ? Time.time + w.secondes : 0;
            operation = routine.Current as AsyncOperation;
            return false;
        }

        internal bool Prete()
        {
            return Engine.frame > frameAttente && Time.time >= reprise && (operation == null || operation.isDone);
        }
    }

    // As a Unity player does, the log goes to Player.log in persistentDataPath, not to the screen.
    public static class Debug
    {
        public static void Log(object message)
        {
            System.IO.File.AppendAllText(System.IO.Path.Combine(Application.persistentDataPath, "Player.log"), message + Environment.NewLine);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds no required component here, unlike Unity.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
