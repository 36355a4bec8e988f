// Stand-in for StrangeIoC's mediation (strange.extensions.mediation): a View registers with its
// context when it wakes; once the context's bindings are in place the view is injected and the
// mediators mapped to its type are added beside it, injected before they wake, and registered;
// removed on destroy.
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using UnityEngine;
using Object = UnityEngine.Object;

namespace strange.extensions.mediation.api
{
	public interface IMediationBinder
	{
		/// <summary>Starts a new binding for the view type, replacing an existing one.</summary>
		IMediationBinding BindView<T>();

		/// <summary>The existing binding of the view type, or null.</summary>
		IMediationBinding GetBinding<T>();
	}

	public interface IMediationBinding
	{
		IMediationBinding ToMediator<T>();
	}
}

namespace strange.extensions.mediation.impl
{
	public class View : MonoBehaviour
	{
		private MVCSContext registeredContext;

		protected virtual void Awake()
		{
			Register();
		}

		/// <summary>Retries when no context existed at Awake.</summary>
		protected virtual void Start()
		{
			if (registeredContext == null)
			{
				Register();
			}
		}

		protected virtual void OnDestroy()
		{
			registeredContext?.RemoveView(this);
			registeredContext = null;
		}

		/// <summary>
		/// The context of the nearest ContextView among this object and its parents; without one,
		/// the first context created that still lives.
		/// </summary>
		private void Register()
		{
			ContextView found = null;
			for (Transform t = transform; t != null && found == null; t = t.parent)
			{
				found = t.GetComponent<ContextView>();
			}
			registeredContext = found != null ? found.context as MVCSContext : MVCSContext.First;
			registeredContext?.AddView(this);
		}
	}

	public class Mediator : MonoBehaviour
	{
		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}

	public class MediationBinder : IMediationBinder
	{
		[Inject]
		private IInjectionBinder injectionBinder;
		private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
		private readonly Dictionary<View, List<Mediator>> mediated =
			new Dictionary<View, List<Mediator>>(ReferenceEqualityComparer.Instance);

		public IMediationBinding BindView<T>() => bindings[typeof(T)] = new MediationBinding();

		public IMediationBinding GetBinding<T>() => bindings.TryGetValue(typeof(T), out MediationBinding binding) ? binding : null;

		/// <summary>Mediators are looked up by the view's exact type.</summary>
		internal void Mediate(View view)
		{
			Injector injector = ((InjectionBinder)injectionBinder).core;
			injector.Inject(view, null);
			if (mediated.ContainsKey(view) || !bindings.TryGetValue(view.GetType(), out MediationBinding binding))
			{
				return;
			}
			var mediators = new List<Mediator>();
			mediated[view] = mediators;
			foreach (Type type in binding.mediators.ToArray())
			{
				// Attached before it wakes, so it is injected before its Awake and first OnEnable.
				var mediator = (Mediator)Activator.CreateInstance(type, true);
				ObjectCloner.FillSerializedDefaults(mediator);
				mediator.gameObject = view.gameObject;
				view.gameObject.components.Add(mediator);
				mediators.Add(mediator);
				injector.Inject(mediator, null);
				EngineLoop.Reconcile(mediator);
				mediator.OnRegister();
			}
		}

		internal void Unmediate(View view)
		{
			if (mediated.Remove(view, out List<Mediator> mediators))
			{
				foreach (Mediator mediator in mediators)
				{
					mediator.OnRemove();
					Object.Destroy(mediator);
				}
			}
		}
	}

	internal class MediationBinding : IMediationBinding
	{
		internal readonly List<Type> mediators = new List<Type>();

		public IMediationBinding ToMediator<T>()
		{
			mediators.Add(typeof(T));
			return this;
		}
	}
}
