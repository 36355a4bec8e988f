namespace Planes.Utilities
{
	/// <summary>
	/// Cast from 0..3, so the order is fixed.
	/// </summary>
	public enum ScreenSide
	{
		Upper,
		Bottom,
		Left,
		Right
	}
}
