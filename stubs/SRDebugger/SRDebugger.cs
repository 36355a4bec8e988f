// Stand-in for SRDebugger and its SRF service registry: services are registered and found by type; no panel is drawn, so the system info it is given is not kept.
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
		public static InfoEntry Create(string name, Func<object> getter) => new InfoEntry();

		public static InfoEntry Create(string name, object value) => new InfoEntry();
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
	}

	private class DebugService : IDebugService
	{
		// The panel's system info is not drawn, so nothing keeps it.
		public void AddSystemInfo(InfoEntry entry, string category = "Default")
		{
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
