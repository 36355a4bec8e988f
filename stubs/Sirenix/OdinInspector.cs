// Stand-in for Odin Inspector (Sirenix.OdinInspector, Sirenix.Utilities): editor-only attributes that change nothing at run time,
// the serialized MonoBehaviour base and the string helper the game calls.
using System;
using UnityEngine;

namespace Sirenix.OdinInspector
{
	public enum ButtonSizes
	{
		Small = 0,
		Medium = 22,
		Large = 31,
		Gigantic = 62
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ButtonAttribute : Attribute
	{
		public ButtonAttribute()
		{
		}

		public ButtonAttribute(ButtonSizes size)
		{
			ButtonHeight = (int)size;
		}

		public int ButtonHeight;
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class TableListAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class TableColumnWidthAttribute : Attribute
	{
		public TableColumnWidthAttribute(int width, bool resizable = true)
		{
			Width = width;
			Resizable = resizable;
		}

		public int Width;
		public bool Resizable;
	}

	public abstract class SerializedMonoBehaviour : MonoBehaviour
	{
	}
}

namespace Sirenix.Utilities
{
	public static class StringExtensions
	{
		public static bool IsNullOrWhitespace(this string str)
		{
			return string.IsNullOrWhiteSpace(str);
		}
	}
}
