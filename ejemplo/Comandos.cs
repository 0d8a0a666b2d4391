using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Ejemplo
{
    // Las órdenes que el arranque lee: lo que hace un jugador con el dedo, y mirar la pantalla.
    public static class Comandos
    {
        // Lo que corre el reloj tras cada orden.
        public const float Pausa = 0.1f;

        public static string Ejecutar(string linea)
        {
            string[] partes = linea.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (partes[0])
            {
                case "tocar": Tocar(Buscar(partes[1])); break;
                case "arrastrar": Arrastrar(Buscar(partes[1]), Visible(Buscar(partes[2])).transform.position); break;
                case "ajustar": Ajustar(Buscar(partes[1]), float.Parse(partes[2], CultureInfo.InvariantCulture)); break;
                case "esperar": Engine.Run(float.Parse(partes[1], CultureInfo.InvariantCulture)); return string.Empty;
                case "ver": return Ver();
                default: throw new ArgumentException("orden desconocida: " + partes[0]);
            }
            Engine.Run(Pausa);
            return string.Empty;
        }

        // Un objeto activo por su nombre, o por su ruta (Padre/Hijo); entre varios del mismo
        // nombre, el único que se puede tocar.
        public static GameObject Buscar(string nombre)
        {
            List<GameObject> encontrados = Engine.SceneObjects
                .Where(go => go.activeInHierarchy && (go.name == nombre || Ruta(go).EndsWith("/" + nombre))).ToList();
            if (encontrados.Count > 1)
                encontrados = encontrados.Where(go => Escenas.ManejadorDe(go) != null || go.GetComponent<Collider2D>() is Collider2D c && c.enabled).ToList();
            if (encontrados.Count == 1) return encontrados[0];
            if (encontrados.Count == 0) throw new ArgumentException("no hay ningún objeto activo " + nombre);
            throw new ArgumentException(nombre + " es ambiguo: " + string.Join(", ", encontrados.Select(Ruta)));
        }

        static string Ruta(GameObject go)
        {
            return go.transform.parent == null ? "/" + go.name : Ruta(go.transform.parent.gameObject) + "/" + go.name;
        }

        static Vector3 Pantalla(Vector3 mundo) { return Camera.main.WorldToScreenPoint(mundo); }

        // Un jugador no puede tocar lo que no ve: un objeto que ver muestra oculto no se toca.
        static GameObject Visible(GameObject objeto)
        {
            if (Oculto(objeto)) throw new ArgumentException(objeto.name + " está oculto: no se puede tocar");
            return objeto;
        }

        // Un control de interfaz llama a su manejador; lo demás se pulsa en su posición y se suelta.
        public static void Tocar(GameObject objeto)
        {
            Visible(objeto);
            Action manejador = Escenas.ManejadorDe(objeto);
            if (manejador != null)
            {
                manejador();
                return;
            }
            Vector3 p = Pantalla(objeto.transform.position);
            Input.SetMouse(p, true);
            Engine.Step();
            Input.SetMouse(p, false);
            Engine.Step();
        }

        // Pulsa sobre el objeto, lo lleva hasta el destino en unos fotogramas y suelta.
        public static void Arrastrar(GameObject objeto, Vector3 destino)
        {
            Vector3 desde = Pantalla(Visible(objeto).transform.position), hasta = Pantalla(destino);
            Input.SetMouse(desde, true);
            Engine.Step();
            for (int i = 1; i <= 10; i++)
            {
                Input.SetMouse(Vector3.Lerp(desde, hasta, i / 10f), true);
                Engine.Step();
            }
            Input.SetMouse(hasta, false);
            Engine.Step();
        }

        public static void Ajustar(GameObject control, float valor)
        {
            if (control.GetComponent<Slider>() is Slider s) s.value = valor;
            else control.GetComponent<Toggle>().isOn = valor != 0f;
            Escenas.ManejadorDe(control)?.Invoke();
        }

        // La escena y cada objeto activo que muestra algo.
        public static string Ver()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("escena " + SceneManager.GetActiveScene().name);
            foreach (GameObject go in Engine.SceneObjects)
            {
                if (!go.activeInHierarchy) continue;
                string linea = Describir(go);
                if (linea.Length > 0)
                    sb.AppendLine("  " + go.name + " " + go.transform.position + linea + (Oculto(go) ? " (oculto)" : string.Empty));
            }
            return sb.ToString();
        }

        static string Describir(GameObject go)
        {
            StringBuilder sb = new StringBuilder();
            if (go.GetComponent<TMP_Text>() is TMP_Text t && t.enabled && t.text.Length > 0) sb.Append(" \"" + t.text + "\"");
            if (go.GetComponent<TextMesh>() is TextMesh tm) sb.Append(" \"" + tm.text + "\"");
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sr && sr.enabled && sr.sprite != null && sr.color.a > 0f && !Oculto(go)) sb.Append(" [" + sr.sprite.name + "]");
            if (go.GetComponent<Image>() is Image im && im.enabled && im.sprite != null && !Oculto(go)) sb.Append(" [" + im.sprite.name + "]");
            if (go.GetComponent<Slider>() is Slider s) sb.Append(" valor=" + s.value.ToString(CultureInfo.InvariantCulture));
            if (go.GetComponent<Toggle>() is Toggle tg) sb.Append(" marcado=" + (tg.isOn ? "si" : "no"));
            if (sb.Length == 0 && (go.GetComponent<Collider2D>() is Collider2D c && c.enabled || Escenas.ManejadorDe(go) != null)) sb.Append(" (se toca)");
            return sb.ToString();
        }

        // Oculto por su animación: el suyo o el de un padre dice desaparecer o esconder, o un padre
        // dice cerrar (el panel de ajustes).
        static bool Oculto(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                Animator a = t.GetComponent<Animator>();
                if (a == null) continue;
                if (a.GetBool("desaparecer") || a.GetBool("esconder") || (t != go.transform && a.GetBool("cerrar"))) return true;
            }
            return false;
        }
    }
}
