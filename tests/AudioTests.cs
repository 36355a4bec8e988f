using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Audio.API;
using CalsaLio.Audio.Implementation;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>Job 9: sound through the audio models the Core context binds and inits, the window context's sound buttons and the ad signals.</summary>
	public class AudioTests : ProgramTests
	{
		public AudioTests()
		{
			// A test that played sounds with no Core scene loaded leaves the factory's shared parent
			// outside every scene; it is dropped so that a new one is made in Core.
			Object.Destroy(AudioSourceFactory.CreateSfxAudioSource().transform.parent.gameObject);
			EngineLoop.Step();
		}

		[Fact]
		public void TapAndWindowOpenPlayTheirClipsUnderCoreAudioAndSwitchesPersist()
		{
			input.Tap("SettingsButton");

			AudioSource[] playing = SceneManager.GetSceneByName("Core").GetRootGameObjects()
				.SelectMany(o => o.GetComponentsInChildren<AudioSource>()).Where(s => s.isPlaying).ToArray();
			AudioSource tap = playing.Single(s => s.clip.name == "Tap");
			Assert.Equal("Audio", tap.transform.parent.name);
			Assert.Equal("SfxGroup", tap.outputAudioMixerGroup.name);
			Assert.Single(playing, s => s.clip.name == "OpenWindow");

			var settings = Get<IAudioSettingsModel>();
			settings.SwitchMusic(false);
			settings.SwitchSfx(false, false);
			IAudioSettingsModel next = new AudioSettingsModel();
			next.Init();
			Assert.False(next.MusicEnabled);
			Assert.True(next.SfxEnabled);
		}

		[Fact]
		public void SfxSourcesAreReusedOnlyOnceStoppedAndMusicKeepsOneLoopingSource()
		{
			var player = Get<IAudioPlayerModel>();

			AudioSource first = player.PlaySfx(SfxType.Tap);
			first.pitch = 1.5f;
			AudioSource second = player.PlaySfx(SfxType.ToggleOn);
			Assert.NotSame(first, second);
			EngineLoop.Run(0.5f);
			AudioSource third = player.PlaySfx(SfxType.CloseWindow);
			Assert.Same(first, third);
			Assert.Equal(1f, third.pitch);
			Assert.Equal("CloseWindow", third.clip.name);

			Assert.Null(player.PlaySfx(SfxType.Locked));

			var clip = Resources.Load<AudioClip>("Audio/Sfx/Tap");
			AudioSource music = player.PlayMusic(clip);
			Assert.Same(music, player.PlayMusic(clip));
			Assert.True(music.loop);
			Assert.Equal("MusicGroup", music.outputAudioMixerGroup.name);
		}

		[Fact]
		public void MusicIsMutedUnsavedWhileAnAdShowsThenRestoredToItsSetting()
		{
			var settings = Get<IAudioSettingsModel>();
			var show = new AdShowData(AdPlacement.Restart, "test");
			var complete = new AdResultData(AdPlacement.Restart, AdResult.Finished, "test");

			Get<OnAdShowSignal>().Dispatch(show);
			Get<OnAdShowSignal>().Dispatch(show);
			Assert.False(settings.MusicEnabled);
			IAudioSettingsModel saved = new AudioSettingsModel();
			saved.Init();
			Assert.True(saved.MusicEnabled);
			// Each start ends with its own result, as the loader's count expects.
			Get<OnAdCompleteSignal>().Dispatch(complete);
			Get<OnAdCompleteSignal>().Dispatch(complete);
			Assert.True(settings.MusicEnabled);

			settings.SwitchMusic(false);
			Get<OnAdShowSignal>().Dispatch(show);
			Get<OnAdCompleteSignal>().Dispatch(complete);
			Assert.False(settings.MusicEnabled);
		}
	}
}
