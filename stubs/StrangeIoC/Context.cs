// Stand-in for StrangeIoC's contexts (strange.extensions.context): MVCSContext wires an injection
// binder, a signal command binder and a mediation binder, and starts in the order
// addCoreComponents, mapBindings, postBindings (views that woke earlier are mediated), Launch.
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
	public interface IContext
	{
		void Start();
	}
}

namespace strange.extensions.context.impl
{
	public class ContextView : MonoBehaviour
	{
		public IContext context { get; set; }

		/// <summary>The context stops being the fallback of views outside any ContextView.</summary>
		protected virtual void OnDestroy()
		{
			(context as MVCSContext)?.Remove();
		}
	}

	public class MVCSContext : IContext
	{
		/// <summary>Living contexts in creation order.</summary>
		private static readonly List<MVCSContext> contexts = new List<MVCSContext>();

		static MVCSContext()
		{
			EngineLoop.Resetting += contexts.Clear;
		}
		private readonly List<View> pendingViews = new List<View>();
		private readonly bool autoStartup;
		private bool mediating;

		/// <summary>Without autoStartup, Start stops before Launch, which is left to the caller.</summary>
		public MVCSContext(MonoBehaviour view, bool autoStartup)
		{
			contextView = view;
			this.autoStartup = autoStartup;
			contexts.Add(this);
		}

		public MonoBehaviour contextView { get; }
		public IInjectionBinder injectionBinder { get; } = new InjectionBinder();
		public ICommandBinder commandBinder => injectionBinder.GetInstance<ICommandBinder>();
		public IMediationBinder mediationBinder => injectionBinder.GetInstance<IMediationBinder>();

		internal static MVCSContext First => contexts.Count > 0 ? contexts[0] : null;

		public virtual void Start()
		{
			addCoreComponents();
			mapBindings();
			postBindings();
			if (autoStartup)
			{
				Launch();
			}
		}

		public virtual void Launch()
		{
		}

		protected virtual void addCoreComponents()
		{
			injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
			injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
			injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
		}

		protected virtual void mapBindings()
		{
		}

		/// <summary>From here on views are mediated as they register; the waiting ones now.</summary>
		protected virtual void postBindings()
		{
			mediating = true;
			View[] views = pendingViews.ToArray();
			pendingViews.Clear();
			foreach (View view in views)
			{
				if (view != null)
				{
					((MediationBinder)mediationBinder).Mediate(view);
				}
			}
		}

		internal void AddView(View view)
		{
			if (mediating)
			{
				((MediationBinder)mediationBinder).Mediate(view);
			}
			else
			{
				pendingViews.Add(view);
			}
		}

		internal void RemoveView(View view)
		{
			if (!pendingViews.Remove(view) && mediating)
			{
				((MediationBinder)mediationBinder).Unmediate(view);
			}
		}

		internal void Remove()
		{
			contexts.Remove(this);
		}
	}
}
