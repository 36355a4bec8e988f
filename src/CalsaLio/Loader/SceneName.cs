/*
 * Names of the scenes used by the loader, plus TargetOrder, which lists all five in a fixed
 * sequence.
 */
namespace CalsaLio.Loader
{
	public static class SceneName
	{
		public const string GDPR_SCENE = "GDPRScene";
		public const string SPLASH = "Splash";

		public const string CORE = "Core";
		public const string GAMEPLAY = "Gameplay";
		public const string GAMEPLAY_UI = "GameplayUI";

		public static readonly string[] TargetOrder =
		{
			SPLASH,
			GDPR_SCENE,
			CORE,
			GAMEPLAY_UI,
			GAMEPLAY
		};
	}
}
