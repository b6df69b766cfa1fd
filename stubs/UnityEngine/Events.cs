// Stand-in for UnityEngine.Events (not Unity): actions and events with 0 to 3 arguments; Invoke
// calls the listeners in the order they were added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary>
    /// Listeners can only be added in this stub. It has no RemoveListener or RemoveAllListeners,
    /// which Unity's UnityEvent provides, and it keeps no persistent listeners set in the
    /// Inspector.
    /// </summary>
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (var call in calls.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in calls.ToArray()) call(arg0);
        }
    }

    public class UnityEvent<T0, T1>
    {
        readonly List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();

        public void AddListener(UnityAction<T0, T1> call) => calls.Add(call);

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (var call in calls.ToArray()) call(arg0, arg1);
        }
    }

    public class UnityEvent<T0, T1, T2>
    {
        readonly List<UnityAction<T0, T1, T2>> calls = new List<UnityAction<T0, T1, T2>>();

        public void AddListener(UnityAction<T0, T1, T2> call) => calls.Add(call);

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (var call in calls.ToArray()) call(arg0, arg1, arg2);
        }
    }
}
