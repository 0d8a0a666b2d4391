// Stand-in for the Unity engine's Transform (not Unity's code): the hierarchy, position, scale
// and rotation, with a child following its parent.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        Vector3 posicionLocal = Vector3.zero;
        Quaternion rotacionLocal = Quaternion.identity;
        Vector3 escalaLocal = Vector3.one;

        public Transform parent
        {
            get { return padre; }
            set { SetParent(value, true); }
        }

        /// <summary>
        /// Internal here; Unity's root is public.
        /// </summary>
        internal Transform root
        {
            get
            {
                Transform t = this;
                while (t.padre != null) t = t.padre;
                return t;
            }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 esc = lossyScale;
            bool antes = go.activeInHierarchy;
            if (padre != null) padre.hijos.Remove(this);
            padre = p;
            if (p != null) p.hijos.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 e = padre == null ? Vector3.one : padre.lossyScale;
                escalaLocal = new Vector3(Dividir(esc.x, e.x), Dividir(esc.y, e.y), Dividir(esc.z, e.z));
            }
            bool ahora = go.activeInHierarchy;
            if (!antes && ahora) Engine.Despertar(go);
            if (antes && !ahora) Engine.AlDesactivar(go);
        }

        static float Dividir(float a, float b) { return b == 0f ? a : a / b; }

        public Vector3 localPosition { get { return posicionLocal; } set { posicionLocal = value; } }

        public Quaternion localRotation { get { return rotacionLocal; } set { rotacionLocal = value; } }

        public Vector3 localScale { get { return escalaLocal; } set { escalaLocal = value; } }

        /// <summary>
        /// Scales multiply per axis whatever the parents' rotation; Unity's public lossyScale takes
        /// rotation into account.
        /// </summary>
        internal Vector3 lossyScale
        {
            get { return padre == null ? escalaLocal : Vector3.Scale(padre.lossyScale, escalaLocal); }
        }

        public Vector3 position
        {
            get { return padre == null ? posicionLocal : padre.TransformPoint(posicionLocal); }
            set { posicionLocal = padre == null ? value : padre.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return padre == null ? rotacionLocal : padre.rotation * rotacionLocal; }
            set { rotacionLocal = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
        }

        public Vector3 localEulerAngles { get { return rotacionLocal.eulerAngles; } set { rotacionLocal = Quaternion.Euler(value); } }

        public void Rotate(Vector3 eulers) { rotacionLocal = rotacionLocal * Quaternion.Euler(eulers); }

        internal Vector3 TransformPoint(Vector3 p)
        {
            return position + rotation * Vector3.Scale(lossyScale, p);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 e = lossyScale;
            return new Vector3(Dividir(local.x, e.x), Dividir(local.y, e.y), Dividir(local.z, e.z));
        }
    }
}
