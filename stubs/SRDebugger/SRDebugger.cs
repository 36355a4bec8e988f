// Stand-in for SRDebugger and its SRF service registry: the services keep options containers and system info; no panel is drawn.
using System;
using System.Collections.Generic;
using SRDebugger;
using SRDebugger.Services;
using SRF.Service;

namespace SRF.Service
{
	public static class SRServiceManager
	{
		private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		static SRServiceManager()
		{
			UnityEngine.EngineLoop.Resetting += services.Clear;
		}

		public static void RegisterService<T>(object service) where T : class
		{
			if (!(service is T))
			{
				throw new ArgumentException("Service does not implement " + typeof(T).Name);
			}
			services[typeof(T)] = service;
		}

		public static void UnRegisterService<T>() where T : class
		{
			services.Remove(typeof(T));
		}

		public static bool HasService<T>() where T : class
		{
			return services.ContainsKey(typeof(T));
		}

		public static T GetService<T>() where T : class
		{
			return services.TryGetValue(typeof(T), out var service) ? (T)service : null;
		}
	}
}

namespace SRDebugger
{
	public class InfoEntry
	{
		private Func<object> getter;

		public string Title { get; private set; }
		public object Value => getter();

		public static InfoEntry Create(string name, Func<object> getter)
		{
			return new InfoEntry { Title = name, getter = getter };
		}

		public static InfoEntry Create(string name, object value)
		{
			return new InfoEntry { Title = name, getter = () => value };
		}
	}
}

namespace SRDebugger.Services
{
	public interface IOptionsService
	{
		void AddContainer(object obj);
		void RemoveContainer(object obj);
	}

	public interface IDebugService
	{
		void AddSystemInfo(InfoEntry entry, string category = "Default");
	}
}

public static class SRDebug
{
	public static IDebugService Instance => SRServiceManager.GetService<IDebugService>();

	public static void Init()
	{
		if (!SRServiceManager.HasService<IDebugService>())
		{
			SRServiceManager.RegisterService<IDebugService>(new DebugService());
		}
		if (!SRServiceManager.HasService<IOptionsService>())
		{
			SRServiceManager.RegisterService<IOptionsService>(new OptionsService());
		}
	}

	private class DebugService : IDebugService
	{
		private readonly Dictionary<string, List<InfoEntry>> systemInfo = new Dictionary<string, List<InfoEntry>>();

		public void AddSystemInfo(InfoEntry entry, string category = "Default")
		{
			if (!systemInfo.TryGetValue(category, out var entries))
			{
				systemInfo[category] = entries = new List<InfoEntry>();
			}
			entries.RemoveAll(e => e.Title == entry.Title);
			entries.Add(entry);
		}
	}

	private class OptionsService : IOptionsService
	{
		private readonly List<object> containers = new List<object>();

		public void AddContainer(object obj)
		{
			if (!containers.Contains(obj))
			{
				containers.Add(obj);
			}
		}

		public void RemoveContainer(object obj)
		{
			containers.Remove(obj);
		}
	}
}

// Only the option attributes: the delegate type SROptionsPropertyChanged belongs to the game's assembly, so no event uses it here.
public partial class SROptions
{
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class IncrementAttribute : Attribute
	{
		public readonly double Increment;

		public IncrementAttribute(double increment)
		{
			Increment = increment;
		}
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
	public sealed class SortAttribute : Attribute
	{
		public readonly int SortPriority;

		public SortAttribute(int priority)
		{
			SortPriority = priority;
		}
	}
}
