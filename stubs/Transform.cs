// Stand-in for the Unity engine: Transform and RectTransform. Local position, rotation and scale
// are kept; world values are composed with the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform parentCourant;
        internal List<Transform> enfants = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return parentCourant; }
            set { SetParent(value); }
        }

        // The world position, rotation and scale stay as they are, as Unity does by default.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 echelle = lossyScale;
            if (parentCourant != null)
            {
                parentCourant.enfants.Remove(this);
            }
            parentCourant = p;
            if (p != null)
            {
                p.enfants.Add(this);
            }
            position = pos;
            rotation = rot;
            localScale = Diviser(echelle, p == null ? Vector3.one : p.lossyScale);
        }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Multiplier(parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Multiplier(parent.lossyScale, localPosition); }
            set { localPosition = parent == null ? value : Diviser(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }

        /// <summary>
        /// Without a parent this stub does nothing, unlike Unity, which moves a root object to the
        /// front of its scene's root order.
        /// </summary>
        public void SetAsFirstSibling()
        {
            if (parent != null)
            {
                parent.enfants.Remove(this);
                parent.enfants.Insert(0, this);
            }
        }

        // A name, or a path such as "a/b", among the children, active or not.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string partie in n.Split('/'))
            {
                t = t.enfants.Find(e => e.name == partie);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return enfants.ToArray().GetEnumerator();
        }

        static Vector3 Multiplier(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        // A scale of 0 on an axis (the map flattens z) leaves that local coordinate at 0.
        static Vector3 Diviser(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        /// <summary>
        /// This rect is centred on the pivot and sized by sizeDelta alone, and anchoredPosition is
        /// the local position itself; in Unity both also depend on the anchors and the pivot.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
