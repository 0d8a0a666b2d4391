// Stand-in for the Unity engine's Input, Camera and Physics2D point test (not Unity's code). The
// host sets the pointer with Input.SetMouse; the camera is orthographic over a fixed screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool pulsado, pulsadoAntes, bajada, subida;
        static readonly List<Touch> toques = new List<Touch>();

        public static Vector3 mousePosition { get; private set; }

        // The host's side: the pointer's screen position and whether button 0 is held.
        public static void SetMouse(Vector3 screenPosition, bool held)
        {
            mousePosition = screenPosition;
            pulsado = held;
        }

        internal static void Soltar()
        {
            pulsado = pulsadoAntes = bajada = subida = false;
            toques.Clear();
        }

        internal static void NuevoFrame()
        {
            bajada = pulsado && !pulsadoAntes;
            subida = !pulsado && pulsadoAntes;
            pulsadoAntes = pulsado;
        }

        /// <summary>
        /// Any button but 0 always reads as not held, unlike Unity, where 1 and 2 report the right
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && pulsado; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && bajada; }

        public static int touchCount { get { return toques.Count; } }

        public static Touch GetTouch(int index) { return toques[index]; }
    }

    public class Camera : Behaviour
    {
        // Half the screen's height in world units.
        const float orthographicSize = 5f;

        // The first active, enabled camera of the scene.
        public static Camera main
        {
            get
            {
                // Unity instead returns the first enabled camera tagged MainCamera; no tag is
                // checked here.
                foreach (GameObject go in Engine.ObjetosEscena())
                    if (go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float Escala { get { return orthographicSize / (Screen.height / 2f); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The camera's rotation is ignored in both conversions, unlike Unity.
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * Escala, c.y + (p.y - Screen.height / 2f) * Escala, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / Escala + Screen.width / 2f, (p.y - c.y) / Escala + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Contiene(Vector2 p) { return false; }

        public bool OverlapPoint(Vector2 point) { return enabled && gameObject.activeInHierarchy && Contiene(point); }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override bool Contiene(Vector2 p)
        {
            // No offset or rotation is applied, unlike Unity's BoxCollider2D, whose offset moves
            // the box and whose rotation turns it.
            Vector3 centro = transform.position;
            Vector3 e = transform.lossyScale;
            return System.Math.Abs(p.x - centro.x) <= System.Math.Abs(size.x * e.x) / 2f && System.Math.Abs(p.y - centro.y) <= System.Math.Abs(size.y * e.y) / 2f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Contiene(Vector2 p)
        {
            Vector3 centro = transform.position;
            Vector3 e = transform.lossyScale;
            float r = radius * System.Math.Max(System.Math.Abs(e.x), System.Math.Abs(e.y));
            return (p - (Vector2)centro).magnitude <= r;
        }
    }

    public static class Physics2D
    {
        // The enabled collider of an active object under the point, nearest to the camera first
        // (lowest z; among equals, the one made last).
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D elegido = null;
            foreach (GameObject go in Engine.ObjetosEscena())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.componentes)
                    if (c is Collider2D col && col.OverlapPoint(point)
                        && (elegido == null || go.transform.position.z <= elegido.transform.position.z))
                        elegido = col;
            }
            return elegido;
        }
    }
}
