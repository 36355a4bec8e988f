using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using UnityEngine;

namespace CalsaLio.Strange
{	
	[UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
	public abstract class HContext : MVCSContext
	{
		/// <summary>
		/// One context per concrete type; a second context of the same type replaces the first
		/// entry.
		/// </summary>
		private static readonly Dictionary<Type, HContext> contextMap = new Dictionary<Type, HContext>();
		
		protected HContext (MonoBehaviour view) : base(view, true)
		{
			// Registers under the runtime subclass type, so GetContext must be asked for that
			// exact type, not a base type.
			contextMap[GetType()] = this;
		}

		public static T GetContext<T> () where T : HContext
		{
			System.Type type = typeof(T);
			// Returns null when no context of type T has been constructed or it was removed from
			// the map.
			return contextMap.ContainsKey(type) ? contextMap[type] as T : null;
		}
		
		/// adding core components
        /// Force replacement of the CommandBinder
        protected override void addCoreComponents()
        {
            //Always do this first!
            base.addCoreComponents();

            // The default command binder has to be unbound before rebinding, so commands can be
            // triggered by signals instead of events.
            injectionBinder.Unbind<ICommandBinder>();
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();

            // Singletons, so the instance dispatched here is the same one commands and mediators
            // receive by injection.
            injectionBinder.Bind<HMapContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HPostContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HLaunchContextSignal>().ToSingleton();
        }

        /// When the context’s bindings are mapped in InitialBindings, things will be in an asynchronous
        /// state. For example, context View TryOnInstall may fire before bindings have been mapped.
        /// Use this method instead. 
        /// <example>
        /// injectionBinder.Bind<HPostContextBindingsSignal>().ToSingleton();
        /// </example>
        protected override void postBindings()
        {
	        // Dispatched before the base post-binding step, while mapping can still add bindings.
	        injectionBinder.GetInstance<HMapContextBindingsSignal>().Dispatch();
	        
	        base.postBindings();   
	        
	        // Dispatched after base post-binding, when every binding is in place.
	        injectionBinder.GetInstance<HPostContextBindingsSignal>().Dispatch();
        }

        /// Optional override to handle behavior after all bindings have been applied.
        /// Use this method for things like start screens and telemetry
        /// <example>
        ///  Bind 
        ///     injectionBinder.Bind<HLaunchContextSignal>().ToSingleton();
        ///   
        ///  Use 
        ///     var hLaunchContextSignal = injectionBinder.GetInstance<HLaunchContextSignal>();
        ///   hLaunchContextSignal.Dispatch();
        /// </example>
        public override void Launch()
        {
            base.Launch();
            
            // Fires only after the base launch has run, so listeners see a fully started context.
            injectionBinder.GetInstance<HLaunchContextSignal>().Dispatch();
        }
        
        public void RemoveFromMap()
        {
	        // Must be called on teardown, or the static map keeps the dead context reachable
	        // through GetContext.
	        contextMap.Remove(GetType());
        }
	}
}
