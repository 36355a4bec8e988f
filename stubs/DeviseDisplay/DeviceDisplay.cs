// Stand-in for the DeviseDisplay screen-density plugin: the ratio of physical pixels to density-independent pixels.
namespace DeviseDisplay
{
	public static class DeviceDisplay
	{
		// A desktop screen maps one density-independent pixel to one pixel.
		public static float ScaleFactor => 1f;
	}
}
