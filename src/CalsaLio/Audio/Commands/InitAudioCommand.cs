/*
 * Command whose only job is to call Init on the injected audio settings model.
 */
#region Usings

using CalsaLio.Audio.API;
using CalsaLio.Strange;

#endregion

namespace CalsaLio.Audio.Commands
{
    public class InitAudioCommand : HCommand
    {
        [Inject]
        private IAudioSettingsModel audioSettingsModel;

        public override void Execute()
        {
            audioSettingsModel.Init();
        }
    }
}
