// Stand-in for Unity's MonoBehaviour (UnityEngine): game script base; lifecycle, Invoke and coroutines are run by Host's frame loop.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Script base that passes Invoke calls to Host and coroutines to Coroutine, so timed calls run
    /// only as Host's frame loop advances; a coroutine started by name keeps that name for
    /// StopCoroutine(string).
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;

        public bool useGUILayout { get; set; } = true;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Host.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Host.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Host.IsInvoking(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName, value != null ? 1 : 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = Messages.Invoke(this, m, value) as IEnumerator;
            if (routine == null) return null;
            return Coroutine.Start(this, routine, methodName);
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public void StopCoroutine(string methodName) { Coroutine.Stop(this, methodName); }
        public void StopCoroutine(IEnumerator routine) { Coroutine.Stop(this, routine); }
        public void StopCoroutine(Coroutine routine) { routine?.Finish(); }
        public void StopAllCoroutines() { Coroutine.Stop(this, (string)null); }
    }
}
