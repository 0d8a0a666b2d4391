// Stand-in for the Unity engine's UnityEngine.Object (not Unity's code): names, destruction that
// makes an object equal to null, Instantiate with references remapped inside the copy,
// DontDestroyOnLoad and FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;
        string nombre = string.Empty;

        public virtual string name { get { return nombre; } set { nombre = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.destruido;
            bool bNulo = b is null || b.destruido;
            if (aNulo || bNulo) return aNulo && bNulo;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destruido; }

        public override bool Equals(object o) { return ReferenceEquals(this, o); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Gives only the name here; Unity's Object.ToString puts the type's full name in
        /// parentheses after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.ProgramarDestruccion(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This stub marks the root of whatever object it is given as persistent. Unity's
            // DontDestroyOnLoad works only on root GameObjects or components on them, and only
            // warns when given a child.
            if (go) go.transform.root.gameObject.persistente = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> encontrados = new List<Component>();
            foreach (GameObject go in Engine.ObjetosEscena())
                if (go.activeInHierarchy)
                    foreach (Component c in go.componentes)
                        if (type.IsInstanceOfType(c)) encontrados.Add(c);
            Array lista = Array.CreateInstance(type, encontrados.Count);
            for (int i = 0; i < encontrados.Count; i++) lista.SetValue(encontrados[i], i);
            return (Object[])lista;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clonar(original, position, rotation);
        }

        // Copies the whole tree of a GameObject (or of a component's GameObject); references that
        // point inside the original tree point at the copies.
        static Object Clonar(Object original, Vector3 posicion, Quaternion rotacion)
        {
            if (!original) throw new ArgumentException("Instantiate: there is nothing to copy, the original is null or destroyed.");
            GameObject origen = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> mapa = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copia;
            using (Engine.SinCicloDeVida())
            {
                copia = CopiarArbol(origen, null, mapa);
                copia.name = origen.name + "(Clone)";
                foreach (KeyValuePair<object, object> par in mapa)
                    if (par.Key is Component c && !(c is Transform)) CopiarCampos(c, (Component)par.Value, mapa);
                copia.transform.position = posicion;
                copia.transform.rotation = rotacion;
            }
            Engine.Despertar(copia);
            if (original is GameObject) return copia;
            return (Object)mapa[original];
        }

        static GameObject CopiarArbol(GameObject origen, Transform padre, Dictionary<object, object> mapa)
        {
            GameObject copia = new GameObject(origen.name);
            copia.activo = origen.activo;
            mapa[origen] = copia;
            mapa[origen.transform] = copia.transform;
            if (padre != null) copia.transform.SetParent(padre, false);
            copia.transform.localPosition = origen.transform.localPosition;
            copia.transform.localRotation = origen.transform.localRotation;
            copia.transform.localScale = origen.transform.localScale;
            foreach (Component c in origen.componentes)
            {
                if (c is Transform) continue;
                Component nuevo = (Component)Activator.CreateInstance(c.GetType(), true);
                copia.Adjuntar(nuevo);
                mapa[c] = nuevo;
            }
            foreach (Transform hijo in origen.transform.hijos)
                CopiarArbol(hijo.gameObject, copia.transform, mapa);
            return copia;
        }

        static void CopiarCampos(Component origen, Component destino, Dictionary<object, object> mapa)
        {
            for (Type t = origen.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool delMotor = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serializado = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!delMotor && (!serializado || f.IsDefined(typeof(NonSerializedAttribute), false))) continue;
                    f.SetValue(destino, Reasignar(f.GetValue(origen), mapa));
                }
            }
        }

        static object Reasignar(object valor, Dictionary<object, object> mapa)
        {
            if (valor == null) return null;
            if (valor is Object o) return mapa.TryGetValue(o, out object copia) ? copia : o;
            if (valor is Array lista)
            {
                Array nueva = Array.CreateInstance(lista.GetType().GetElementType(), lista.Length);
                for (int i = 0; i < lista.Length; i++) nueva.SetValue(Reasignar(lista.GetValue(i), mapa), i);
                return nueva;
            }
            // A dictionary field gets a new dictionary with the same entries, and those entries
            // are not remapped. Unity does not serialize Dictionary fields, so its Instantiate
            // does not carry them over to the copy.
            if (valor is IDictionary d) return Activator.CreateInstance(valor.GetType(), d);
            if (valor is IList l && valor.GetType().IsGenericType)
            {
                IList nueva = (IList)Activator.CreateInstance(valor.GetType());
                foreach (object e in l) nueva.Add(Reasignar(e, mapa));
                return nueva;
            }
            // Any other reference, such as an instance of a [Serializable] class, is shared
            // between the original and the copy here. Unity's Instantiate gives the copy its own
            // instance of such a class.
            return valor;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type tipo;
        public RequireComponent(Type requiredComponent) { tipo = requiredComponent; }
    }
}

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The min and max given here are dropped. Unity's RangeAttribute keeps them in its public
        /// fields min and max.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
