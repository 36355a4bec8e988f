// Stand-in for UnityEngine.Events: the UnityAction delegates and UnityEvent with runtime listeners.
// Listeners live in a private non-serialized list, so Instantiate never shares them with the clone.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized]
		private List<Delegate> listeners;

		private List<Delegate> Listeners => listeners ??= new List<Delegate>();

		protected void Add(Delegate listener) => Listeners.Add(listener);

		protected void Remove(Delegate listener) => Listeners.RemoveAll(l => l.Equals(listener));

		public void RemoveAllListeners() => Listeners.Clear();

		// A snapshot, so listeners may add or remove listeners while the event runs.
		protected Delegate[] Snapshot() => Listeners.ToArray();
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) => Add(call);

		public void RemoveListener(UnityAction call) => Remove(call);

		public void Invoke()
		{
			foreach (Delegate call in Snapshot())
			{
				((UnityAction)call)();
			}
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) => Add(call);

		public void RemoveListener(UnityAction<T0> call) => Remove(call);

		public void Invoke(T0 arg0)
		{
			foreach (Delegate call in Snapshot())
			{
				((UnityAction<T0>)call)(arg0);
			}
		}
	}
}
