// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (coroutines, messages
// called by name as Unity does, hooks through which the engine tells stand-in components that
// they became active, inactive or destroyed).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awoken;
		internal bool enabledState;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public bool CompareTag(string value) => gameObject.CompareTag(value);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		public T[] GetComponentsInParent<T>(bool includeInactive = false) => gameObject.GetComponentsInParent<T>(includeInactive);
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		internal virtual bool IsEnabledFlag => true;

		/// <summary>Called by the engine when the component becomes active and enabled.</summary>
		internal virtual void OnEngineEnable() { }

		/// <summary>Called by the engine when the component stops being active and enabled.</summary>
		internal virtual void OnEngineDisable() { }

		internal void DestroyComponent()
		{
			// Destroying a Transform is silently ignored here, whereas Unity logs an error and
			// keeps the component.
			if (destroyed || this is Transform) return;
			Teardown();
			gameObject.components.Remove(this);
		}

		internal void Teardown()
		{
			if (destroyed) return;
			if (enabledState)
			{
				enabledState = false;
				OnEngineDisable();
				EngineLoop.Invoke(this, "OnDisable", null);
			}
			(this as MonoBehaviour)?.StopAllCoroutines();
			if (awoken) EngineLoop.Invoke(this, "OnDestroy", null);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		private bool enabledFlag = true;

		public bool enabled
		{
			get => enabledFlag;
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (gameObject != null) EngineLoop.Reconcile(this);
			}
		}

		internal override bool IsEnabledFlag => enabledFlag;
		public bool isActiveAndEnabled => enabledState;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();


		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine(this, routine);
			coroutines.Add(coroutine);
			coroutine.Advance();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		public Coroutine StartCoroutine(string methodName, object value)
		{
			var routine = EngineLoop.Call(this, methodName, value) as IEnumerator;
			if (routine == null) return null;
			Coroutine coroutine = StartCoroutine(routine);
			if (coroutine != null) coroutine.methodName = methodName;
			return coroutine;
		}

		public void StopCoroutine(Coroutine routine) => routine?.Stop();

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.Routine == routine) c.Stop();
			}
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.methodName == methodName) c.Stop();
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray()) c.Stop();
		}

	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;
		public Type m_Type2;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
	}
}
