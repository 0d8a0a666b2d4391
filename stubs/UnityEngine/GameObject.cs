// Stand-in for the Unity engine's GameObject (not Unity's code): components, the active flags,
// AddComponent with [RequireComponent] and Awake, the GetComponent family and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true;
        internal bool esRecurso;
        internal bool persistente;
        internal readonly int orden;
        readonly Transform transformacion;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transformacion = new Transform();
            Adjuntar(transformacion);
            orden = Engine.Registrar(this);
        }

        public Transform transform { get { return transformacion; } }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformacion; t != null; t = t.parent)
                    if (!t.gameObject.activo) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activo == value) return;
            bool antes = activeInHierarchy;
            activo = value;
            bool ahora = activeInHierarchy;
            if (!antes && ahora) Engine.Despertar(this);
            if (antes && !ahora) Engine.AlDesactivar(this);
        }

        internal void Adjuntar(Component c)
        {
            c.go = this;
            componentes.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type tipo)
        {
            foreach (RequireComponent r in tipo.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.tipo) == null) AddComponent(r.tipo == typeof(Renderer) ? typeof(MeshRenderer) : r.tipo);
            Component c = (Component)Activator.CreateInstance(tipo, true);
            Adjuntar(c);
            // Only Awake is called here, not OnEnable as Unity does right after it.
            if (c is MonoBehaviour mb && activeInHierarchy) Engine.DespertarComponente(mb);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type tipo)
        {
            foreach (Component c in componentes)
                if (tipo.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] todos = GetComponentsInChildren<T>();
            return todos.Length > 0 ? todos[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> lista = new List<T>();
            Recoger(transformacion, lista);
            return lista.ToArray();
        }

        // The object itself is always searched; its children only when active.
        static void Recoger<T>(Transform t, List<T> lista)
        {
            foreach (Component c in t.gameObject.componentes)
                if (c is T x) lista.Add(x);
            foreach (Transform hijo in t.hijos)
                if (hijo.gameObject.activeInHierarchy) Recoger(hijo, lista);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in componentes.ToArray())
                if (c is MonoBehaviour mb) Engine.Llamar(mb, methodName);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go.transform; } }

        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        /// <summary>
        /// Internal here, while Unity's isActiveAndEnabled is public, so game code can't read it
        /// from this stub.
        /// </summary>
        internal bool isActiveAndEnabled { get { return enabled && go.activeInHierarchy; } }
    }
}
