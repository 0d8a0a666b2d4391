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

        public void CancelInvoke() { Engine.CancelarInvoke(this, null); }

        public void CancelInvoke(string methodName) { Engine.CancelarInvoke(this, methodName); }

        public bool IsInvoking(string methodName) { return Engine.Invocando(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.IniciarRutina(this, routine); }

        public void StopCoroutine(Coroutine routine) { Engine.PararRutina(this, routine); }

        public void StopAllCoroutines() { Engine.PararRutina(this, null); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool terminada;
    }
}
