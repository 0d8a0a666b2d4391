using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Ejemplo
{
    // El papel del anfitrión: registra en el motor cómo se construye cada escena, y da las piezas
    // con que se montan (objetos, textos, botones) y los controles de interfaz con su manejador.
    public static class Escenas
    {
        static readonly Dictionary<GameObject, Action> manejadores = new Dictionary<GameObject, Action>();

        public static void Registrar()
        {
            manejadores.Clear();
            Engine.RegisterScene("Portada", EscenaPortada.Construir);
            Engine.RegisterScene("Puzzles", EscenaPuzzles.Construir);
            Engine.RegisterScene("Tutorial1", EscenaPuzzles.ConstruirTutorial);
            Engine.RegisterScene("Memorias", EscenaMemorias.Construir);
            Engine.RegisterScene("Logicas", EscenaLogicas.Construir);
        }

        // El manejador que la escena da a un control de interfaz (botón, deslizador o casilla).
        public static void Manejador(GameObject control, Action accion) { manejadores[control] = accion; }

        public static Action ManejadorDe(GameObject control)
        {
            return manejadores.TryGetValue(control, out Action a) && control ? a : null;
        }

        // Un objeto colgado de padre, a la distancia dada de él.
        public static GameObject Objeto(string nombre, GameObject padre, float x, float y, float z = 0f)
        {
            GameObject go = new GameObject(nombre);
            if (padre != null) go.transform.SetParent(padre.transform, false);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        public static Sprite Dibujo(string nombre) { return new Sprite { name = nombre }; }

        public static AudioClip Sonido(string nombre) { return new AudioClip { name = nombre }; }

        public static SpriteRenderer Imagen(GameObject go, string dibujo)
        {
            SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
            sr.sprite = Dibujo(dibujo);
            return sr;
        }

        // Un botón que se toca: su dibujo, su collider y el Animator con que aparece y desaparece.
        public static GameObject Boton(string nombre, GameObject padre, float x, float y, float z = 0f, float tamaño = 1.6f)
        {
            GameObject go = Objeto(nombre, padre, x, y, z);
            Imagen(go, nombre);
            go.AddComponent<BoxCollider2D>().size = new Vector2(tamaño, tamaño);
            go.AddComponent<Animator>();
            return go;
        }

        // Un sonido de efecto con su control de volumen.
        public static AudioSource Efecto(GameObject go, string clip, bool fx = true)
        {
            AudioSource a = go.AddComponent<AudioSource>();
            a.clip = clip == null ? null : Sonido(clip);
            go.AddComponent<Volumen>().FX = fx;
            return a;
        }

        public static TextMeshPro Texto(string nombre, GameObject padre, float x, float y, string texto, float z = 0f)
        {
            TextMeshPro t = Objeto(nombre, padre, x, y, z).AddComponent<TextMeshPro>();
            t.text = texto;
            return t;
        }

        // Un texto en los tres idiomas.
        public static GameObject Rotulo(string nombre, GameObject padre, float x, float y, string es, string ca, string en, float z = 0f)
        {
            GameObject go = Texto(nombre, padre, x, y, es, z).gameObject;
            Idioma idioma = go.AddComponent<Idioma>();
            idioma.Spanish = es;
            idioma.Catalan = ca;
            idioma.English = en;
            return go;
        }

        public static GameObject Camara(out GameObject interfaz)
        {
            GameObject camara = Objeto("Camara", null, 0f, 0f, -10f);
            camara.AddComponent<Camera>();
            interfaz = Objeto("Interfaz", camara, 0f, 0f, 10f);
            return camara;
        }
    }
}
