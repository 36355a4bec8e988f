// Stand-in for StrangeIoC's injector (strange.extensions.injector, strange.framework.api):
// bindings of one or more types, optionally named, to a class, a singleton or a value; a registry
// shared by every context for CrossContext bindings; constructor and [Inject] member injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.api;
using strange.framework.api;

namespace strange.framework.api
{
	public interface IInstanceProvider
	{
		T GetInstance<T>();
	}
}

namespace strange.extensions.injector.api
{
	public interface IInjectionBinder : IInstanceProvider
	{
		IInjector injector { get; }
		IInjectionBinding Bind<T>();
		void Unbind<T>();
		IInjectionBinding GetBinding<T>();
	}

	public interface IInjectionBinding
	{
		IInjectionBinding Bind<T>();
		IInjectionBinding To<T>();
		IInjectionBinding ToSingleton();
		IInjectionBinding ToValue(object value);
		IInjectionBinding ToName(object name);
		IInjectionBinding CrossContext();
	}

	public interface IInjector
	{
		/// <summary>Fills the [Inject] members of an existing object (already constructed: the flag changes nothing).</summary>
		void Inject(object target, bool withConstructor);
	}
}

namespace strange.extensions.injector.impl
{
	public class InjectionBinder : IInjectionBinder
	{
		/// <summary>CrossContext bindings, seen by the binders of every context.</summary>
		private static readonly Dictionary<Type, List<InjectionBinding>> shared = new Dictionary<Type, List<InjectionBinding>>();

		static InjectionBinder()
		{
			UnityEngine.EngineLoop.Resetting += shared.Clear;
		}
		private readonly Dictionary<Type, List<InjectionBinding>> bindings = new Dictionary<Type, List<InjectionBinding>>();
		internal readonly Injector core;

		public InjectionBinder()
		{
			core = new Injector(this);
		}

		public IInjector injector => core;

		public IInjectionBinding Bind<T>() => new InjectionBinding(this).Bind<T>();

		public void Unbind<T>()
		{
			bindings.Remove(typeof(T));
			if (shared.TryGetValue(typeof(T), out List<InjectionBinding> list))
			{
				list.RemoveAll(b => b.owner == this);
			}
		}

		public IInjectionBinding GetBinding<T>() => Find(typeof(T), null);

		public T GetInstance<T>() => (T)GetInstance(typeof(T), null, null);

		internal object GetInstance(Type type, object name, Type neededBy)
		{
			InjectionBinding binding = Find(type, name);
			if (binding == null)
			{
				// A missing binding throws InvalidOperationException in this stub, where
				// StrangeIoC throws its own InjectionException.
				throw new InvalidOperationException("StrangeIoC: no binding for " + type.FullName
					+ (name != null ? " named " + name : "") + (neededBy != null ? ", needed by " + neededBy.FullName : ""));
			}
			return binding.GetInstance();
		}

		internal void Add(Type key, InjectionBinding binding, bool crossContext)
		{
			Dictionary<Type, List<InjectionBinding>> map = crossContext ? shared : bindings;
			if (!map.TryGetValue(key, out List<InjectionBinding> list))
			{
				map[key] = list = new List<InjectionBinding>();
			}
			list.Add(binding);
		}

		/// <summary>The latest binding wins; this context's own come before the cross-context ones.</summary>
		private InjectionBinding Find(Type type, object name) => Last(bindings, type, name) ?? Last(shared, type, name);

		private static InjectionBinding Last(Dictionary<Type, List<InjectionBinding>> map, Type type, object name)
		{
			return map.TryGetValue(type, out List<InjectionBinding> list) ? list.LastOrDefault(b => Equals(b.name, name)) : null;
		}
	}

	internal class InjectionBinding : IInjectionBinding
	{
		internal readonly InjectionBinder owner;
		internal object name;
		private readonly List<Type> keys = new List<Type>();
		private Type concrete;
		private bool singleton;
		private bool crossContext;
		private bool hasValue;
		private object value;

		internal InjectionBinding(InjectionBinder owner)
		{
			this.owner = owner;
		}

		public IInjectionBinding Bind<T>()
		{
			keys.Add(typeof(T));
			owner.Add(typeof(T), this, false);
			if (crossContext)
			{
				owner.Add(typeof(T), this, true);
			}
			return this;
		}

		public IInjectionBinding To<T>()
		{
			concrete = typeof(T);
			return this;
		}

		public IInjectionBinding ToSingleton()
		{
			singleton = true;
			return this;
		}

		public IInjectionBinding ToValue(object value)
		{
			this.value = value;
			hasValue = true;
			return this;
		}

		public IInjectionBinding ToName(object name)
		{
			this.name = name;
			return this;
		}

		public IInjectionBinding CrossContext()
		{
			if (!crossContext)
			{
				crossContext = true;
				foreach (Type key in keys)
				{
					owner.Add(key, this, true);
				}
			}
			return this;
		}

		/// <summary>
		/// Values and made singletons are returned as they are; otherwise a new instance is built and
		/// injected by the binder that made this binding, whichever context asks.
		/// </summary>
		internal object GetInstance()
		{
			// A bound value is handed out untouched here, while StrangeIoC by default fills the
			// [Inject] members of a ToValue object the first time it is retrieved.
			if (hasValue)
			{
				return value;
			}
			object instance = owner.core.Construct(concrete ?? keys[0], null);
			if (singleton)
			{
				// Stored before member injection, so members that inject this binding get it too.
				value = instance;
				hasValue = true;
			}
			owner.core.Inject(instance, null);
			return instance;
		}
	}

	internal class Injector : IInjector
	{
		private static readonly Dictionary<Type, List<(MemberInfo member, Type type, object name)>> members =
			new Dictionary<Type, List<(MemberInfo, Type, object)>>();
		private readonly InjectionBinder binder;

		internal Injector(InjectionBinder binder)
		{
			this.binder = binder;
		}

		public void Inject(object target, bool withConstructor) => Inject(target, null);

		/// <summary>
		/// Calls the constructor with the most parameters, each resolved by type. Unnamed values in
		/// extra (a dispatched signal's payload) come before bindings.
		/// </summary>
		internal object Construct(Type type, Dictionary<Type, object> extra)
		{
			if (type.IsAbstract || type.IsInterface)
			{
				throw new InvalidOperationException("StrangeIoC: cannot create " + type.FullName + "; bind it To a concrete class.");
			}
			ConstructorInfo[] constructors = type.GetConstructors();
			if (constructors.Length == 0)
			{
				constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic);
			}
			ConstructorInfo constructor = constructors.OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
			if (constructor == null)
			{
				return Activator.CreateInstance(type, true);
			}
			return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType, null, extra, type)).ToArray());
		}

		/// <summary>
		/// This only fills members and calls no [PostConstruct] method afterwards, unlike
		/// StrangeIoC, which runs those once injection is done.
		/// </summary>
		internal void Inject(object target, Dictionary<Type, object> extra)
		{
			Type type = target.GetType();
			foreach ((MemberInfo member, Type memberType, object name) in MembersOf(type))
			{
				object value = Resolve(memberType, name, extra, type);
				if (member is FieldInfo field)
				{
					field.SetValue(target, value);
				}
				else
				{
					((PropertyInfo)member).SetValue(target, value);
				}
			}
		}

		private object Resolve(Type type, object name, Dictionary<Type, object> extra, Type neededBy)
		{
			if (name == null && extra != null && extra.TryGetValue(type, out object value))
			{
				return value;
			}
			return binder.GetInstance(type, name, neededBy);
		}

		/// <summary>[Inject] fields and properties of every access level, base classes' included.</summary>
		private static List<(MemberInfo member, Type type, object name)> MembersOf(Type type)
		{
			if (members.TryGetValue(type, out var list))
			{
				return list;
			}
			list = new List<(MemberInfo, Type, object)>();
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null; t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(flags))
				{
					InjectAttribute inject = field.GetCustomAttribute<InjectAttribute>();
					if (inject != null)
					{
						list.Add((field, field.FieldType, inject.name));
					}
				}
				foreach (PropertyInfo property in t.GetProperties(flags))
				{
					InjectAttribute inject = property.GetCustomAttribute<InjectAttribute>(false);
					if (inject != null)
					{
						list.Add((property, property.PropertyType, inject.name));
					}
				}
			}
			return members[type] = list;
		}
	}
}
