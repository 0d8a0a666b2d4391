// Stand-in for the Unity engine's MonoBehaviour (not Unity's code): Invoke and coroutines run on
// the stand-in's clock (Engine); Awake, Start, Update and FixedUpdate are called by name.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool despierto;
        internal bool iniciado;

        public void Invoke(string methodName, float time) { Engine.ProgramarInvoke(this, methodName, time); }

        public void StartCoroutine(IEnumerator routine) { Engine.IniciarRutina(this, routine); }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds) { segundos = seconds; }
    }
}
