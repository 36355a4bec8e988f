/*
 * Hosts the development context in the scene and exposes the FPS text and configs window that it
 * spawns from prefabs, plus the soft currency amount granted by the dev action. Outside debug
 * builds the object destroys itself in Awake before any base setup runs, so no development
 * bindings exist in release.
 */
using System;
using CalsaLio.Development.Context;
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Development.Implementation.ConfigTabs;
using CalsaLio.Development.Implementation.Commands;
using CalsaLio.Development.Implementation.Models;
using CalsaLio.Development.Implementation.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;
using CalsaLio.Development.Implementation.SRDebugger;

namespace CalsaLio.Development.Context
{
	public class DevelopmentContextView : HContextView<DevelopmentContext>
	{
		/// <summary>
		/// The spawner field is returned as an FPSCounterText, so PrefabSpawner must convert to its
		/// spawned instance.
		/// </summary>
		public CalsaLio.Development.Implementation.FPS.FPSCounterText FPS => fpsTextSpawner;
		
		public CalsaLio.Development.Implementation.ConfigTabs.ConfigsWindow ConfigsWindow => configsWindowSpawner;

		[SerializeField] private FPSCounterTextSpawner fpsTextSpawner = null;
		[SerializeField] private ConfigsWindowSpawner configsWindowSpawner = null;
		[SerializeField] private int softCurrencyValue = 1000;

		public int SoftCurrencyValue => softCurrencyValue;

		[Serializable]
		private class FPSCounterTextSpawner : PrefabSpawner<FPSCounterText>
		{
		}
		
		[Serializable]
		private class ConfigsWindowSpawner : PrefabSpawner<ConfigsWindow>
		{
		}

		protected override void Awake()
		{
			// Returning before base.Awake keeps the context from being set up at all in release
			// builds.
			if (Debug.isDebugBuild == false)
			{
				Destroy(gameObject);
				return;
			}
			
			base.Awake();
		}
	}
}
