// The stand-in's own small API (no Unity counterpart): the clock that the start program and the
// tests drive. It keeps the scene's objects, calls Awake, Start, FixedUpdate and Update by name,
// runs Invoke, coroutines, tweens, delayed destroys and scene loads in Unity's order, and builds
// each scene with the builder the host registered for its name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // One frame lasts one FixedUpdate step.
        const float Frame = 0.02f;

        static readonly List<GameObject> escena = new List<GameObject>();
        static readonly Dictionary<string, Action> constructores = new Dictionary<string, Action>();
        static readonly List<Invocacion> invocaciones = new List<Invocacion>();
        static readonly List<Rutina> rutinas = new List<Rutina>();
        static readonly List<Destruccion> destrucciones = new List<Destruccion>();
        static readonly List<Tween> tweens = new List<Tween>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static int contadorObjetos;
        static int recursos;
        static int sinCiclo;
        static string escenaPendiente;

        // Exceptions thrown by the game's code: logged as Unity does, and kept for the tests.
        public static readonly List<Exception> Errors = new List<Exception>();

        static long FrameCount;

        static double Time { get { return FrameCount * (double)Frame; } }

        internal static string ActiveScene { get; private set; } = string.Empty;

        internal static readonly string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        // A clean engine whose saved data (PlayerPrefs, persistentDataPath) lives in the folder given.
        public static void Reset(string persistentDataPath)
        {
            foreach (GameObject go in escena.ToArray()) MarcarDestruido(go);
            escena.Clear();
            constructores.Clear();
            invocaciones.Clear();
            rutinas.Clear();
            destrucciones.Clear();
            tweens.Clear();
            recursos = 0;
            sinCiclo = 0;
            escenaPendiente = null;
            ActiveScene = string.Empty;
            FrameCount = 0;
            Errors.Clear();
            Resources.Vaciar();
            Input.Soltar();
            Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Recargar();
            QualitySettings.masterTextureLimit = 0;
        }

        public static void RegisterScene(string name, Action builder) { constructores[name] = builder; }

        // Objects created inside this scope are prefabs: out of the scene, no lifecycle.
        public static IDisposable Assets() { recursos++; return new Ambito(() => recursos--); }

        public static IEnumerable<GameObject> SceneObjects { get { return escena.ToArray(); } }

        // Runs frames until the clock has moved on by the given seconds.
        public static void Run(float seconds)
        {
            long frames = (long)Math.Round(seconds / Frame);
            for (long i = 0; i < frames; i++) Step();
        }

        // One frame, in Unity's order.
        public static void Step()
        {
            FrameCount++;
            Input.NuevoFrame();
            foreach (MonoBehaviour mb in Activos())
                if (!mb.iniciado && mb.isActiveAndEnabled && !mb.destruido)
                {
                    mb.iniciado = true;
                    Llamar(mb, "Start");
                }
            // FixedUpdate runs exactly once per Step, unlike Unity, where it runs as many times as
            // the elapsed time holds fixed steps, which can be zero or more.
            foreach (MonoBehaviour mb in Activos())
                if (mb.iniciado && mb.isActiveAndEnabled && !mb.destruido) Llamar(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in Activos())
                if (mb.iniciado && mb.isActiveAndEnabled && !mb.destruido) Llamar(mb, "Update");
            foreach (Invocacion inv in invocaciones.ToArray())
            {
                if (inv.momento > Time + 1e-9 || !invocaciones.Contains(inv)) continue;
                invocaciones.Remove(inv);
                if (!inv.dueño.destruido) Llamar(inv.dueño, inv.metodo);
            }
            foreach (Rutina r in rutinas.ToArray())
                if (rutinas.Contains(r) && r.frame < FrameCount && r.hasta <= Time + 1e-9) Avanzar(r);
            foreach (Tween t in tweens.ToArray()) t.Avanzar();
            foreach (Destruccion d in destrucciones.ToArray())
                if (d.momento <= Time + 1e-9)
                {
                    destrucciones.Remove(d);
                    Destruir(d.objeto);
                }
            if (escenaPendiente != null) CargarEscena();
        }

        static List<MonoBehaviour> Activos()
        {
            List<MonoBehaviour> lista = new List<MonoBehaviour>();
            foreach (GameObject go in escena.ToArray())
                if (!go.destruido && go.activeInHierarchy)
                    foreach (Component c in go.componentes)
                        if (c is MonoBehaviour mb) lista.Add(mb);
            return lista;
        }

        internal static int Registrar(GameObject go)
        {
            if (recursos > 0) go.esRecurso = true;
            else escena.Add(go);
            return ++contadorObjetos;
        }

        internal static IEnumerable<GameObject> ObjetosEscena() { return escena.ToArray(); }

        internal static IDisposable SinCicloDeVida() { sinCiclo++; return new Ambito(() => sinCiclo--); }

        internal static void Cargar(string nombre)
        {
            // A name with no registered builder throws here, whereas Unity only logs an error and
            // loads nothing.
            if (!constructores.ContainsKey(nombre)) throw new ArgumentException("Scene '" + nombre + "' couldn't be loaded: no builder registered.");
            escenaPendiente = nombre;
        }

        static void CargarEscena()
        {
            string nombre = escenaPendiente;
            escenaPendiente = null;
            foreach (GameObject go in escena.ToArray())
                if (!go.destruido && go.transform.parent == null && !go.persistente) Destruir(go);
            ActiveScene = nombre;
            List<GameObject> nuevos;
            int antes = escena.Count;
            using (SinCicloDeVida()) constructores[nombre]();
            nuevos = escena.GetRange(antes, escena.Count - antes);
            foreach (GameObject go in nuevos)
                if (!go.destruido && go.activeInHierarchy)
                    foreach (Component c in go.componentes.ToArray())
                        if (c is MonoBehaviour mb) DespertarComponente(mb);
        }

        // Calls Awake on every behaviour of an object tree that has become active; its Animators
        // start again from their defaults, as in Unity.
        internal static void Despertar(GameObject raiz)
        {
            if (raiz.esRecurso || sinCiclo > 0 || !raiz.activeInHierarchy) return;
            foreach (Animator a in raiz.GetComponentsInChildren<Animator>()) a.Reiniciar();
            foreach (MonoBehaviour mb in raiz.GetComponentsInChildren<MonoBehaviour>()) DespertarComponente(mb);
        }

        internal static void DespertarComponente(MonoBehaviour mb)
        {
            // Only Awake is called; OnEnable is never called in this stub, unlike Unity, which
            // calls it right after Awake and each time the behaviour becomes active and enabled.
            if (mb.despierto || mb.go.esRecurso || sinCiclo > 0 || mb.destruido) return;
            mb.despierto = true;
            Llamar(mb, "Awake");
        }

        // A deactivated object stops its coroutines, as in Unity.
        internal static void AlDesactivar(GameObject go)
        {
            // OnDisable is not called on the behaviours here, unlike Unity.
            rutinas.RemoveAll(r => r.dueño.destruido || !r.dueño.go.activeInHierarchy);
        }

        // Whether the object is being built: in a scene that loads, or a prefab.
        internal static bool Montando(GameObject go) { return sinCiclo > 0 || go.esRecurso; }

        // Calls a parameterless method by name, private or public; an IEnumerator result runs as
        // a coroutine. Exceptions are logged and kept, as Unity logs them and goes on.
        internal static bool Llamar(MonoBehaviour mb, string nombre)
        {
            MethodInfo m = Metodo(mb.GetType(), nombre);
            if (m == null) return false;
            try
            {
                object resultado = m.Invoke(mb, null);
                if (resultado is IEnumerator e) IniciarRutina(mb, e);
            }
            catch (TargetInvocationException ex)
            {
                Errors.Add(ex.InnerException);
                Console.Error.WriteLine(ex.InnerException);
            }
            return true;
        }

        static MethodInfo Metodo(Type tipo, string nombre)
        {
            if (metodos.TryGetValue((tipo, nombre), out MethodInfo m)) return m;
            for (Type t = tipo; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo candidato in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidato.Name == nombre && candidato.GetParameters().Length == 0) { m = candidato; break; }
            metodos[(tipo, nombre)] = m;
            return m;
        }

        internal static void ProgramarInvoke(MonoBehaviour mb, string metodo, float segundos)
        {
            invocaciones.Add(new Invocacion { dueño = mb, metodo = metodo, momento = Time + segundos });
        }

        internal static void IniciarRutina(MonoBehaviour mb, IEnumerator e)
        {
            if (!mb.go.activeInHierarchy)
            {
                Console.Error.WriteLine("StartCoroutine on '" + mb.name + "': its object is inactive, so nothing runs.");
                return;
            }
            Rutina r = new Rutina { dueño = mb };
            r.pila.Push(e);
            rutinas.Add(r);
            Avanzar(r);
        }

        static void Avanzar(Rutina r)
        {
            while (r.pila.Count > 0)
            {
                IEnumerator actual = r.pila.Peek();
                bool sigue;
                try { sigue = actual.MoveNext(); }
                catch (Exception ex)
                {
                    Errors.Add(ex);
                    Console.Error.WriteLine(ex);
                    break;
                }
                if (!sigue) { r.pila.Pop(); continue; }
                object y = actual.Current;
                if (y is IEnumerator anidada) { r.pila.Push(anidada); continue; }
                // Any yielded value other than an IEnumerator or a WaitForSeconds, such as
                // WaitUntil or WaitForEndOfFrame, only waits until the next frame here, unlike
                // Unity, where each of these has its own rule for when the coroutine resumes.
                r.frame = FrameCount;
                r.hasta = y is WaitForSeconds w ? Time + w.segundos : 0;
                return;
            }
            rutinas.Remove(r);
        }

        internal static void ProgramarDestruccion(Object obj, float t)
        {
            destrucciones.Add(new Destruccion { objeto = obj, momento = Time + t });
        }

        internal static void Destruir(Object obj)
        {
            if (obj.destruido) return;
            if (obj is GameObject go)
            {
                if (go.transform.padre != null) go.transform.padre.hijos.Remove(go.transform);
                MarcarDestruido(go);
            }
            else if (obj is Component c)
            {
                c.go.componentes.Remove(c);
                c.destruido = true;
            }
            else obj.destruido = true;
            // No OnDisable or OnDestroy is called on the destroyed behaviours, unlike Unity.
            invocaciones.RemoveAll(i => i.dueño.destruido);
            rutinas.RemoveAll(r => r.dueño.destruido);
            tweens.RemoveAll(t => t.objeto.destruido);
        }

        static void MarcarDestruido(GameObject go)
        {
            go.destruido = true;
            escena.Remove(go);
            foreach (Component c in go.componentes) c.destruido = true;
            foreach (Transform hijo in go.transform.hijos.ToArray()) MarcarDestruido(hijo.gameObject);
        }

        internal static void AgregarTween(GameObject go, bool escala, Vector3 destino, float duracion)
        {
            tweens.RemoveAll(t => t.objeto == go && t.escala == escala);
            tweens.Add(new Tween { objeto = go, escala = escala, destino = destino, duracion = duracion,
                origen = escala ? go.transform.localScale : go.transform.position });
        }

        sealed class Tween
        {
            public GameObject objeto;
            public bool escala;
            public Vector3 origen, destino;
            public float duracion;
            float transcurrido;

            // Linear over its time while the object is active; it ends exactly on the target.
            public void Avanzar()
            {
                if (!objeto.activeInHierarchy) return;
                transcurrido += Frame;
                bool fin = transcurrido >= duracion - 1e-5f;
                Vector3 v = fin ? destino : Vector3.Lerp(origen, destino, transcurrido / duracion);
                if (escala) objeto.transform.localScale = v;
                else objeto.transform.position = v;
                if (fin) tweens.Remove(this);
            }
        }

        sealed class Invocacion
        {
            public MonoBehaviour dueño;
            public string metodo;
            public double momento;
        }

        sealed class Rutina
        {
            public MonoBehaviour dueño;
            public readonly Stack<IEnumerator> pila = new Stack<IEnumerator>();
            public long frame;
            public double hasta;
        }

        sealed class Destruccion
        {
            public Object objeto;
            public double momento;
        }

        sealed class Ambito : IDisposable
        {
            readonly Action alSalir;
            public Ambito(Action a) { alSalir = a; }
            public void Dispose() { alSalir(); }
        }
    }
}
