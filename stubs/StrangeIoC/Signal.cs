// Stand-in for StrangeIoC's signals (strange.extensions.signal): signals with zero to four
// arguments, permanent and one-shot listeners called in the order they were added.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
	public class BaseSignal
	{
		private sealed class Listener
		{
			internal Delegate key;
			internal Action<object[]> call;
			internal bool once;
		}

		private readonly List<Listener> listeners = new List<Listener>();

		/// <summary>The declared argument types, in Dispatch order.</summary>
		internal virtual Type[] Types => Type.EmptyTypes;

		/// <summary>A callback already added (as listener or once) is not added twice.</summary>
		internal void Add(Delegate key, Action<object[]> call, bool once)
		{
			// The check spans both kinds, so a callback added with AddListener can't also be added
			// with AddOnce. StrangeIoC keeps the two kinds in separate delegates.
			if (key != null && !listeners.Exists(l => l.key.Equals(key)))
			{
				listeners.Add(new Listener { key = key, call = call, once = once });
			}
		}

		internal void Remove(Delegate key)
		{
			listeners.RemoveAll(l => l.key.Equals(key));
		}

		/// <summary>
		/// Permanent and one-shot listeners share one list here. StrangeIoC calls all permanent
		/// listeners before the one-shot ones, invoking delegate snapshots, so there a listener
		/// removed during the dispatch still runs.
		/// </summary>
		internal void Fire(object[] args)
		{
			foreach (Listener listener in listeners.ToArray())
			{
				// A listener removed by an earlier one during this dispatch is skipped.
				if (!listeners.Contains(listener))
				{
					continue;
				}
				if (listener.once)
				{
					listeners.Remove(listener);
				}
				listener.call(args);
			}
		}
	}

	public class Signal : BaseSignal
	{
		public void AddListener(Action callback) => Add(callback, a => callback(), false);
		public void AddOnce(Action callback) => Add(callback, a => callback(), true);
		public void RemoveListener(Action callback) => Remove(callback);
		public void Dispatch() => Fire(new object[0]);
	}

	public class Signal<T> : BaseSignal
	{
		internal override Type[] Types => new[] { typeof(T) };
		public void AddListener(Action<T> callback) => Add(callback, a => callback((T)a[0]), false);
		public void AddOnce(Action<T> callback) => Add(callback, a => callback((T)a[0]), true);
		public void RemoveListener(Action<T> callback) => Remove(callback);
		public void Dispatch(T t) => Fire(new object[] { t });
	}

	public class Signal<T, U> : BaseSignal
	{
		internal override Type[] Types => new[] { typeof(T), typeof(U) };
		public void AddListener(Action<T, U> callback) => Add(callback, a => callback((T)a[0], (U)a[1]), false);
		public void AddOnce(Action<T, U> callback) => Add(callback, a => callback((T)a[0], (U)a[1]), true);
		public void RemoveListener(Action<T, U> callback) => Remove(callback);
		public void Dispatch(T t, U u) => Fire(new object[] { t, u });
	}

	public class Signal<T, U, V> : BaseSignal
	{
		internal override Type[] Types => new[] { typeof(T), typeof(U), typeof(V) };
		public void AddListener(Action<T, U, V> callback) => Add(callback, a => callback((T)a[0], (U)a[1], (V)a[2]), false);
		public void AddOnce(Action<T, U, V> callback) => Add(callback, a => callback((T)a[0], (U)a[1], (V)a[2]), true);
		public void RemoveListener(Action<T, U, V> callback) => Remove(callback);
		public void Dispatch(T t, U u, V v) => Fire(new object[] { t, u, v });
	}

	public class Signal<T, U, V, W> : BaseSignal
	{
		internal override Type[] Types => new[] { typeof(T), typeof(U), typeof(V), typeof(W) };
		public void AddListener(Action<T, U, V, W> callback) => Add(callback, a => callback((T)a[0], (U)a[1], (V)a[2], (W)a[3]), false);
		public void AddOnce(Action<T, U, V, W> callback) => Add(callback, a => callback((T)a[0], (U)a[1], (V)a[2], (W)a[3]), true);
		public void RemoveListener(Action<T, U, V, W> callback) => Remove(callback);
		public void Dispatch(T t, U u, V v, W w) => Fire(new object[] { t, u, v, w });
	}
}
