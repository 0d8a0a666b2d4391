// Stand-in for the Unity engine's Application, SystemInfo, QualitySettings, Debug, Screen and
// PlayerPrefs (not Unity's code). PlayerPrefs are kept in a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage { Catalan, English, Spanish, Unknown }

    public enum NetworkReachability { NotReachable }

    public static class Application
    {
        // Set by the start program and the tests.
        public static string persistentDataPath = Path.GetTempPath();

        public static SystemLanguage systemLanguage
        {
            get
            {
                string idioma = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                if (idioma == "es") return SystemLanguage.Spanish;
                if (idioma == "ca") return SystemLanguage.Catalan;
                if (idioma == "en") return SystemLanguage.English;
                // Any culture other than Spanish, Catalan or English gives Unknown here, while
                // Unity reports many more languages.
                return SystemLanguage.Unknown;
            }
        }

        // This machine has no network.
        public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    public static class QualitySettings
    {
        public static int masterTextureLimit;
    }

    static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080 in this stub, while Unity reports the real screen or
        /// window size.
        /// </summary>
        internal const int width = 1920;
        internal const int height = 1080;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> valores = new Dictionary<string, string>();

        static string Fichero { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Recargar()
        {
            valores.Clear();
            if (!File.Exists(Fichero)) return;
            foreach (string linea in File.ReadAllLines(Fichero))
            {
                int tab = linea.IndexOf('\t');
                if (tab > 0) valores[linea.Substring(0, tab)] = linea.Substring(tab + 1);
            }
        }

        static void Guardar(string clave, string valor)
        {
            // Each setter rewrites the whole file at once, while Unity writes prefs on quit or on
            // PlayerPrefs.Save.
            valores[clave] = valor;
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lineas = new List<string>();
            foreach (KeyValuePair<string, string> par in valores) lineas.Add(par.Key + "\t" + par.Value);
            File.WriteAllLines(Fichero, lineas);
        }

        public static bool HasKey(string key) { return valores.ContainsKey(key); }

        public static void SetString(string key, string value) { Guardar(key, value); }

        public static void SetInt(string key, int value) { Guardar(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Guardar(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        public static string GetString(string key) { return valores.TryGetValue(key, out string v) ? v : string.Empty; }

        public static int GetInt(string key) { return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0; }

        public static float GetFloat(string key) { return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f; }
    }
}
