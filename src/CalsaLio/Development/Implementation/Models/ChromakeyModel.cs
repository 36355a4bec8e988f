/*
 * Holds the current chromakey state and colour, which the toggle action sets before it calls the
 * development API.
 */
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Models
{
	[UsedImplicitlyAttribute]
	public class ChromakeyModel : IChromakeyModel
	{
		public bool IsEnabled { get; set; }
		public Color Color { get; set; }
	}
}
