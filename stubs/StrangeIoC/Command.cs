// Stand-in for StrangeIoC's commands (strange.extensions.command) with its SignalCommandBinder:
// binding a signal runs its commands on every Dispatch, each one made new and injected (the
// dispatched values by their declared types), all at once or in sequence with Retain/Release/Fail.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.api
{
	public interface ICommandBinder
	{
		/// <summary>Starts a new binding for the signal type, replacing an existing one.</summary>
		ICommandBinding Bind<T>();

		/// <summary>The existing binding of the signal type, or null.</summary>
		ICommandBinding GetBinding<T>();
	}

	public interface ICommandBinding
	{
		ICommandBinding To<T>();
		ICommandBinding InSequence();
		ICommandBinding Once();
	}
}

namespace strange.extensions.command.impl
{
	public class Command
	{
		internal bool retained;
		internal bool failed;
		/// <summary>Set by a waiting sequence: runs the rest of it.</summary>
		internal Action resume;

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		[Inject]
		public ICommandBinder commandBinder { get; set; }

		public virtual void Execute()
		{
		}

		/// <summary>A sequence waits for a retained command's Release before running the next.</summary>
		public void Retain()
		{
			retained = true;
		}

		public void Release()
		{
			retained = false;
			Action next = resume;
			resume = null;
			next?.Invoke();
		}

		/// <summary>Stops the sequence: the commands after this one do not run.</summary>
		public void Fail()
		{
			failed = true;
			retained = false;
			resume = null;
		}
	}

	public class SignalCommandBinder : ICommandBinder
	{
		[Inject]
		private IInjectionBinder injectionBinder;
		private readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();
		private readonly HashSet<BaseSignal> hooked = new HashSet<BaseSignal>();

		/// <summary>
		/// The signal becomes a singleton of this context unless a binding (own or cross-context)
		/// already provides it; that instance triggers the commands.
		/// </summary>
		public ICommandBinding Bind<T>()
		{
			var binding = new CommandBinding();
			bindings[typeof(T)] = binding;
			if (injectionBinder.GetBinding<T>() == null)
			{
				injectionBinder.Bind<T>().ToSingleton();
			}
			var signal = (BaseSignal)(object)injectionBinder.GetInstance<T>();
			if (hooked.Add(signal))
			{
				Action<object[]> hook = args => OnDispatch(typeof(T), signal.Types, args);
				signal.Add(hook, hook, false);
			}
			return binding;
		}

		public ICommandBinding GetBinding<T>() => bindings.TryGetValue(typeof(T), out CommandBinding binding) ? binding : null;

		private void OnDispatch(Type key, Type[] types, object[] args)
		{
			if (!bindings.TryGetValue(key, out CommandBinding binding))
			{
				return;
			}
			if (binding.once)
			{
				bindings.Remove(key);
			}
			var payload = new Dictionary<Type, object>();
			for (int i = 0; i < args.Length; i++)
			{
				payload[types[i]] = args[i];
			}
			Run(binding.commands.ToArray(), 0, binding.sequence, payload);
		}

		private void Run(Type[] commands, int start, bool sequence, Dictionary<Type, object> payload)
		{
			Injector injector = ((InjectionBinder)injectionBinder).core;
			for (int i = start; i < commands.Length; i++)
			{
				var command = (Command)injector.Construct(commands[i], payload);
				injector.Inject(command, payload);
				command.Execute();
				if (!sequence)
				{
					continue;
				}
				if (command.failed)
				{
					return;
				}
				if (command.retained)
				{
					int next = i + 1;
					command.resume = () => Run(commands, next, true, payload);
					return;
				}
			}
		}
	}

	internal class CommandBinding : ICommandBinding
	{
		internal readonly List<Type> commands = new List<Type>();
		internal bool sequence;
		internal bool once;

		public ICommandBinding To<T>()
		{
			commands.Add(typeof(T));
			return this;
		}

		public ICommandBinding InSequence()
		{
			sequence = true;
			return this;
		}

		public ICommandBinding Once()
		{
			once = true;
			return this;
		}
	}
}
