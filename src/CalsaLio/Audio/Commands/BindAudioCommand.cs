/*
 * Registers the audio settings model and the audio player model as singletons shared across
 * contexts, so every injection of either interface gets the same instance.
 */
using CalsaLio.Audio.API;
using CalsaLio.Audio.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    public class BindAudioCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IAudioSettingsModel>().To<AudioSettingsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IAudioPlayerModel>().To<AudioPlayerModel>().ToSingleton().CrossContext();
        }
    }
}
