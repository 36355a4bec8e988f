/*
 * Options container that exposes Time.timeScale as an editable float in the debug panel, stepping
 * by 0.1 and sorted first in its category. The constructor starts a coroutine that raises
 * PropertyChanged every half second of real time, so the panel follows changes made by other code.
 */
using System.Collections;
using System.ComponentModel;
using UnityEngine;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Development.Implementation.SRDebugger
{
	public class TimeScaleOptions : INotifyPropertyChanged
	{
		private const float UPDATE_FREQUENCY = 0.5f;
		private const string PROPERTY_NAME = nameof(TimeScale);
		
		[UsedImplicitly]
		[Category("Time Scale")]
		[SROptions.Increment(0.1)]
		[SROptions.Sort(-1)]
		public float TimeScale
		{
			get => Time.timeScale;
			set => Time.timeScale = value;
		}

		public TimeScaleOptions()
		{
			CoroutineManager.StartCoroutine(CorUpdateProperty());
		}
		
		private IEnumerator CorUpdateProperty()
		{
			yield return new WaitForEndOfFrame(); //Wait for SRDebug initialization
			PropertyChangedEventArgs propertyChangedArgs = new PropertyChangedEventArgs(PROPERTY_NAME);
			
			// The loop stops once no handler is subscribed. Real-time waits keep it running even
			// when the time scale is zero.
			while (PropertyChanged != null)
			{
				yield return new WaitForSecondsRealtime(UPDATE_FREQUENCY);
				PropertyChanged?.Invoke(this, propertyChangedArgs);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
