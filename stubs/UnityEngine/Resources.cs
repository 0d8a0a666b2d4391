// Stand-in for the Unity engine's Resources (not Unity's code). The Resources folder X/Y is the
// text file X/Y.txt under Engine.ResourcesPath. After '#' comments, a header line
// "= GameObject | Componente.campo | Componente ..." names the asset type and the columns; each
// row gives the asset's name and then the values, set by reflection. A field whose type is a Unity
// asset (Sprite, AudioClip, ...) gets a blank placeholder with the name given. Art and sound are
// only those placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> carpetas = new Dictionary<string, List<Object>>();

        internal static void Vaciar() { carpetas.Clear(); }

        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            int barra = path.LastIndexOf('/');
            string carpeta = barra < 0 ? string.Empty : path.Substring(0, barra);
            string nombre = path.Substring(barra + 1);
            foreach (Object o in Carpeta(carpeta))
                if (o.name == nombre && o is T t) return t;
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> lista = new List<T>();
            foreach (Object o in Carpeta(path))
                if (o is T t) lista.Add(t);
            return lista.ToArray();
        }

        /// <summary>
        /// The body is empty, so nothing is freed and nothing is returned. Unity's
        /// UnloadUnusedAssets frees unreferenced assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        static List<Object> Carpeta(string carpeta)
        {
            if (carpetas.TryGetValue(carpeta, out List<Object> lista)) return lista;
            lista = new List<Object>();
            string fichero = Path.Combine(Engine.ResourcesPath, carpeta + ".txt");
            if (File.Exists(fichero))
                using (Engine.Assets()) Leer(File.ReadAllLines(fichero), lista);
            carpetas[carpeta] = lista;
            return lista;
        }

        static void Leer(string[] lineas, List<Object> lista)
        {
            string[] columnas = null;
            foreach (string bruta in lineas)
            {
                string linea = bruta.Trim();
                if (linea.Length == 0 || linea.StartsWith("#")) continue;
                if (linea.StartsWith("="))
                {
                    columnas = Celdas(linea.Substring(1));
                    continue;
                }
                string[] celdas = Celdas(linea);
                lista.Add(Crear(columnas, celdas));
            }
        }

        static string[] Celdas(string linea)
        {
            string[] celdas = linea.Split('|');
            for (int i = 0; i < celdas.Length; i++) celdas[i] = celdas[i].Trim();
            return celdas;
        }

        static Object Crear(string[] columnas, string[] celdas)
        {
            Type tipo = Tipo(columnas[0]);
            if (tipo != typeof(GameObject))
            {
                Object asset = (Object)Activator.CreateInstance(tipo, true);
                asset.name = celdas[0];
                return asset;
            }
            GameObject go = new GameObject(celdas[0]);
            for (int i = 1; i < columnas.Length; i++)
            {
                string[] partes = columnas[i].Split('.');
                Type tipoComponente = Tipo(partes[0]);
                Component c = go.GetComponent(tipoComponente) ?? go.AddComponent(tipoComponente);
                string valor = i < celdas.Length ? celdas[i] : string.Empty;
                if (partes.Length < 2 || valor.Length == 0) continue;
                FieldInfo campo = tipoComponente.GetField(partes[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (campo != null) campo.SetValue(c, Valor(campo.FieldType, valor));
                else tipoComponente.GetProperty(partes[1]).SetValue(c, Valor(tipoComponente.GetProperty(partes[1]).PropertyType, valor));
            }
            return go;
        }

        static object Valor(Type tipo, string valor)
        {
            if (typeof(Object).IsAssignableFrom(tipo))
            {
                Object asset = (Object)Activator.CreateInstance(tipo, true);
                asset.name = valor;
                return asset;
            }
            if (tipo.IsEnum) return Enum.Parse(tipo, valor);
            if (tipo == typeof(string)) return valor;
            return Convert.ChangeType(valor, tipo, CultureInfo.InvariantCulture);
        }

        static readonly Dictionary<string, Type> tipos = new Dictionary<string, Type>();

        static Type Tipo(string nombre)
        {
            if (tipos.TryGetValue(nombre, out Type encontrado)) return encontrado;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] todos;
                try { todos = a.GetTypes(); }
                catch (ReflectionTypeLoadException) { continue; }
                foreach (Type t in todos)
                    if (t.Name == nombre && typeof(Object).IsAssignableFrom(t)) return tipos[nombre] = t;
            }
            throw new ArgumentException("Resources: unknown type " + nombre);
        }
    }
}
