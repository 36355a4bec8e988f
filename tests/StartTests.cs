using CalsaLio.GDPR.API;
using CalsaLio.Loader;
using UnityEngine.SceneManagement;
using Xunit;

namespace Planes.Tests
{
	public class StartTests : TestPrefs
	{
		[Fact]
		public void SplashStoresBothConsentsAndLoadsCore()
		{
			Host.Program.Boot();

			Assert.True(PlayerConsents.HasGDPRConsent());
			Assert.True(PlayerConsents.HasAdsConsent());
			Assert.True(SceneManager.GetSceneByName(SceneName.CORE).isLoaded);
			Assert.False(SceneManager.GetSceneByName(SceneName.GDPR_SCENE).IsValid());
		}
	}
}
