// Stand-in for the Unity engine (not Unity's code): Transform with a parent hierarchy in world space.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 scale = new Vector3(1f, 1f, 1f);

        public Vector3 localPosition
        {
            get { return localPos; }
            set { localPos = value; }
        }

        internal Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        internal Vector3 lossyScale
        {
            get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return localPos;
                }
                Transform p = parentTransform;
                return p.position + p.rotation * Vector3.Scale(p.lossyScale, localPos);
            }
            set
            {
                if (parentTransform == null)
                {
                    localPos = value;
                    return;
                }
                Transform p = parentTransform;
                localPos = Vector3.Divide(Quaternion.Inverse(p.rotation) * (value - p.position), p.lossyScale);
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : Quaternion.Mul(parentTransform.rotation, localRot); }
            set { localRot = parentTransform == null ? value : Quaternion.Mul(Quaternion.Inverse(parentTransform.rotation), value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 right
        {
            get { return rotation * new Vector3(1f, 0f, 0f); }
            // Only the x and y of value are used, as an angle about z. Unity turns the x axis
            // fully onto value, z included.
            set { rotation = Quaternion.AngleAxis(Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg, Vector3.forward); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        internal Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            for (Transform t = parent; t != null; t = t.parentTransform)
            {
                if (t == this)
                {
                    return;
                }
            }
            Vector3 pos = position, lossy = lossyScale;
            Quaternion rot = rotation;
            Attach(parent);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                scale = parent == null ? lossy : Vector3.Divide(lossy, parent.lossyScale);
            }
            if (parent != null && parent.gameObject.isAsset)
            {
                MarkAsset(this);
            }
            if (gameObject.activeInHierarchy)
            {
                Engine.Activated(gameObject);
            }
            else
            {
                Engine.Deactivated(gameObject);
            }
        }

        // Re-links the hierarchy, keeping the local values.
        internal void Attach(Transform parent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        static void MarkAsset(Transform t)
        {
            t.gameObject.isAsset = true;
            foreach (Transform c in t.children)
            {
                MarkAsset(c);
            }
        }

        // Direct child by name (inactive ones included); "a/b" walks down.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.gameObject.objectName == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            localRot = Quaternion.Mul(localRot, Quaternion.Euler(eulerAngles)).Normalized();
        }

        // Along the object's own axes; scale ignored.
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }
    }

    /// <summary>
    /// Adds nothing to Transform. Unity's RectTransform carries anchors, pivot and size.
    /// </summary>
    public class RectTransform : Transform
    {
    }
}
